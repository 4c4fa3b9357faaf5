/*
 * Opens a popup frame that shows material plan quantities narrowed by BWMC, RWID and DJID. The
 * static Execute sets these values, the plan record and the selected records on a new editor, then
 * activates it. Activate then shows the frame built by CreateFrame, so every value has to be set
 * before Activate runs.
 */
using Braletor.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using System.ComponentModel;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 选择部位计划相关材料数量编辑器
    /// 由材料验收单调用, 工程量矩阵也调用此功能
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSCLJDJHRelateSLEditor", DisplayName = "材料部位计划相关数量编辑器")]
    public class GEPSCLJDJHRelateSLEditor : GEPSCLJHRelateSLEditor
    {
        public string BWMC { get; set; }

        public int RWID { get; set; }

        public int DJID { get; set; }

        /// <summary>
        /// Copies the editor's current values into the new frame, so values changed after the frame
        /// exists do not reach it.
        /// </summary>
        protected override Braletor.GSP.WinForm.GSPUserControl CreateFrame()
        {
            return new GEPSCLJDJHRelateSLPopupFrame
            {
                Editor = this,
                BWMC = this.BWMC,
                RWID = this.RWID,
                DJID = this.DJID,
                EditRecord = this.editRecordCLJH,
                SelectRecords = this.selectRecordsCLJH
            };
        }

        /// <summary>
        /// Returns the result of Activate; the using block disposes the editor once the popup
        /// closes.
        /// </summary>
        public static new bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, IGSPRecord editRecord, IGSPRecordList selectRecords, string bwmc, int rwid, int djid, string caption)
        {
            using (GEPSCLJDJHRelateSLEditor item = GEPSEditor.CreateEditor<GEPSCLJDJHRelateSLEditor>(module, editorHost))
            {
                // Fixed editor code under which this popup is registered for the module.
                item.EditorCode = "EDITOR.ViewBWJH";
                item.BWMC = bwmc;
                item.RWID = rwid;
                item.DJID = djid;
                item.Caption = caption;
                item.editRecordCLJH = editRecord;
                item.selectRecordsCLJH = selectRecords;
                return item.Activate();
            }
        }

    }
}
