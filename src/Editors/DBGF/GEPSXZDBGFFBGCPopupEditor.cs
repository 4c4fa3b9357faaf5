/*
 * Registers a popup editor under the key TGEPSXZDBGFFBGCPopupEditor and opens it through the
 * static Execute. Execute sets the module, host, selection callback and FDBGFID, then activates
 * the editor. CreateFrame later hands that id to the frame it builds.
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
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSXZDBGFFBGCPopupEditor", DisplayName = "地标规范选择资料分类Editor")]
    internal class GEPSXZDBGFFBGCPopupEditor : GEPSAppendRecordsEditor
    {
        /// <summary>
        /// FDBGFID is read here, so it must be set before the frame is created; if it is left
        /// unset, the frame gets 0.
        /// </summary>
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSXZDBGFFBGCPopupFrame(null, this, this.FDBGFID, "Checked", true, "");
        }

        /// <summary>
        /// 启动 GEPSXZDBGFFBGCPopupEditor 的静态方法
        /// </summary>
        public static Boolean Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, GEPSHandleSelectedRecordsProc ACallback, int ADBGFID)
        {
            // The using block disposes the editor as soon as Activate returns, and Activate's
            // Boolean is returned straight to the caller.
            using (GEPSXZDBGFFBGCPopupEditor _Editor = new GEPSXZDBGFFBGCPopupEditor())
            {
                _Editor.Module = AModule;
                _Editor.EditorHost = AEditorHost;
                _Editor.OnHandleSelectedRecords = ACallback;
                _Editor.FDBGFID = ADBGFID;
                return _Editor.Activate();
            }
        }

        /// <summary>
        /// Backing field for DBGFID; Execute writes it directly rather than through the property.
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
