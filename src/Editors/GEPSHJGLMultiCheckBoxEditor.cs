/*
 * Lets the user tick several records in a popup grid and writes their IDs, joined by commas, back
 * into the edited record through the mapping fields. CreateFrame supplies the popup, and
 * OnSaveData reads the ticked rows from it when saving.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegisterAttribute(GEPSType.GEPSEditor, Key = "TGEPSHJGLMultiCheckBoxEditor", DisplayName = "控制措施多选编辑器")]
    public class GEPSHJGLMultiCheckBoxEditor : GEPSModuleGridMultiCheckBoxModifyEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            GEPSHJGLMultiCheckBoxPopupFrame Result = new GEPSHJGLMultiCheckBoxPopupFrame();

            return Result;
        }

        /// <summary>
        /// 保存記錄
        /// </summary>
        protected override void OnSaveData()
        {
            // Without mapped fields there is nothing to copy, so saving does nothing.
            if (MappingFields.Count == 0)
                return;

            IGSPRecordList records = EditorFrame.GetSelectedRecords();
            if (records.Count == 0)
                return;
            string ids = "";
            for (int i = 0; i < records.Count; i++)
            {
                // A comma follows every ID but the last, so IDs 3 and 7 give "3,7".
                ids += records[i].GetAsString("ID") + (i < records.Count - 1 ? "," : "");
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // The joined list overwrites the first selected record's ID, so that one record
                // carries every choice when its fields are copied to EditRecord.
                records[0].SetAsString("ID", ids);
                GEPSClientUtils.UpdateRecord(records[0], EditRecord, MappingFields);
            }
        }
    }
}
