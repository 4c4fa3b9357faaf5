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
        /// <summary>Default frame: the popup registered under the setting PopupFrame, else a select popup over the editor's
        /// module code (settings ModuleCode, SelectDetailFrame, TableName).</summary>
        protected override GSPUserControl CreateFrame()
        {
            string LKey = GetConfigStrVal("PopupFrame", "");
            GEPSPopupFrame LFrame = (LKey.Length > 0 ? GEPSRegisterGroup.CreateInstance(LKey) as GEPSPopupFrame : null) ?? new GEPSSelectPopupFrame();
            LFrame.Editor = this;
            return LFrame;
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
            get { return Frame as GEPSModuleGridMultiCheckBoxPopupFrame; }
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
            GEPSModuleGridMultiCheckBoxPopupFrame LFrame = GEPSRegisterGroup.CreateInstance(GetConfigStrVal("PopupFrame", "")) as GEPSModuleGridMultiCheckBoxPopupFrame ?? new GEPSModuleGridMultiCheckBoxPopupFrame();
            LFrame.Editor = this;
            LFrame.ModuleCode = EditorCode;
            LFrame.CheckFieldName = CheckFieldName;
            LFrame.AutoCheckDetail = AutoCheckDetail;
            return LFrame;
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
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSModuleGridMultiCheckBoxModifyEditor", DisplayName = "多选修改字段编辑器")]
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

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>Material select popup (several materials, a filter page, the material dictionary editable through btnEdit).</summary>
    public class GEPSSHCLSelectFrame : GEPSSelectWithKindPopupFrame
    {
        public GEPSSHCLSelectFrame()
        {
            pcQuery.TabPages.Remove(tsKind);
            pcQuery.SelectedTabPage = tsQuery;
            btnEdit.Visible = true;
            btnEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlQuery.Controls.Add(btnEdit);
        }

        /// <summary>Material code to show first (the offered material of that code becomes current).</summary>
        public string CLBM { get; set; }

        public Braletor.GEPS.ClientFramework.Templates.GEPSMultiSelectDetailFrame SelectDetailFrameMulti
        {
            get { return PopupSelectDetailFrame as Braletor.GEPS.ClientFramework.Templates.GEPSMultiSelectDetailFrame; }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            IGSPView LView = string.IsNullOrEmpty(CLBM) ? null : PopupSelectDetailFrame.DataView.ViewIntf;
            IGSPRecord LRecord = LView == null || LView.Table.TableSchema.FindFieldSchema("CLBM") == null ? null : LView.Locate("CLBM", CLBM);
            if (LRecord != null)
                PopupSelectDetailFrame.DataDatasource.CurrentRecord = LRecord;
        }
    }
}
