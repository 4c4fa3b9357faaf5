using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>
    /// Editor that changes a record: on OK the first picked record's mapped fields (MappingFields) are written into
    /// EditRecord; without a mapping EditField takes the picked record's field of its name (else its ID).
    /// OnHandleSelectedRecords, when set, gets the records instead.
    /// </summary>
    public class GEPSModifyFieldEditor : GEPSEditor
    {
        /// <summary>Text typed into the edited cell: true when it was taken (default: not handled).</summary>
        protected virtual bool HandleInput(IGSPField AField, string AText)
        {
            return false;
        }

        protected override void OnSaveData()
        {
            if (OnHandleSelectedRecords != null || EditorFrame == null)
            {
                base.OnSaveData();
                return;
            }
            IGSPRecordList LRecords = EditorFrame.GetSelectedRecords();
            if (LRecords.Count == 0 || EditRecord == null)
                return;
            if (MappingFields.Count > 0)
                GEPSClientUtils.UpdateRecord(LRecords[0], EditRecord, MappingFields);
            else if (EditField != null)
            {
                IGSPField LSource = LRecords[0].FindField(EditField.FieldName);
                EditField.Value = LSource != null ? LSource.Value : LRecords[0].ID;
            }
            DoSyncData();
        }

        /// <summary>After the record was written (e.g. to fill dependent fields).</summary>
        protected virtual void DoSyncData()
        {
        }
    }
}
