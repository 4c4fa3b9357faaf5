using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>
    /// Editor that changes a record: on OK the first picked record's mapped fields (MappingFields) are written into
    /// EditRecord; without a mapping EditField takes the picked record's field of its name (else its ID).
    /// OnHandleSelectedRecords, when set, gets the records instead. Registered so that settings can name it.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSModifyFieldEditor", DisplayName = "修改字段编辑器")]
    public class GEPSModifyFieldEditor : GEPSEditor
    {
        /// <summary>Default frame: the popup registered under the setting PopupFrame, else (with the setting TableName) a
        /// grid of that table's rows loaded by the setting ModuleCode, whose current row is the pick; else none.</summary>
        protected override GSPUserControl CreateFrame()
        {
            string LKey = GetConfigStrVal("PopupFrame", "");
            GEPSPopupFrame LFrame = LKey.Length > 0 ? GEPSRegisterGroup.CreateInstance(LKey) as GEPSPopupFrame
                : GetConfigStrVal("TableName", "").Length > 0 ? new GEPSModuleGridPopupFrame() : null;
            if (LFrame != null)
                LFrame.Editor = this;
            return LFrame;
        }

        /// <summary>Without an EditRecord/EditField from the caller: those the host's methods named by the settings
        /// GetEditRecord and GetEditField return.</summary>
        protected override void OnInit()
        {
            base.OnInit();
            if (EditRecord == null)
                EditRecord = HostMethodValue("GetEditRecord") as IGSPRecord;
            if (EditField == null)
                EditField = HostMethodValue("GetEditField") as IGSPField;
        }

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
