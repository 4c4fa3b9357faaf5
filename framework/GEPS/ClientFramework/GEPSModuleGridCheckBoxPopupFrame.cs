using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>
    /// Popup frame with a grid of the records of tblData (smModule loaded by ModuleCode) and a check box column
    /// (CheckFieldName): quick search (FocusFieldName), OK and Cancel (select all and deselect all where
    /// CheckAllVisible). The picked records are the checked ones.
    /// </summary>
    public class GEPSModuleGridCheckBoxPopupFrame : GEPSPopupFrame, IGSPAfterUpdateFieldEvent
    {
        public GSPTable tblData;
        public GSPViewProviderItem vpiData;
        public GEPSDataSource dsData;
        public GEPSGrid ggData;
        public GSPAction acOK, acCancel, acSelectAll, acDeSelectAll, acFocus;
        public C1CommandHolder c1CommandHolder;
        public C1Command c1CommandSelectAll, c1CommandDeSelectAll;
        public C1CommandControl c1CommandControlFocus;
        public C1Command clCommandFocus;
        public C1CommandLink c1CLSelectAll, c1CLDeSelectAll, c1CLFocus, c1edtFocus;
        public C1CommandDock tbxToolDock;
        public GEPSToolBar tbxToolBar;
        public Panel panel1, panel2, panel3;
        public Button btnOK, btnCancel;
        private readonly TextBox FFocusText = new TextBox { Width = 140 };
        private IGSPTable FHookedTable;
        private readonly List<IGSPTable> FHookedDetails = new List<IGSPTable>();

        public GEPSModuleGridCheckBoxPopupFrame()
        {
            CheckFieldName = "Checked";
            tblData = new GSPTable(components) { Name = "tblData", Owner = this, Database = dbModule };
            vpiData = new GSPViewProviderItem { ViewProvider = tblData, Filter = "" };
            dsData = new GEPSDataSource(components) { Name = "dsData", Owner = this };
            dsData.ViewProviders.Add(vpiData);
            acOK = NewAction("acOK", "确定", (s, e) => DoOK(true));
            acCancel = NewAction("acCancel", "取消", (s, e) => DoCancel());
            acSelectAll = NewAction("acSelectAll", "全选", (s, e) => OnCheckAll(true));
            acDeSelectAll = NewAction("acDeSelectAll", "全不选", (s, e) => OnCheckAll(false));
            acFocus = NewAction("acFocus", "定位", (s, e) => FocusRecord(FFocusText.Text));
            c1CommandHolder = new C1CommandHolder { Owner = this };
            c1CommandSelectAll = new C1Command { Name = "c1CommandSelectAll", Text = "全选" };
            c1CommandDeSelectAll = new C1Command { Name = "c1CommandDeSelectAll", Text = "全不选" };
            c1CommandControlFocus = new C1CommandControl { Name = "c1CommandControlFocus", Control = FFocusText };
            clCommandFocus = new C1Command { Name = "clCommandFocus", Text = "定位" };
            c1CommandHolder.Commands.AddRange(new object[] { c1CommandSelectAll, c1CommandDeSelectAll, c1CommandControlFocus, clCommandFocus });
            c1CLSelectAll = new C1CommandLink(c1CommandSelectAll);
            c1CLDeSelectAll = new C1CommandLink(c1CommandDeSelectAll);
            c1edtFocus = new C1CommandLink(c1CommandControlFocus);
            c1CLFocus = new C1CommandLink(clCommandFocus);
            alModule.SetAction(c1CommandSelectAll, acSelectAll);
            alModule.SetAction(c1CommandDeSelectAll, acDeSelectAll);
            alModule.SetAction(clCommandFocus, acFocus);
            FFocusText.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    FocusRecord(FFocusText.Text);
            };

            SuspendLayout();
            tbxToolBar = new GEPSToolBar { Name = "tbxToolBar", CommandHolder = c1CommandHolder, Dock = DockStyle.Top };
            tbxToolBar.CommandLinks.AddRange(new[] { c1CLSelectAll, c1CLDeSelectAll, c1edtFocus, c1CLFocus });
            tbxToolDock = new C1CommandDock { Name = "tbxToolDock", Dock = DockStyle.Top, Height = 28 };
            tbxToolDock.Controls.Add(tbxToolBar);
            ggData = new GEPSGrid { Name = "ggData", Owner = this, DataSource = dsData, Dock = DockStyle.Fill };
            ggData.CellClick += ggData_CellClick;
            ggData.CellContentClick += (s, e) =>
            {
                if (ggData.CurrentCell is DataGridViewCheckBoxCell)
                    ggData.EndEdit(); // Mono's check box cell reports no dirty change: the tick is written now, so what it ticks below shows
            };
            panel3 = new Panel { Name = "panel3", Dock = DockStyle.Fill };
            panel3.Controls.Add(ggData);
            btnOK = new Button { Name = "btnOK", Text = "确定", Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Anchor = AnchorStyles.Top | AnchorStyles.Right };
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Right, Width = 170 };
            btnOK.Location = new System.Drawing.Point(5, 6);
            btnCancel.Location = new System.Drawing.Point(88, 6);
            panel2.Controls.AddRange(new Control[] { btnOK, btnCancel });
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Bottom, Height = 36 };
            panel1.Controls.Add(panel2);
            Controls.Add(panel3);
            Controls.Add(tbxToolDock);
            Controls.Add(panel1);
            alModule.SetAction(btnOK, acOK);
            alModule.SetAction(btnCancel, acCancel);
            ResumeLayout(false);
        }

        private GSPAction NewAction(string AName, string AText, EventHandler AExecuting)
        {
            GSPAction LAction = new GSPAction(components) { Name = AName, Owner = this, Text = AText };
            LAction.Executing += AExecuting;
            alModule.Actions.Add(LAction);
            return LAction;
        }

        /// <summary>Name of the boolean field that marks a record as picked (added to the table when missing).</summary>
        public string CheckFieldName { get; set; }
        /// <summary>Checking a record checks its children too (tree data).</summary>
        public bool AutoCheckDetail { get; set; }
        public bool AutoCheckParentCheckBoxPopup { get; set; }
        /// <summary>Expression a record must pass to be checked (empty: all).</summary>
        public string CanCheckExprCheck { get; set; }
        /// <summary>True while OnCheckAll sets the check boxes.</summary>
        public bool CheckAllStateChanging { get; protected set; }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            CheckFieldName = GetConfigStrVal("CheckFieldName", CheckFieldName);
            AutoCheckDetail = GetConfigBoolVal("AutoCheckDetail", AutoCheckDetail);
            CanCheckExprCheck = GetConfigStrVal("CanCheckExpr", CanCheckExprCheck);
            if (string.IsNullOrEmpty(ModuleCode))
                ModuleCode = GetConfigStrVal("ModuleCode", ""); // what smModule loads, where the frame names nothing
            if (string.IsNullOrEmpty(tblData.TableName))
                tblData.TableName = GetConfigStrVal("TableName", ""); // the rows offered, where the frame names none
            if (string.IsNullOrEmpty(vpiData.Filter))
                vpiData.Filter = GetConfigStrVal("Filter", ""); // of the rows offered (may read the host module: @Module.ds...)
        }

        protected override void OnLoadData()
        {
            LoadModel();
            AddDetailItems();
            // the offered records' table (tblData; else the first one shown) reports its check box changes; every table
            // shown (e.g. the organisations over the unit works) gets the check box
            IGSPTable LTable = tblData.TableIntf ?? dsData.ViewProviders.Select(i => i.ViewProvider.TableIntf).FirstOrDefault(t => t != null);
            bool LAdded = false;
            foreach (IGSPTable LShown in dsData.ViewProviders.Select(i => i.ViewProvider.TableIntf).Where(t => t != null).ToList())
                if (LShown.TableSchema.FindFieldSchema(CheckFieldName) == null && LShown.TableSchema is GSPTableSchema)
                {
                    ((GSPTableSchema)LShown.TableSchema).AddField(CheckFieldName, TGSPDataType.dtBoolean).DisplayName = "选择";
                    LAdded = true;
                }
            if (LTable != null)
            {
                if (FHookedTable != LTable)
                {
                    LTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(this, CheckFieldName, false);
                    FHookedTable = LTable;
                }
            }
            foreach (IGSPTable LDetail in dsData.ViewProviders.Where(i => i.HasMaster).Select(i => i.ViewProvider.TableIntf).Where(t => t != null && !FHookedDetails.Contains(t)))
            {
                LDetail.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(this, CheckFieldName, false);
                FHookedDetails.Add(LDetail);
            }
            tbxToolBar.Visible = CheckAllVisible() || !string.IsNullOrEmpty(FocusFieldName());
            c1CLSelectAll.Visible = c1CLDeSelectAll.Visible = CheckAllVisible();
            c1edtFocus.Visible = c1CLFocus.Visible = !string.IsNullOrEmpty(FocusFieldName());
            ShowData();
            if (LAdded)
            {
                ggData.GridSetting.Clear();
                ggData.ReBind(true, true);
            }
            GEPSClientUtils.LoadGridSettingFromConfig(GetConfigNode("DataGridSetting"), ggData); // the columns (the form of a .GSF file)
        }

        /// <summary>A further table of the grid settings (DataGridSetting) that the model holds shows its rows under the
        /// record of the table before it that they belong to (setting DetailKeyFieldName: the field both hold; default the
        /// field referring to that table), each with its check box (e.g. a bill's lines to tick under the bill).</summary>
        private void AddDetailItems()
        {
            IXMLNode LSetting = GetConfigNode("DataGridSetting");
            List<IXMLNode> LTables = LSetting == null ? new List<IXMLNode>() : LSetting.Childs.Where(n => string.Equals(n.Name, "Table", StringComparison.OrdinalIgnoreCase)).ToList();
            for (int i = dsData.ViewProviders.Count; i < LTables.Count && smModule.ModelIntf != null && smModule.ModelIntf.FindTable(LTables[i].GetAttribute("Table", "")) != null; i++)
            {
                GSPTable LTable = new GSPTable(components) { Owner = this, Database = dbModule, TableName = LTables[i].GetAttribute("Table", "") };
                GSPViewProviderItem LItem = new GSPViewProviderItem { ViewProvider = LTable, MasterIndex = i - 1 };
                if (GetConfigStrVal("DetailKeyFieldName", "").Length > 0)
                    LItem.ForeignKeyFieldName = LItem.MasterPrimaryKeyFieldName = GetConfigStrVal("DetailKeyFieldName", "");
                dsData.ViewProviders.Add(LItem);
            }
        }

        /// <summary>A click on a check box cell the grid does not edit itself toggles it.</summary>
        private void ggData_CellClick(object ASender, DataGridViewCellEventArgs AArgs)
        {
            IGSPField LField = AArgs.RowIndex < 0 || AArgs.ColumnIndex < 0 ? null : ggData.FieldOf(AArgs.ColumnIndex, AArgs.RowIndex);
            if (LField != null && string.Equals(LField.FieldName, CheckFieldName, StringComparison.OrdinalIgnoreCase) && !ggData.CanEditCell(AArgs.ColumnIndex, AArgs.RowIndex))
                LField.AsBoolean = !LField.AsBoolean;
        }

        void IGSPAfterUpdateFieldEvent.OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            DoCheckFieldAfterUpdate(AField, AIsExprUpdate);
        }

        /// <summary>After a check box changed: refuses records CanCheck rejects, checks the children (AutoCheckDetail).</summary>
        protected virtual void DoCheckFieldAfterUpdate(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord LRecord = AField.Record;
            if (AField.AsBoolean && !CanCheck(LRecord))
            {
                AField.AsBoolean = false;
                return;
            }
            // a row under an offered record (AddDetailItems) ticked ticks that record; the record ticks its rows alike
            foreach (GSPViewProviderItem LItem in dsData.ViewProviders.Where(i => i.HasMaster && i.ViewProvider.TableIntf == LRecord.Table))
            {
                IGSPView LMasters = dsData.ViewProviders[LItem.MasterIndex].View;
                IGSPRecord LMaster = LMasters == null || LRecord.GetIsNull(LItem.ForeignKeyFieldName) ? null : LMasters.Locate(LItem.MasterPrimaryKeyFieldName, LRecord.GetValue(LItem.ForeignKeyFieldName));
                if (AField.AsBoolean && LMaster != null && !LMaster.GetAsBoolean(CheckFieldName))
                    LMaster.SetAsBoolean(CheckFieldName, true);
                return;
            }
            if (AutoCheckDetail)
                foreach (GSPViewProviderItem LItem in dsData.ViewProviders.Where(i => i.HasMaster && i.MasterIndex >= 0 && dsData.ViewProviders[i.MasterIndex].ViewProvider.TableIntf == LRecord.Table))
                    foreach (IGSPRecord LDetail in LItem.DetailsOf(LRecord))
                        if (LDetail.GetAsBoolean(CheckFieldName) != AField.AsBoolean)
                            LDetail.SetAsBoolean(CheckFieldName, AField.AsBoolean);
            if (AutoCheckDetail && !CheckAllStateChanging)
                foreach (IGSPRecord LChild in vpiData.ChildrenOf(LRecord))
                    if (LChild.GetAsBoolean(CheckFieldName) != AField.AsBoolean && (!AField.AsBoolean || CanCheck(LChild)))
                        LChild.SetAsBoolean(CheckFieldName, AField.AsBoolean);
        }

        /// <summary>True when ARecord may be checked (CanCheckExprCheck).</summary>
        public bool CanCheck(IGSPRecord ARecord)
        {
            return string.IsNullOrEmpty(CanCheckExprCheck) || ARecord.EvalExpr(CanCheckExprCheck).AsBoolean;
        }

        /// <summary>True when a checked ARecord is one of the picked records (default: every record).</summary>
        protected new virtual bool CanSelect(IGSPRecord ARecord)
        {
            return true;
        }

        /// <summary>Evaluator of the number of checked records (checked and CanCheckExprCheck) in tblData.</summary>
        protected virtual IGSPExprEvaluator GetCheckedCountEvaluator()
        {
            string LFilter = string.IsNullOrEmpty(CanCheckExprCheck) ? CheckFieldName : CheckFieldName + " and (" + CanCheckExprCheck + ")";
            return tblData.TableIntf.RegisterExpr(string.Format("{0}.{1}[{2}].Count", tblData.TableName, tblData.TableIntf.TableSchema.PrimaryKey, LFilter));
        }

        /// <summary>Number of checked records (GetCheckedCountEvaluator).</summary>
        public int CheckedCount
        {
            get { return tblData.TableIntf == null ? 0 : GetCheckedCountEvaluator().Evaluate(null).AsInteger; }
        }

        protected virtual bool CheckAllVisible()
        {
            return false;
        }

        /// <summary>The table of the offered records.</summary>
        public GSPTable DataTable
        {
            get { return tblData; }
        }

        /// <summary>Field the quick search looks in (empty: no quick search).</summary>
        protected virtual string FocusFieldName()
        {
            return GetConfigStrVal("FocusFieldName", "");
        }

        /// <summary>Makes the first shown record whose FocusFieldName contains AText current.</summary>
        protected void FocusRecord(string AText)
        {
            string LField = FocusFieldName();
            if (string.IsNullOrEmpty(LField) || string.IsNullOrEmpty(AText))
                return;
            int LStart = dsData.CurrentRecord == null ? 0 : dsData.RowNodes.FindIndex(n => n.RecordIntf == dsData.CurrentRecord) + 1;
            for (int i = 0; i < dsData.RowNodes.Count; i++)
            {
                IGSPRecord LRecord = dsData.RowNodes[(LStart + i) % dsData.RowNodes.Count].RecordIntf;
                if (LRecord.GetAsString(LField).IndexOf(AText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    dsData.CurrentRecord = LRecord;
                    return;
                }
            }
        }

        /// <summary>Number of shown records that may be checked.</summary>
        protected virtual int GetCanCheckRecordCount()
        {
            int LCount = 0;
            foreach (IGSPRecord LRecord in GetSourceRecords())
                if (CanCheck(LRecord))
                    LCount++;
            return LCount;
        }

        /// <summary>Checks (AChecked) or unchecks every shown record.</summary>
        protected virtual void OnCheckAll(bool AChecked)
        {
            CheckAllStateChanging = true;
            try
            {
                foreach (IGSPRecord LRecord in GetSourceRecords())
                    if (!AChecked || CanCheck(LRecord))
                        LRecord.SetAsBoolean(CheckFieldName, AChecked);
            }
            finally
            {
                CheckAllStateChanging = false;
            }
            GSPDataEvents.Notify(this);
        }

        public override IGSPRecordList GetSourceRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            if (vpiData.View != null)
                for (int i = 0; i < vpiData.View.RecordCount; i++)
                    LList.Add(vpiData.View[i]);
            return LList;
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            IGSPTable LTable = tblData.TableIntf;
            if (LTable != null && LTable.TableSchema.FindFieldSchema(CheckFieldName) != null)
                for (int i = 0; i < LTable.RecordCount; i++)
                    if (LTable[i].GetAsBoolean(CheckFieldName) && CanSelect(LTable[i]))
                        LList.Add(LTable[i]);
            return LList;
        }

        protected override void OnDone()
        {
            if (FHookedTable != null)
                FHookedTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(this);
            FHookedTable = null;
            FHookedDetails.ForEach(t => t.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(this));
            FHookedDetails.Clear();
            base.OnDone();
        }
    }
}
