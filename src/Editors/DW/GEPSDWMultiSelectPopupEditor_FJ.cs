/*
 * Registers an editor under the key TGEPSDWMultiSelectPopupEditor that keeps its base class's
 * behaviour but uses GEPSDWMultiSelectPopupFrame_FJ as its popup. Each CreateFrame call builds a
 * new frame that holds a reference back to this editor and a copy of its current scope and filter
 * settings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>
    /// 单位多选编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSEditor, Key = "TGEPSDWMultiSelectPopupEditor", DisplayName = "单位多选弹出编辑器")]
    class GEPSDWMultiSelectPopupEditor_FJ : GEPSDWMultiSelectPopupEditor
    {
        /// <summary>
        /// Starts as true until OnlyBJG is set.
        /// </summary>
        private bool _onlyBJG = true;

        public bool OnlyBJG
        {
            get { return _onlyBJG; }
            set { _onlyBJG = value; }
        }

        protected override GSPUserControl CreateFrame()
        {
            // ZZJGCanSelectExpr is a fixed expression here rather than the editor's own property,
            // so setting that property on this editor does not reach the frame.
            return new GEPSDWMultiSelectPopupFrame_FJ()
            {
                Editor = this,
                SelectTypes = this.SelectTypes,
                DWLBs = this.DWLBs,
                PDZTs = this.PDZTs,
                DWScopes = this.DWScopes,
                ZZJGScopes = this.ZZJGScopes,
                XMScopes = this.XMScopes,
                RootOrgID = this.RootOrgID,
                ZZJGCanSelectExpr = "not (type in [0, 2])",
                DWHTZTs = this.DWHTZTs,
                ZZJGSelectTypes = this.ZZJGSelectTypes
            };
        }
    }
}
