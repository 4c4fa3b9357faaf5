/*
 * A multi-check grid editor whose save replaces the edited record's detail rows in the modify
 * view's table. It first removes every row whose primary-key column equals the edited record's ID.
 * It then appends one new row per record selected in the frame. Without a modify view, saving is
 * left entirely to the base editor.
 */
using System.Linq;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSFYPopupEditor", GEPSType.Editor)]
    public class GEPSFYPopupEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            CheckFieldName = "Checked";
        }

        protected override void OnSaveData()
        {
            var view = ModifyViewEditor;
            if (view == null)
            {
                base.OnSaveData();
                return;
            }
            var table = view.Table;
            var primaryKey = EditRecord.Table.TableSchema.PrimaryKey;
            // Removing before appending makes saving twice replace the rows instead of duplicating
            // them. The filter is built as name=value, so a primary key named "ID" on record 42
            // gives "ID=42".
            Module.BizModel.ModelIntf.BatchRemoveRecord(table.CreateRecordList(string.Format("{0}={1}", primaryKey, EditRecord.ID), null));
            var records = EditorFrame.GetSelectedRecords();
            var list = GSPEngine.Instance().CreateRecordList();
            // Each new row gets a fresh session ID, the edited record's ID in the primary-key
            // column, and the selected record's SHFJFID. With nothing selected, the record is left
            // with no rows.
            for (int i = 0; i < records.Count; i++)
            {
                var record = table.NewRecord();
                record.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                record.SetAsInteger(primaryKey, EditRecord.ID);
                record.SetAsInteger("SHFJFID", records[i].GetAsInteger("SHFJFID"));
                list.Add(record);
            }
            table.Append(list);
            // FJFIDs is copied into SHFJFIDS only when the edited record has that field.
            var field = EditRecord.FindField("FJFIDs");
            if (field != null)
            {
                EditRecord.SetValue("SHFJFIDS", field.Value);
            }
        }

    }
}
