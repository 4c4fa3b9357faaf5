/*
 * Registers a popup editor under the key TGEPSXZDBGFZLFLPopupEditor and opens it through the
 * static Execute. Execute sets the module, host, callback, DBGFID and ZLLX, then activates the
 * editor inside a using block. CreateFrame passes both ids to the frame, and OnOK is redirected to
 * OnSaveData.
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
    /// 地标规范标准用水-选择分类界面
    ///<vtype name="TFBGCPopupEditor" type="Code" /> 
    /// <type guid="44C631A8-BF50-47CA-9C49-FA994A62B38B">地标规范选择资料分类Editor</type>
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSXZDBGFZLFLPopupEditor", DisplayName = "地标规范选择资料分类Editor")]
    internal class GEPSXZDBGFZLFLPopupEditor : GEPSAppendRecordsEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            // DBGFID and ZLLX are both read here, so they must be set before the frame is built;
            // either one left unset is 0.
            return new GEPSXZDBGFGCZLFLPopupFrame(null, this, this.DBGFID, this.ZLLX, "Checked", true, "");
        }

        /// <summary>
        /// 启动 GEPSXZDBGFZLFLPopupEditor 的静态方法
        /// </summary>
        public static Boolean Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, GEPSHandleSelectedRecordsProc ACallback, int ADBGFID, int AZLLX)
        {
            // The editor is disposed right after Activate returns, and the Boolean result goes
            // straight back to the caller.
            using (GEPSXZDBGFZLFLPopupEditor _Editor = new GEPSXZDBGFZLFLPopupEditor())
            {
                _Editor.Module = AModule;
                _Editor.EditorHost = AEditorHost;
                _Editor.OnHandleSelectedRecords = ACallback;
                _Editor.DBGFID = ADBGFID;
                _Editor.ZLLX = AZLLX;
                return _Editor.Activate();
            }
        }

        public int DBGFID { get; set; }

        public int ZLLX { get; set; }

        /// <summary>
        /// Calls OnSaveData without calling base.OnOK, so whatever the base class does on OK is not
        /// run here.
        /// </summary>
        protected override void OnOK()
        {
            this.OnSaveData();
        }
    }
}
