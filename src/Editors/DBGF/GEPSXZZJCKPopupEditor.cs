/*
 * Registers a popup editor under the key TGEPSXZZJCKPopupEditor and opens it through the static
 * Execute. Execute sets the module, host, selection callback and FDBGFID, then activates the
 * editor. CreateFrame passes that id to the frame it creates.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors.DBGF
{
    /// <summary>
    /// 地标规范标准用水-选择组卷参考界面
    ///<vtype name="TFBGCPopupEditor" type="Code" /> 
    /// <type guid="114D7934-7995-4E71-B0F9-565191BB0AC8">地标规范选择组卷参考EditorEditor</type>
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSXZZJCKPopupEditor", DisplayName = "地标规范选择组卷参考EditorEditor")]
    internal class GEPSXZZJCKPopupEditor : GEPSAppendRecordsEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            // FDBGFID is read here, so it must be assigned before the frame is built; if it is
            // left unset, the frame gets 0.
            return new GEPSXZZJCKPopupFrame(null, this, this.FDBGFID, "Checked", true, "");
        }

        /// <summary>
        /// 启动 GEPSXZZJCKPopupEditor 的静态方法
        /// </summary>
        public static Boolean Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, GEPSHandleSelectedRecordsProc ACallback, int ADBGFID)
        {
            // The editor is disposed once Activate returns, and Activate's Boolean is passed back
            // unchanged.
            using (GEPSXZZJCKPopupEditor _Editor = new GEPSXZZJCKPopupEditor())
            {
                _Editor.Module = AModule;
                _Editor.EditorHost = AEditorHost;
                _Editor.OnHandleSelectedRecords = ACallback;
                _Editor.FDBGFID = ADBGFID;
                return _Editor.Activate();
            }
        }

        /// <summary>
        /// Backing field for DBGFID; Execute assigns it directly, bypassing the property.
        /// </summary>
        private int FDBGFID;        /// <summary>
        /// 对象
        /// </summary>
        public int DBGFID
        {
            get { return this.FDBGFID; }
            set { this.FDBGFID = value; }
        }
    }
}
