using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.GEPSForm
{
    /// <summary>Pages of a list frame: the list (tsList) and the current record (tsInfo); SelectedTab/SelectedIndex pick one.</summary>
    public class GEPSWorkSpace : GEPSTabControl
    {
        [Browsable(false)]
        public DevExpress.XtraTab.XtraTabPage SelectedTab
        {
            get { return SelectedTabPage; }
            set { SelectedTabPage = value; }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get { return SelectedTabPageIndex; }
            set { SelectedTabPageIndex = value; }
        }
    }

    /// <summary>A module frame over a list of records (tblList, the main table of the module, in ggList on tsList) with
    /// the current record's fields (grgInfo) and its detail pages (pcDetail) on tsInfo; new, delete and switch between
    /// the two pages. Both grids take the module's settings file List.GSF where it has one.</summary>
    public partial class GEPSListMasterFrame : GEPSModuleFrame, IGSPBeforeInsertRecordEvent
    {
        public GEPSListMasterFrame()
        {
            InitializeComponent();
        }

        /// <summary>The list's data source.</summary>
        public GSPDBDataSource DataSource
        {
            get { return dsList; }
        }

        /// <summary>Name of the list table: setting ListTable, else the module's main table (when empty, the frame's own stays).</summary>
        public string LevelFilterTableName
        {
            get { return GetConfigStrVal("ListTable", GetMainTableName()); }
        }

        /// <summary>The list is only shown (set by the code that opens the frame to browse a record).</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Read-only beyond the module's rights (ReadOnly, or no modify right).</summary>
        protected virtual bool GetExtraReadonly()
        {
            return ReadOnly || !HasModifyRight();
        }

        public override bool CanModify()
        {
            return base.CanModify() && !GetExtraReadonly();
        }

        protected virtual bool HasModifyRight()
        {
            return ModuleState == null || !Equals(GetModuleStateValue("HasModifyRight"), false);
        }

        /// <summary>Table the list rows belong to (master of the list table; "" when none).</summary>
        protected virtual string GetParentTableName()
        {
            return "";
        }

        protected virtual string GetParentTableKeyName()
        {
            return "";
        }

        /// <summary>Runs after the list is loaded and shown.</summary>
        protected virtual void OnAfterActive()
        {
        }

        /// <summary>Asked before a list row is inserted (ACanInsert false refuses it).</summary>
        protected virtual void OnBeforeInsertMaster(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
        }

        /// <summary>A new list row (not a replayed one) is compiled by the module's organisation (BZJGID).</summary>
        void IGSPBeforeInsertRecordEvent.OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (ModuleContext != null && ARecord.Table.Model.DoCommandMode == TGSPDoCommandMode.None && ARecord.FindField("BZJGID") != null && ARecord.GetIsNull("BZJGID"))
                ARecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
            OnBeforeInsertMaster(AIndex, ARecord, ref ACanInsert);
        }

        /// <summary>Works out whether the record ARecord may be changed and shows it in the module state (CanModify).</summary>
        public void CalcRight(IGSPRecord ARecord)
        {
            if (ModuleState == null)
                return;
            bool LCan = CanModify() && (ARecord == null || GEPSRightCalculator.Instance.CanOperate(ModuleCode,
                GEPSOperateType.Modify, ARecord, GetParentTableKeyName(), ModuleContext, true, false));
            SetModuleStateValue("CanModify", LCan);
        }

        /// <summary>The detail frames on the pages of pcDetail.</summary>
        public List<GEPSDetailFrame> DetailFrames
        {
            get { return GEPSDetailFrame.FramesOf(pcDetail); }
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (!string.IsNullOrEmpty(LevelFilterTableName))
                tblList.TableName = LevelFilterTableName;
            if (tbModule.CommandLinks.Count == 0)
                tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { btnSwitch, btnNew, btnDelete, tbnUndo, tbnRedo, tbnSave, tbnCancel, tbnRefresh, tbnClose });
            DetailFrames.ForEach(f => f.Init());
            if (GetConfigNode("DetailPages") != null)
                GEPSDetailFrame.CreateDetailPages(this, pcDetail); // set up when they load, after the module state
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            if (!string.IsNullOrEmpty(tblList.TableName) && smModule.ModelIntf.FindTable(tblList.TableName) == null)
                ServiceAgent.GEPSServiceAgent.LoadTable(smModule.ModelIntf, tblList.TableName, null, smModule.EvaluateParameters());
            if (pcDetail.TabPages.Count == 0)
                spStrech.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            dsList.Active();
            ggList.Active = true;
            grgInfo.Active = true;
            DetailFrames.ForEach(f => f.Active());
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (tblList.TableIntf != null)
                Triggers.TriggerInstaller.AttachBeforeInsertRecordTrigger(tblList.TableIntf, this, false, true);
            CalcRight(dsList.CurrentRecord);
            OnAfterActive();
        }

        protected override void OnDetachTriggers()
        {
            if (tblList.TableIntf != null)
                Triggers.TriggerInstaller.DetachBeforeInsertRecordTrigger(tblList.TableIntf, this);
            DetailFrames.ForEach(f => f.Deactive());
            base.OnDetachTriggers();
        }

        protected override void OnDone()
        {
            DetailFrames.ForEach(f => f.Done());
            base.OnDone();
        }

        /// <summary>Inserts a new list row (acNew's work) and shows it on the record page.</summary>
        protected void acNew_Executing(object ASender, EventArgs AArgs)
        {
            acNew.ExecuteTarget(this);
            LogCommand();
            wpWorkSpace.SelectedTab = tsInfo;
        }

        /// <summary>Deletes the selected rows (after asking) and saves.</summary>
        protected virtual void acDelete_Executing(object ASender, EventArgs AArgs)
        {
            IGSPRecordList LRecords = ggList.GetSelectedRecords();
            if (LRecords == null || LRecords.Count == 0 || MessageBox.Show("确实要删除选中的项吗?", ModuleName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            for (int i = LRecords.Count - 1; i >= 0; i--)
                LRecords[i].Delete();
            LogCommand();
            Save(null);
            if (dsList.RowNodes.Count == 0)
                wpWorkSpace.SelectedIndex = 0;
        }

        private void acSwitch_Executing(object ASender, EventArgs AArgs)
        {
            wpWorkSpace.SelectedTab = wpWorkSpace.SelectedTab == tsList ? tsInfo : tsList;
        }

        private void dsList_RecordChanged(object ASender, RecordChangeEventArgs AArgs)
        {
            CalcRight(dsList.CurrentRecord);
        }
    }
}
