/*
 * Registers an editor under the key TGEPSDWSingleSelectPopupEditor whose popup is a
 * GEPSDWSingleSelectPopupFrame_FJ. Unlike the multi-select editor, it passes the editor's own
 * ZZJGCanSelectExpr, HZDWLBID and selectTypeChecked to the frame, and it converts DWLBs on the
 * way.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>
    /// 单位单选编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSEditor, Key = "TGEPSDWSingleSelectPopupEditor", DisplayName = "单位单选弹出编辑器")]
    class GEPSDWSingleSelectPopupEditor_FJ : GEPSDWSingleSelectPopupEditor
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
            // DWLBs goes first through GEPSClientUtils.TransVarCodes with the host's component and
            // then through TransDWLBs, while the other settings are copied unchanged. EditorHost
            // must already be set when the frame is built, because its Component is read here.
            return new GEPSDWSingleSelectPopupFrame_FJ()
                {
                    Editor = this,
                    SelectTypes = this.SelectTypes,
                    DWLBs = TransDWLBs(GEPSClientUtils.TransVarCodes(this.EditorHost.Component, DWLBs)),
                    PDZTs = this.PDZTs,
                    DWScopes = this.DWScopes,
                    ZZJGScopes = this.ZZJGScopes,
                    XMScopes = this.XMScopes,
                    HZDWLBID = this.HZDWLBID,
                    RootOrgID = this.RootOrgID,
                    ZZJGCanSelectExpr = this.ZZJGCanSelectExpr,
                    DWHTZTs = this.DWHTZTs,
                    ZZJGSelectTypes = this.ZZJGSelectTypes,
                    selectTypeChecked = this.selectTypeChecked
                };
        }
    }
}
