/*
 * Opens a check-box popup for picking records to append, and ticks those already in the modify
 * view. Execute is the entry point: it builds the editor, sets the view, ZLDJMXID and mapping
 * fields, then activates the editor and returns the result. The editor is disposed before Execute
 * returns. CreateFrame hands ZLDJMXID to the frame, and OnAfterActive marks which source rows
 * already exist.
 */
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegisterAttribute(GEPSType.GEPSEditor, Key = "TGEPSXZZJGCZLEditor", DisplayName = "安全作业人员选择编辑字段二级窗体")]
    public class GEPSXZZJGCZLEditor : GEPSAppendRecordsEditor
    {
        /// <summary>
        /// Held here until CreateFrame copies it into the frame.
        /// </summary>
        private int FZLDJMXID = 0;
        public int ZLDJMXID
        {
            get { return FZLDJMXID; }
            set { FZLDJMXID = value; }
        }

        protected override GSPUserControl CreateFrame()
        {
            GSPUserControl result = new GEPSXZGCZLFrame(null, this, "Checked", true);
            (result as GEPSXZGCZLFrame).ZLDJMXID = FZLDJMXID;
             return result;
        }

        protected override void OnAfterActive()
        {
            base.OnAfterActive();

            string str = string.Empty;
            // The popup table's primary-key field name is used to look up each source row's ID in
            // the modify view.
            str = ((GEPSModuleGridCheckBoxPopupFrame)(Frame as GEPSXZGCZLFrame)).DataTable.TableSchema.PrimaryKey;

            IGSPRecordList src = EditorFrame.GetSourceRecords();
            for (int i = 0; i < src.Count; i++)
            {
                // A row is flagged as selected when the modify view holds a record whose key
                // equals that row's ID.
                src[i].SetAsBoolean("HasSelected", ModifyViewEditor.Locate(str, src[i].ID) != null);

            }
        }
        /// <summary>
        /// 字段编辑器對話框選擇執行，創建編輯器，顯示窗口，返回窗口的模式顯示結果
        /// </summary>
        /// <param name="AModule">模塊窗體</param>
        /// <param name="AEditorHost">字段編輯器宿主</param>
        /// <param name="AModifyView">編輯器編輯的視圖</param>
        /// <param name="AMappingFields">源編輯器和本編輯器綁定的字段</param>
        /// <param name="AZLDJMXID">傳給窗體的明細ID</param>
        /// <returns>窗口的模式顯示結果</returns>
        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost,
            IGSPView AModifyView, string AMappingFields, int AZLDJMXID)
        {
            bool Result;
            // The using block disposes the editor once Activate returns, so the result is copied
            // out first.
            using (GEPSXZZJGCZLEditor oEditor = GEPSEditor.CreateEditor<GEPSXZZJGCZLEditor>(AModule, AEditorHost, ""))
            {
                oEditor.ModifyViewEditor = AModifyView;

                // Set before Activate, so the value is already in place for CreateFrame.
                oEditor.ZLDJMXID = AZLDJMXID;

                oEditor.MappingFields.AsString = AMappingFields;
                Result = oEditor.Activate();
            }

            return Result;
        }
    }


}
