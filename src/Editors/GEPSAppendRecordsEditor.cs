using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// Editor that appends the picked records to the host's view (ModifyViewEditor): OnHandleSelectedRecords when set,
    /// else a new record per pick with the mapped fields (MappingFields; default: the fields both have);
    /// ClearBeforeAppendRecords empties the view first. Registered so that an editor given only by settings can name it.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSAppendRecordsEditor", DisplayName = "追加记录编辑器")]
    public class GEPSAppendRecordsEditor : GEPSEditor
    {
        /// <summary>The frame as a select popup frame.</summary>
        public new GEPSSelectPopupFrame Frame
        {
            get { return base.Frame as GEPSSelectPopupFrame; }
        }

        /// <summary>Default frame: a select popup over the editor's module code (settings SelectDetailFrame, TableName).</summary>
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSSelectPopupFrame { Editor = this };
        }

        protected override void OnSaveData()
        {
            if (ClearBeforeAppendRecords && ModifyViewEditor != null)
                ModifyViewEditor.Clear();
            if (OnHandleSelectedRecords != null || ModifyViewEditor == null || EditorFrame == null)
            {
                base.OnSaveData();
                return;
            }
            GEPSClientUtils.CopyRecords(EditorFrame.GetSelectedRecords(), ModifyViewEditor, (string)MappingFields, false);
            if (Module != null)
                Module.LogCommand();
        }
    }

    /// <summary>Append-records editor over a check-box grid popup (the picked records are the checked ones).</summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSModuleGridMultiCheckBoxEditor", DisplayName = "多选追加记录编辑器")]
    public class GEPSModuleGridMultiCheckBoxEditor : GEPSAppendRecordsEditor
    {
        public GEPSModuleGridMultiCheckBoxEditor()
        {
            CheckFieldName = "Checked";
        }

        public string CheckFieldName { get; set; }
        public bool AutoCheckDetail { get; set; }

        /// <summary>The frame as a check-box popup frame.</summary>
        public new GEPSModuleGridMultiCheckBoxPopupFrame EditorFrame
        {
            get { return ((GEPSEditor)this).Frame as GEPSModuleGridMultiCheckBoxPopupFrame; }
        }

        /// <summary>The table of the offered records.</summary>
        public IGSPTable SelectTable
        {
            get { return EditorFrame == null ? null : EditorFrame.tblData.TableIntf; }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            CheckFieldName = GetConfigStrVal("CheckFieldName", CheckFieldName);
            AutoCheckDetail = GetConfigBoolVal("AutoCheckDetail", AutoCheckDetail);
        }

        protected override GSPUserControl CreateFrame()
        {
            return new GEPSModuleGridMultiCheckBoxPopupFrame { Editor = this, ModuleCode = EditorCode, CheckFieldName = CheckFieldName, AutoCheckDetail = AutoCheckDetail };
        }

        protected override void OnAfterActive()
        {
            base.OnAfterActive();
            InitData();
        }

        /// <summary>After loading: checks the offered records already in ModifyViewEditor (same ID).</summary>
        protected virtual void InitData()
        {
            IGSPTable LTable = SelectTable;
            if (LTable == null || ModifyViewEditor == null)
                return;
            for (int i = 0; i < ModifyViewEditor.RecordCount; i++)
            {
                IGSPRecord LRecord = LTable.FindByID(ModifyViewEditor[i].ID);
                if (LRecord != null)
                    LRecord.SetAsBoolean(CheckFieldName, true);
            }
        }
    }

    /// <summary>Modify-field editor over a check-box grid popup: the checked records' mapped fields go into EditRecord.</summary>
    public class GEPSModuleGridMultiCheckBoxModifyEditor : GEPSModifyFieldEditor
    {
        public GEPSModuleGridMultiCheckBoxModifyEditor()
        {
            CheckFieldName = "Checked";
        }

        public string CheckFieldName { get; set; }

        public new GEPSModuleGridMultiCheckBoxPopupFrame EditorFrame
        {
            get { return base.Frame as GEPSModuleGridMultiCheckBoxPopupFrame; }
        }

        protected override GSPUserControl CreateFrame()
        {
            return new GEPSModuleGridMultiCheckBoxPopupFrame { Editor = this, ModuleCode = EditorCode, CheckFieldName = CheckFieldName };
        }
    }

    /// <summary>Append-records editor that picks bills (DJ records).</summary>
    public class GEPSDJMultiSelectEditor : GEPSAppendRecordsEditor
    {
    }
}
