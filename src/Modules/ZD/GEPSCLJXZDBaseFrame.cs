/*
 * Runs a two-pane dictionary editor with a category grid (ggLB over tblLB through dsLB) beside a
 * record grid (ggData over tblData through vwData and dsData). OnInit sets captions and which
 * actions are visible. OnLoadData turns on both grids and loads the lower-organisation table.
 * OnAfterLoadData attaches insert triggers, and OnDetachTriggers removes them. On each idle pass,
 * OnIdleProcess recomputes the CreateBySelf and CreateByLower module-state flags, which the
 * EnableExpr strings of the delete, cut and move actions read. The insert action renumbers the
 * BCBM codes of the records that follow the new one.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.ZD
{
    /// <summary>
    /// Base frame that subclasses extend through the virtual hooks GetCaptionFix,
    /// OnAfterInsertData, DoMoveLB, DoExportExcel, DoImportExcel and the acFocus, acExpandAll and
    /// acCollapseAll handlers.
    /// </summary>
    [GEPSTypeRegister(GEPSType.TCLJXZDBaseFrame, Key = "TGEPSCLJXZDBaseFrame", DisplayName = "材料机械字典基类 ")]
    public class GEPSCLJXZDBaseFrame : Braletor.GEPS.ClientFramework.Templates.GEPSModuleFrame
	{
		protected const string defChildOrg = "下级机构/项目";
		/// <summary>
		/// Pseudo organisation ID of the filter node added in InitFilterOrgNode. BuildFilterOrgIDs,
		/// the vpiLB filter and acNew's EnableExpr all test for the same -3.
		/// </summary>
		protected const int defChildOrgID = -3;
		/// <summary>
		/// BM of the current category row, written by dsLB_RecordChanged and by the CurrentLBBM
		/// setter.
		/// </summary>
		private string _leiBieBianMa = string.Empty;
		protected Braletor.GSP.Core.TGSPAfterInsertRecordHandler afterInsertDataCLJXZD;
		protected Braletor.GSP.Core.TGSPAfterInsertRecordHandler afterMasterTableInsertCLJXZD;

		public GEPSCLJXZDBaseFrame()
			: base()
		{
			InitializeComponent();
            // The two delegates are kept in fields so that OnDetachTriggers removes the same
            // instances that OnAfterLoadData attached.
            afterInsertDataCLJXZD = new Braletor.GSP.Core.TGSPAfterInsertRecordHandler(this.OnAfterInsertData);
            afterMasterTableInsertCLJXZD = new Braletor.GSP.Core.TGSPAfterInsertRecordHandler(this.DoAfterMasterTableInsert);
        }

		private void acCopy_Updating(object sender, EventArgs e)
		{
			// Copy also needs the data grid to hold focus and not be in cell-edit mode, so grid
			// clipboard keys don't fire while a cell is being edited.
			acCopy.Enabled = (acCopy.EnableState && !ggData.EditorMode) && ggData.Focused;
		}

		protected virtual string GetCaptionFix()
		{
			return string.Empty;
		}

		private Braletor.GSP.Core.IGSPTable _orgTable = null;

		protected Braletor.GSP.Core.IGSPTable OrgTable
		{
			get { return _orgTable; }
			set { _orgTable = value; }
		}

		/// <summary>
		/// Activates the "MODULE.HasLowerJG" submodel filtered by the current OrgID and keeps its
		/// OrgQueryResult table. OrgTable stays null until OnLoadData calls this, and OnIdleProcess
		/// looks records up in it.
		/// </summary>
		private void InitOrgTable()
		{
			Braletor.GEPS.Data.GEPSSubModel subModel = new Braletor.GEPS.Data.GEPSSubModel();
			subModel.PersistentValue = "MODULE.HasLowerJG";
			Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddIntegerFilterParameter(subModel, "OrgID", ModuleContext.OrgID, true);
			if (!subModel.Actived)
			{
				subModel.Active();
			}
			OrgTable = subModel.TableByName("OrgQueryResult", "");
		}

		private void acCut_Updating(object sender, EventArgs e)
		{
			acCut.Enabled = (acCut.EnableState && !ggData.EditorMode) && ggData.Focused;
		}

		protected internal virtual void acFocus_Executing(object sender, EventArgs e)
		{
			Braletor.GEPS.Business.Modules.Common.GEPSLocateResourceForm.Execute(this, dsLB, dsData, null, null);
		}

        /// <summary>
        /// Runs only when the FocusCLID parameter is missing or holds "NullInteger". In dcmReal
        /// mode, every record positioned after the inserted one gets its numeric BCBM raised by
        /// one, and the change is logged. In any qualifying mode the new record then becomes
        /// current.
        /// </summary>
        private void acInsert_AfterInsert(object sender, Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceAfterOperateEventArgs e)
        {
            if (smModule.Parameters.Find("FocusCLID") == null || smModule.Parameters.Find("FocusCLID").Value == "NullInteger")
            {
                if (BizModel.ModelIntf.DoCommandMode == Braletor.GSP.Core.TGSPDoCommandMode.dcmReal)
                {
                    int recordIndex = dsData.ViewProviders[0].View.IndexOf(e.Record);
                    for (int i = 0; i < dsData.ViewProviders[0].View.RecordCount; i++)
                    {
                        // Compares view positions, so the shift applies to each record whose index
                        // is greater than the inserted record's index. Records before it keep
                        // their codes.
                        if (dsData.ViewProviders[0].View.IndexOf(dsData.ViewProviders[0].View.GetRecords(i)) > recordIndex)
                        {
                            int num = -1;
                            string strBCBM = dsData.ViewProviders[0].View.GetRecords(i).GetAsString("BCBM");
                            // A BCBM that does not parse as an int, such as one with letters, is
                            // left unchanged.
                            bool result = int.TryParse(strBCBM, out num);
                            if (result)
                            {
                                string codePre = string.Empty;
                                // Keeps leading characters so the code length holds. "0009" gives
                                // num 9 and "10", which is shorter than 4, so the prefix is "00"
                                // and the result is "0010". "099" becomes "100" with an empty
                                // prefix, because 3 is not less than 3.
                                if ((num+1).ToString().Length<strBCBM.Length)
                                {
                                    codePre = strBCBM.Substring(0, strBCBM.Length - (num + 1).ToString().Length);
                                }
                                else
                                {
                                    codePre =  string.Empty;
                                }
                                dsData.ViewProviders[0].View.GetRecords(i).SetAsString("BCBM", codePre + (num + 1).ToString());
                            }
                        }
                    }
                    LogCommand();
                }
                dsData.CurrentRecord = e.Record;
            }
        }

		private void acPaste_Updating(object sender, EventArgs e)
		{
			// Unlike copy and cut, paste does not require ggData to have focus.
			acPaste.Enabled = (acPaste.EnableState && !ggData.EditorMode);
		}

		private void acSetSJLY_Executing(object sender, EventArgs e)
		{
			dsData.CurrentRecord.SetAsInteger("DataOrgSrcType", 4);
			// Syncs the current record into the module model using the filter BZJGID=OrgID before
			// writing BZJGID locally. LogCommand then records the change.
			Braletor.GEPS.ClientFramework.GEPSClientUtils.SyncModuleModel(BizModel, tblData.TableIntf, dsData.CurrentRecord, String.Format("BZJGID={0}", ModuleContext.OrgID), false);
			dsData.SetAsInteger("BZJGID", ModuleContext.OrgID);
            LogCommand();
		}

		/// <summary>
		/// Group entities may take over any record whose BZJGID is not their own EntID. Corp
		/// entities additionally need the BZJGID organisation's level code to start with
		/// EntOutlineCode (IndexOf equals 0). All other entities are always disabled.
		/// </summary>
		private void acSetSJLY_Updating(object sender, EventArgs e)
		{
			if (ModuleContext.EntGroup)
			{
				bool enabled = acSetSJLY.EnableState && (dsData.CurrentRecord != null) && dsData.GetAsInteger("BZJGID") != ModuleContext.EntID;
				acSetSJLY.Enabled = enabled;
			}
			else if (ModuleContext.EntCorp)
			{
				// Disabled first so the action stays off when there is no current record.
				acSetSJLY.Enabled = false;
				if (dsData.CurrentRecord != null)
				{
					string levelCode = dsData.CurrentRecord.EvalExpr("~BZJGID._LevelCode").AsString;
					bool enabled = (levelCode != null) && acSetSJLY.EnableState && (dsData.CurrentRecord != null) && (dsData.GetAsInteger("BZJGID") != ModuleContext.EntID) && (levelCode.IndexOf(ModuleContext.EntOutlineCode) == 0);
					acSetSJLY.Enabled = enabled;
				}
			}
			else
			{
				acSetSJLY.Enabled = false;
			}
		}

		/// <summary>
		/// For the -3 node, returns every org under the current OrgID as a bracketed list, for
		/// example "[12,15]", or "[]" when there are none. Other filter values use the base list.
		/// </summary>
		public override string BuildFilterOrgIDs()
		{
			int filterOrgID = (int)(GetModuleStateValue("FilterOrgID"));
			if (filterOrgID == defChildOrgID)
			{
				Braletor.GSP.Core.IGSPTable orgTable = Braletor.GEPS.ClientFramework.GEPSClientRuntime.Session.RightModel.TableByName("Org", "");
				Braletor.GSP.Core.IGSPRecordList orgs = orgTable.CreateRecordList(String.Format("IsChildRecord(OrgPID, {0})", ModuleContext.OrgID), null);
				string[] orgIDs = new string[orgs.Count];
				for (int i = 0; i < orgs.Count; i++)
				{
					orgIDs[i] = orgs[i].GetAsString("OrgID");
				}
				return String.Format("[{0}]", String.Join(",", orgIDs));
			}
			else
			{
				return base.BuildFilterOrgIDs();
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			Braletor.GEPS.ClientFramework.Helpers.GEPSModuleUtils.ModifyRecNo(this.ggData);
		}

		protected override void BuildModuleState()
		{
			base.BuildModuleState();
			// Both flags default to False. OnIdleProcess refreshes them, and the EnableExpr
			// strings of acDelete, acCut and acMoveLB reference them as @dsModule fields.
			AddModuleStateField("CreateBySelf", "False", Braletor.GSP.Core.TGSPDataType.dtBoolean);
			AddModuleStateField("CreateByLower", "False", Braletor.GSP.Core.TGSPDataType.dtBoolean);
		}

		/// <summary>
		/// Empty hook invoked through afterInsertDataCLJXZD each time a record is inserted into
		/// tblData. Subclasses override it to fill defaults.
		/// </summary>
		protected virtual void OnAfterInsertData(Braletor.GSP.Core.IGSPRecord ARecord)
		{
		}

		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			// Attached after base loading so tblData is already set up. OnDetachTriggers removes
			// it with the same delegate.
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblData, this.afterInsertDataCLJXZD, true, true);
			// The editing-organisation handler is attached here too, not only after a category change (GEPSCLZDFrame),
			// so a record made in the first category shown gets its BZJGID and its CreateBySelf actions are enabled.
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblData, this.afterMasterTableInsertCLJXZD, true, true);
		}

		protected override void OnDetachTriggers()
		{
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblData, this.afterInsertDataCLJXZD, true);
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblData, this.afterMasterTableInsertCLJXZD, true);
			// Detaches this frame's triggers before the base class runs its own detach.
			base.OnDetachTriggers();
		}

		protected override void OnDefineReport(Braletor.GEPS.ClientFramework.Report.GEPSReportDefine reportDefine)
		{
			// The category grid is the report master and the record grid is its detail.
			reportDefine.ReportType = Braletor.GEPS.ClientFramework.Report.GEPSReportType.MasterDetailAutoExtend;
			reportDefine.DefineMasterDetailGrid(ggLB, ggData);
			reportDefine.DefineSubModel(smModule);
			base.OnDefineReport(reportDefine);
		}

		protected override void OnLoadData()
		{
			base.OnLoadData();
			ggLB.Active = true;
			ggData.Active = true;
			// Runs after the grids are activated, so OrgTable is ready before OnIdleProcess
			// dereferences it.
			InitOrgTable();
		}

        private void dsLB_RecordChanged(object sender, Braletor.GSP.WinForm.RecordChangeEventArgs e)
        {
            // When the category selection becomes null, the previously cached BM is kept.
            if (dsLB.CurrentRecord != null)
            {
                _leiBieBianMa = dsLB.CurrentRecord.GetAsString("BM");
            }
            
        }

        /// <summary>
        /// The setter acts only on a changed value. If no category has that BM, the cached code
        /// still changes but the category grid does not move.
        /// </summary>
        public string CurrentLBBM
        {
            get
            {
                return _leiBieBianMa;
            }
            set
            {
                if (!string.Equals(_leiBieBianMa, value))
                {
                    _leiBieBianMa = value;
                    Braletor.GSP.Core.IGSPRecord leiBieRecord = tblLB.Locate("BM", value);
                    if (leiBieRecord != null)
                    {
                        dsLB.CurrentRecord = leiBieRecord;
                    }
                }
            }
        }

		protected override string GetMainTableName()
		{
			return tblData.TableName;
		}

		protected override void OnInit()
        {
			base.OnInit();
			// GetCaptionFix returns an empty string here, so subclasses append their own suffix to
			// these captions.
			acFocus.Text = "定位" + GetCaptionFix();
			if (!ModuleContext.EntProject)
			{
				acSetSJLY.Text = "设为本机构" + GetCaptionFix();
			}
			else
			{
				acSetSJLY.Visible = false;
			}
            // Only group entities see the insert action, and its EnableExpr also requires
            // EntGroup.
            acInsert.Visible = ModuleContext.EntGroup;
            acInsert.Visible = ModuleContext.EntGroup;
		}

		protected override void InitFilterOrgNode()
		{
			base.InitFilterOrgNode();
			// Adds the "下级机构/项目" node with ID -3 after the base nodes.
			NewOrgTreeFilterNode(null, defChildOrg, defChildOrgID);
		}

		protected override bool IsBuildOrgTree()
		{
			return false;
		}

		protected override bool NeedAddSGDWorBZDWCol()
		{
			return false;
		}

		protected override void OnIdleProcess()
		{
			base.OnIdleProcess();
			// CreateByLower is true when the current record's BZJGID is one of the organisations
			// found by InitOrgTable. CreateBySelf is true when BZJGID equals the current OrgID.
			SetModuleStateValue("CreateByLower", dsData.CurrentRecord != null && OrgTable.Locate("OrgID", dsData.CurrentRecord.GetAsInteger("BZJGID")) != null);
			SetModuleStateValue("CreateBySelf", dsData.CurrentRecord != null && dsData.CurrentRecord.GetAsInteger("BZJGID") == ModuleContext.OrgID);
		}

		protected internal virtual void acExpandAll_Executing(object sender, EventArgs e)
		{
			ggLB.ExpandAll(-1);
		}

		protected internal virtual void acCollapseAll_Executing(object sender, EventArgs e)
		{
			ggLB.CollapseAll(0);
		}

		protected virtual void DoExportExcel()
		{
		}

		protected virtual void DoImportExcel()
		{
		}

		/// <summary>
		/// Base does nothing. It is called from acMoveLB_Executing, whose EnableExpr needs
		/// canModify, a current record, and CreateBySelf or CreateByLower.
		/// </summary>
		protected virtual void DoMoveLB()
		{
		}

		private void acMoveLB_Executing(object sender, EventArgs e)
		{
			DoMoveLB();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the category grid on the left, a splitter, and a right panel holding the
		/// toolbar dock, the record grid and an empty panel4. Actions are bound to commands through
		/// alModule.SetAction. In the vpiLB filter, a category shows when FilterOrgID is -1, when
		/// it is -3 and ChildOrgVisible holds, or otherwise when CurOrgVisible or EntGroup holds.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJXZDBaseFrame));
			gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
			gspFieldValueItem2 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
			c1ToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
			commandLinkExpandAll = new C1.Win.C1Command.C1CommandLink();
			commandExpandAll = new C1.Win.C1Command.C1Command();
			commandLinkCollapseAll = new C1.Win.C1Command.C1CommandLink();
			commandCollapseAll = new C1.Win.C1Command.C1Command();
			c1ToolBar2 = new Braletor.GEPS.Controls.GEPSToolBar();
			commandLinkLocateCL = new C1.Win.C1Command.C1CommandLink();
			commandFocus = new C1.Win.C1Command.C1Command();
			panel1 = new System.Windows.Forms.Panel();
			LBToolBarDock = new Braletor.GEPS.Controls.GEPSToolbarDock();
			ggLB = new Braletor.GEPS.Controls.GEPSGrid();
			dsLB = new Braletor.GEPS.Data.GEPSDataSource();
			vpiLB = new Braletor.GSP.WinForm.GSPViewProviderItem();
			tblLB = new Braletor.GSP.WinForm.GSPTable();
			splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			panel2 = new System.Windows.Forms.Panel();
			panel4 = new System.Windows.Forms.Panel();
			splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
			panel3 = new System.Windows.Forms.Panel();
			ggData = new Braletor.GEPS.Controls.GEPSGrid();
			dsData = new Braletor.GEPS.Data.GEPSDataSource();
			vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
			vwData = new Braletor.GSP.WinForm.GSPView();
			tblData = new Braletor.GSP.WinForm.GSPTable();
			dkCLZD = new Braletor.GEPS.Controls.GEPSToolbarDock();
			c1ToolBar4 = new Braletor.GEPS.Controls.GEPSToolBar();
			commandLinkAddCL = new C1.Win.C1Command.C1CommandLink();
			commandAdd = new C1.Win.C1Command.C1Command();
			commandLinkInsertCL = new C1.Win.C1Command.C1CommandLink();
			commandInsert = new C1.Win.C1Command.C1Command();
			commandLinkDeleteCL = new C1.Win.C1Command.C1CommandLink();
			commandDelete = new C1.Win.C1Command.C1Command();
			commandLinkSetSJLY = new C1.Win.C1Command.C1CommandLink();
			commandSetSJLY = new C1.Win.C1Command.C1Command();
			commandAddHSDW = new C1.Win.C1Command.C1Command();
			commandSelectHSDW = new C1.Win.C1Command.C1Command();
			commandDeleteHSDW = new C1.Win.C1Command.C1Command();
			acExpandAll = new Braletor.GSP.WinForm.Actions.GSPGridExpandAction();
			acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
			acFocus = new Braletor.GSP.WinForm.Actions.GSPAction();
			acNew = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
			acInsert = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
			acDelete = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
			acSetSJLY = new Braletor.GSP.WinForm.Actions.GSPAction();
			acMoveLB = new Braletor.GSP.WinForm.Actions.GSPAction();
			acCopy = new Braletor.GEPS.Controls.GEPSGridCopyAction();
			acCut = new Braletor.GEPS.Controls.GEPSGridCutAction();
			acPaste = new Braletor.GEPS.Controls.GEPSGridPasteAction();
			commandCopy = new C1.Win.C1Command.C1Command();
			commandCut = new C1.Win.C1Command.C1Command();
			commandPaste = new C1.Win.C1Command.C1Command();
			commandMoveLB = new C1.Win.C1Command.C1Command();
			acExportExcel = new Braletor.GSP.WinForm.Actions.GSPAction();
			acImportExcel = new Braletor.GSP.WinForm.Actions.GSPAction();
			commandExportExcel = new C1.Win.C1Command.C1Command();
			commandImportExcel = new C1.Win.C1Command.C1Command();
			c1pmCLJXZDBaseData = new Braletor.C1Extension.C1ContextMenuPlus();
			c1tbiNew = new C1.Win.C1Command.C1CommandLink();
			c1tbiDelete = new C1.Win.C1Command.C1CommandLink();
			c1tbiSave = new C1.Win.C1Command.C1CommandLink();
			c1btnFocus = new C1.Win.C1Command.C1CommandLink();
			c1btnCopy = new C1.Win.C1Command.C1CommandLink();
			c1btnCut = new C1.Win.C1Command.C1CommandLink();
			c1btnPaste = new C1.Win.C1Command.C1CommandLink();
			c1btnMoveLB = new C1.Win.C1Command.C1CommandLink();
			c1btnImportExcel = new C1.Win.C1Command.C1CommandLink();
			c1btnExportExcel = new C1.Win.C1Command.C1CommandLink();
			c1pmCLJXZDBaseLB = new Braletor.C1Extension.C1ContextMenuPlus();
			((System.ComponentModel.ISupportInitialize)c1CommandHolder1).BeginInit();
			((System.ComponentModel.ISupportInitialize)dkModule).BeginInit();
			dkModule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)alModule).BeginInit();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)LBToolBarDock).BeginInit();
			LBToolBarDock.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dkCLZD).BeginInit();
			dkCLZD.SuspendLayout();
			SuspendLayout();
			// 
			// tbModule
			// 
			tbModule.Border.BottomEdge = false;
			tbModule.Border.LeftEdge = false;
			tbModule.Border.RightEdge = false;
			tbModule.Border.TopEdge = false;
			tbModule.Border.Width = 0;
			tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				tbnUndo,
				tbnRedo,
				tbnSave,
				tbnCancel,
				tbnRefresh,
				tbnFlow,
				c1tbxsOrgFlow,
				c1tbxiDistribute,
				tbnReport,
				tbnClose,
				c1CommandLinkExportAll});
			tbModule.Size = new System.Drawing.Size(674, 24);
			// 
			// c1CommandHolder1
			// 
			c1CommandHolder1.Commands.Add(c1commandUndo);
			c1CommandHolder1.Commands.Add(c1commandRedo);
			c1CommandHolder1.Commands.Add(c1commandSave);
			c1CommandHolder1.Commands.Add(c1commandCancel);
			c1CommandHolder1.Commands.Add(c1commandRefresh);
			c1CommandHolder1.Commands.Add(c1commandFlowMenu);
			c1CommandHolder1.Commands.Add(c1commandFlowStart);
			c1CommandHolder1.Commands.Add(c1commandFlowNext);
			c1CommandHolder1.Commands.Add(c1commandFlowRollBack);
			c1CommandHolder1.Commands.Add(c1commandFlowMonitor);
			c1CommandHolder1.Commands.Add(c1commandFlowHistory);
			c1CommandHolder1.Commands.Add(c1commandReportFlowMenu);
			c1CommandHolder1.Commands.Add(c1commandDistribute);
			c1CommandHolder1.Commands.Add(c1commandReport);
			c1CommandHolder1.Commands.Add(c1commandDesign);
			c1CommandHolder1.Commands.Add(c1commandReportNext);
			c1CommandHolder1.Commands.Add(c1commandReject);
			c1CommandHolder1.Commands.Add(c1commandSetReportRelatoin);
			c1CommandHolder1.Commands.Add(c1commandReportHistory);
			c1CommandHolder1.Commands.Add(c1commandClose);
			c1CommandHolder1.Commands.Add(c1BatchReportNext);
			c1CommandHolder1.Commands.Add(c1BatchReject);
			c1CommandHolder1.Commands.Add(c1DistributeFlowMenu);
			c1CommandHolder1.Commands.Add(c1Distribute);
			c1CommandHolder1.Commands.Add(c1CancelDistribute);
			c1CommandHolder1.Commands.Add(c1DistributeHistory);
			c1CommandHolder1.Commands.Add(c1CommandExport);
			c1CommandHolder1.Commands.Add(c1ExportExcel);
			c1CommandHolder1.Commands.Add(ccmExportAll);
			c1CommandHolder1.Commands.Add(commandExpandAll);
			c1CommandHolder1.Commands.Add(commandCollapseAll);
			c1CommandHolder1.Commands.Add(commandFocus);
			c1CommandHolder1.Commands.Add(commandAdd);
			c1CommandHolder1.Commands.Add(commandInsert);
			c1CommandHolder1.Commands.Add(commandDelete);
			c1CommandHolder1.Commands.Add(commandSetSJLY);
			c1CommandHolder1.Commands.Add(commandDeleteHSDW);
			c1CommandHolder1.Commands.Add(commandSelectHSDW);
			c1CommandHolder1.Commands.Add(commandAddHSDW);
			c1CommandHolder1.Commands.Add(commandCopy);
			c1CommandHolder1.Commands.Add(commandCut);
			c1CommandHolder1.Commands.Add(commandPaste);
			c1CommandHolder1.Commands.Add(commandMoveLB);
			c1CommandHolder1.Commands.Add(commandExportExcel);
			c1CommandHolder1.Commands.Add(commandImportExcel);
			c1CommandHolder1.Commands.Add(c1pmCLJXZDBaseData);
			c1CommandHolder1.Commands.Add(c1pmCLJXZDBaseLB);
			// 
			// dkModule
			// 
			dkModule.Size = new System.Drawing.Size(766, 48);
			// 
			// tbOrgFilter
			// 
			tbOrgFilter.Border.BottomEdge = false;
			tbOrgFilter.Border.LeftEdge = false;
			tbOrgFilter.Border.RightEdge = false;
			tbOrgFilter.Border.TopEdge = false;
			tbOrgFilter.Border.Width = 0;
			// 
			// alModule
			// 
			alModule.Actions.Add(acExpandAll);
			alModule.Actions.Add(acCollapseAll);
			alModule.Actions.Add(acFocus);
			alModule.Actions.Add(acNew);
			alModule.Actions.Add(acInsert);
			alModule.Actions.Add(acDelete);
			alModule.Actions.Add(acSetSJLY);
			alModule.Actions.Add(acMoveLB);
			alModule.Actions.Add(acCopy);
			alModule.Actions.Add(acCut);
			alModule.Actions.Add(acPaste);
			alModule.Actions.Add(acExportExcel);
			alModule.Actions.Add(acImportExcel);
			// 
			// ccmExportAll
			// 
			ccmExportAll.Text = "导出Excel";
			// 
			// c1commandReport
			// 
			c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				tbnDesign});
			// 
			// c1commandFlowMenu
			// 
			c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				tbnFlowStart,
				tbnFlowProcess,
				tbnFlowRollback,
				tbnFlowMonitor,
				tbnFlowHistory});
			// 
			// c1DistributeFlowMenu
			// 
			c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				c1CommandLinkDistribute,
				c1lCancelDistribute,
				c1CommandLinkDistributeHistory});
			// 
			// c1commandReportFlowMenu
			// 
			c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				c1tbxReportNext,
				c1tbxReject,
				c1CommandLinkBatchReportNext,
				c1CommandLinkBatchReject,
				c1tbxSetReportRelation,
				c1tbxReportHistory});
			// 
			// gspFieldValueItem1
			// 
			gspFieldValueItem1.FieldName = null;
			gspFieldValueItem1.FieldVal = null;
			// 
			// gspFieldValueItem2
			// 
			gspFieldValueItem2.FieldName = null;
			gspFieldValueItem2.FieldVal = null;
			// 
			// c1ToolBar1
			// 
			c1ToolBar1.AccessibleName = "Tool Bar";
			c1ToolBar1.BackgroundImage = (System.Drawing.Image)resources.GetObject("c1ToolBar1.BackgroundImage");
			c1ToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			c1ToolBar1.Border.BottomEdge = false;
			c1ToolBar1.Border.LeftEdge = false;
			c1ToolBar1.Border.RightEdge = false;
			c1ToolBar1.Border.TopEdge = false;
			c1ToolBar1.Border.Width = 0;
			c1ToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
			c1ToolBar1.CommandHolder = c1CommandHolder1;
			c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				commandLinkExpandAll,
				commandLinkCollapseAll});
			c1ToolBar1.Location = new System.Drawing.Point(0, 0);
			c1ToolBar1.Margin = new System.Windows.Forms.Padding(0);
			c1ToolBar1.Movable = false;
			c1ToolBar1.Name = "c1ToolBar1";
			c1ToolBar1.Size = new System.Drawing.Size(166, 24);
			c1ToolBar1.Text = "c1ToolBar1";
			c1ToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			c1ToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// commandLinkExpandAll
			// 
			commandLinkExpandAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkExpandAll.Command = commandExpandAll;
			commandLinkExpandAll.OwnerDraw = true;
			// 
			// commandExpandAll
			// 
			alModule.SetAction(commandExpandAll, acExpandAll);
			commandExpandAll.Image = (System.Drawing.Image)resources.GetObject("commandExpandAll.Image");
			commandExpandAll.Name = "commandExpandAll";
			commandExpandAll.Text = "全部展开";
			// 
			// commandLinkCollapseAll
			// 
			commandLinkCollapseAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkCollapseAll.Command = commandCollapseAll;
			commandLinkCollapseAll.OwnerDraw = true;
			commandLinkCollapseAll.SortOrder = 1;
			// 
			// commandCollapseAll
			// 
			alModule.SetAction(commandCollapseAll, acCollapseAll);
			commandCollapseAll.Image = (System.Drawing.Image)resources.GetObject("commandCollapseAll.Image");
			commandCollapseAll.Name = "commandCollapseAll";
			commandCollapseAll.Text = "全部折叠";
			// 
			// c1ToolBar2
			// 
			c1ToolBar2.AccessibleName = "Tool Bar";
			c1ToolBar2.BackgroundImage = (System.Drawing.Image)resources.GetObject("c1ToolBar2.BackgroundImage");
			c1ToolBar2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			c1ToolBar2.Border.BottomEdge = false;
			c1ToolBar2.Border.LeftEdge = false;
			c1ToolBar2.Border.RightEdge = false;
			c1ToolBar2.Border.TopEdge = false;
			c1ToolBar2.Border.Width = 0;
			c1ToolBar2.ButtonAlign = System.Drawing.StringAlignment.Near;
			c1ToolBar2.CommandHolder = c1CommandHolder1;
			c1ToolBar2.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				commandLinkLocateCL});
			c1ToolBar2.Location = new System.Drawing.Point(0, 0);
			c1ToolBar2.Margin = new System.Windows.Forms.Padding(0);
			c1ToolBar2.Movable = false;
			c1ToolBar2.Name = "c1ToolBar2";
			c1ToolBar2.Size = new System.Drawing.Size(83, 24);
			c1ToolBar2.Text = "c1ToolBar2";
			c1ToolBar2.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			c1ToolBar2.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// commandLinkLocateCL
			// 
			commandLinkLocateCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkLocateCL.Command = commandFocus;
			commandLinkLocateCL.OwnerDraw = true;
			// 
			// commandFocus
			// 
			alModule.SetAction(commandFocus, acFocus);
			commandFocus.Name = "commandFocus";
			commandFocus.Text = "定位材料";
			// 
			// panel1
			// 
			panel1.Controls.Add(LBToolBarDock);
			panel1.Controls.Add(ggLB);
			panel1.Dock = System.Windows.Forms.DockStyle.Left;
			panel1.Location = new System.Drawing.Point(0, 48);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(241, 402);
			panel1.TabIndex = 2;
			// 
			// LBToolBarDock
			// 
			LBToolBarDock.AutoDockBottom = false;
			LBToolBarDock.AutoDockRight = false;
			LBToolBarDock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			LBToolBarDock.BackColor = System.Drawing.Color.Transparent;
			LBToolBarDock.BackgroundImage = (System.Drawing.Image)resources.GetObject("LBToolBarDock.BackgroundImage");
			LBToolBarDock.Controls.Add(c1ToolBar1);
			LBToolBarDock.Id = 3;
			LBToolBarDock.Location = new System.Drawing.Point(0, 0);
			LBToolBarDock.Name = "LBToolBarDock";
			LBToolBarDock.Size = new System.Drawing.Size(241, 32);
			// 
			// ggLB
			// 
			c1CommandHolder1.SetC1ContextMenu(ggLB, c1pmCLJXZDBaseLB);
			ggLB.ConfigPath = null;
			ggLB.DataSource = dsLB;
			ggLB.Dock = System.Windows.Forms.DockStyle.Fill;
			ggLB.EnableExpr = null;
			ggLB.ExtendObject = null;
			ggLB.GridName = null;
			ggLB.imageList = null;
			ggLB.InLoadRowState = false;
			ggLB.Location = new System.Drawing.Point(0, 0);
			ggLB.Name = "ggLB";
			ggLB.Owner = this;
			ggLB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psFile;
			ggLB.PersistentValue = "LB.GSF";
			ggLB.ReadonlyExpr = null;
			ggLB.Size = new System.Drawing.Size(241, 402);
			ggLB.TabIndex = 1;
			ggLB.VisibleExpr = null;
			// 
			// dsLB
			// 
			dsLB.Name = "dsLB";
			dsLB.Owner = this;
			dsLB.ViewProviders.Insert(0, vpiLB);
			dsLB.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(dsLB_RecordChanged);
			// 
			// vpiLB
			// 
			vpiLB.Filter = "(@dsModule.FilterOrgID = -1) or (((@dsModule.FilterOrgID = -3) and ChildOrgVisible) or ((@dsModule.FilterOrgID <> -3) and (CurOrgVisible  or @dsModule.EntGroup)))";
			vpiLB.ForeignKeyFieldName = "";
			vpiLB.MasterPrimaryKeyFieldName = "";
			vpiLB.Name = "vpiLB";
			vpiLB.Owner = dsLB.ViewProviders;
			vpiLB.ParentKeyFieldName = "";
			vpiLB.PrimaryKeyFieldName = "";
			vpiLB.ViewProvider = tblLB;
			// 
			// tblLB
			// 
			tblLB.Database = dbModule;
			tblLB.Name = "tblData";
			tblLB.Owner = this;
			tblLB.TableName = null;
			// 
			// splitterControl1
			// 
			splitterControl1.Location = new System.Drawing.Point(241, 48);
			splitterControl1.Name = "splitterControl1";
			splitterControl1.Size = new System.Drawing.Size(5, 402);
			splitterControl1.TabIndex = 3;
			splitterControl1.TabStop = false;
			// 
			// panel2
			// 
			panel2.Controls.Add(panel4);
			panel2.Controls.Add(splitterControl2);
			panel2.Controls.Add(panel3);
			panel2.Controls.Add(dkCLZD);
			panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			panel2.Location = new System.Drawing.Point(246, 48);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(520, 402);
			panel2.TabIndex = 4;
			// 
			// panel4
			// 
			panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			panel4.Location = new System.Drawing.Point(0, 186);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(520, 216);
			panel4.TabIndex = 3;
			// 
			// splitterControl2
			// 
			splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
			splitterControl2.Location = new System.Drawing.Point(0, 181);
			splitterControl2.Name = "splitterControl2";
			splitterControl2.Size = new System.Drawing.Size(520, 5);
			splitterControl2.TabIndex = 2;
			splitterControl2.TabStop = false;
			// 
			// panel3
			// 
			panel3.Controls.Add(ggData);
			panel3.Dock = System.Windows.Forms.DockStyle.Top;
			panel3.Location = new System.Drawing.Point(0, 48);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(520, 133);
			panel3.TabIndex = 1;
			// 
			// ggData
			// 
			c1CommandHolder1.SetC1ContextMenu(ggData, c1pmCLJXZDBaseData);
			ggData.ConfigPath = null;
			ggData.DataSource = dsData;
			ggData.Dock = System.Windows.Forms.DockStyle.Fill;
			ggData.EnableExpr = null;
			ggData.ExtendObject = null;
			ggData.GridName = null;
			ggData.imageList = null;
			ggData.InLoadRowState = false;
			ggData.Location = new System.Drawing.Point(0, 0);
			ggData.Name = "ggData";
			ggData.Owner = this;
			ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psFile;
			ggData.PersistentValue = "Data.GSF";
			ggData.ReadonlyExpr = null;
			ggData.Size = new System.Drawing.Size(520, 133);
			ggData.TabIndex = 0;
			ggData.Text = "ggData";
			ggData.VisibleExpr = null;
			// 
			// dsData
			// 
			dsData.Name = "dsData";
			dsData.Owner = this;
			dsData.ViewProviders.Insert(0, vpiData);
			// 
			// vpiData
			// 
			vpiData.Filter = "";
			vpiData.ForeignKeyFieldName = "";
			vpiData.MasterPrimaryKeyFieldName = "";
			vpiData.Name = "vpiData";
			vpiData.Owner = dsData.ViewProviders;
			vpiData.ParentKeyFieldName = "";
			vpiData.PrimaryKeyFieldName = "";
			vpiData.ViewProvider = vwData;
			// 
			// vwData
			// 
			vwData.Filter = "";
			vwData.Name = "vwData";
			vwData.Owner = this;
			vwData.Table = tblData;
			// 
			// tblData
			// 
			tblData.Database = dbModule;
			tblData.Name = "tblData";
			tblData.Owner = this;
			tblData.TableName = null;
			// 
			// dkCLZD
			// 
			dkCLZD.AllowFloat = false;
			dkCLZD.AutoDockBottom = false;
			dkCLZD.AutoDockRight = false;
			dkCLZD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			dkCLZD.BackColor = System.Drawing.Color.Transparent;
			dkCLZD.BackgroundImage = (System.Drawing.Image)resources.GetObject("dkCLZD.BackgroundImage");
			dkCLZD.Controls.Add(c1ToolBar2);
			dkCLZD.Controls.Add(c1ToolBar4);
			dkCLZD.Id = 0;
			dkCLZD.Location = new System.Drawing.Point(0, 0);
			dkCLZD.Name = "dkCLZD";
			dkCLZD.Size = new System.Drawing.Size(520, 48);
			// 
			// c1ToolBar4
			// 
			c1ToolBar4.AccessibleName = "Tool Bar";
			c1ToolBar4.BackgroundImage = (System.Drawing.Image)resources.GetObject("c1ToolBar4.BackgroundImage");
			c1ToolBar4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			c1ToolBar4.Border.BottomEdge = false;
			c1ToolBar4.Border.LeftEdge = false;
			c1ToolBar4.Border.RightEdge = false;
			c1ToolBar4.Border.TopEdge = false;
			c1ToolBar4.Border.Width = 0;
			c1ToolBar4.ButtonAlign = System.Drawing.StringAlignment.Near;
			c1ToolBar4.CommandHolder = c1CommandHolder1;
			c1ToolBar4.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				commandLinkAddCL,
				commandLinkInsertCL,
				commandLinkDeleteCL,
				commandLinkSetSJLY});
			c1ToolBar4.Location = new System.Drawing.Point(0, 24);
			c1ToolBar4.Margin = new System.Windows.Forms.Padding(0);
			c1ToolBar4.Movable = false;
			c1ToolBar4.Name = "c1ToolBar4";
			c1ToolBar4.Size = new System.Drawing.Size(357, 24);
			c1ToolBar4.Text = "c1ToolBar4";
			c1ToolBar4.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			c1ToolBar4.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// commandLinkAddCL
			// 
			commandLinkAddCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkAddCL.Command = commandAdd;
			commandLinkAddCL.OwnerDraw = true;
			// 
			// commandAdd
			// 
			alModule.SetAction(commandAdd, acNew);
			commandAdd.Name = "commandAdd";
			commandAdd.Text = "增加材料";
			// 
			// commandLinkInsertCL
			// 
			commandLinkInsertCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkInsertCL.Command = commandInsert;
			commandLinkInsertCL.OwnerDraw = true;
			commandLinkInsertCL.SortOrder = 1;
			// 
			// commandInsert
			// 
			alModule.SetAction(commandInsert, acInsert);
			commandInsert.Name = "commandInsert";
			commandInsert.Text = "插入材料";
			// 
			// commandLinkDeleteCL
			// 
			commandLinkDeleteCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkDeleteCL.Command = commandDelete;
			commandLinkDeleteCL.OwnerDraw = true;
			commandLinkDeleteCL.SortOrder = 2;
			// 
			// commandDelete
			// 
			alModule.SetAction(commandDelete, acDelete);
			commandDelete.Name = "commandDelete";
			commandDelete.Text = "删除材料";
			// 
			// commandLinkSetSJLY
			// 
			commandLinkSetSJLY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			commandLinkSetSJLY.Command = commandSetSJLY;
			commandLinkSetSJLY.OwnerDraw = true;
			commandLinkSetSJLY.SortOrder = 3;
			// 
			// commandSetSJLY
			// 
			alModule.SetAction(commandSetSJLY, acSetSJLY);
			commandSetSJLY.Image = (System.Drawing.Image)resources.GetObject("commandSetSJLY.Image");
			commandSetSJLY.Name = "commandSetSJLY";
			commandSetSJLY.Text = "设置数据来源";
			// 
			// commandAddHSDW
			// 
			commandAddHSDW.Name = "commandAddHSDW";
			commandAddHSDW.Text = "增加换算单位";
			// 
			// commandSelectHSDW
			// 
			commandSelectHSDW.Name = "commandSelectHSDW";
			commandSelectHSDW.Text = "选择换算单位";
			// 
			// commandDeleteHSDW
			// 
			commandDeleteHSDW.Name = "commandDeleteHSDW";
			commandDeleteHSDW.Text = "删除换算单位";
			// 
			// acExpandAll
			// 
			acExpandAll.EnableExpr = null;
			acExpandAll.Grid = ggLB;
			acExpandAll.Image = (System.Drawing.Image)resources.GetObject("acExpandAll.Image");
			acExpandAll.ImageIndex = 31;
			acExpandAll.Name = "acExpandAll";
			acExpandAll.Owner = this;
			acExpandAll.Text = "全部展开";
			acExpandAll.VisibleExpr = null;
			acExpandAll.Executing += new System.EventHandler(acExpandAll_Executing);
			// 
			// acCollapseAll
			// 
			acCollapseAll.EnableExpr = null;
			acCollapseAll.Grid = ggLB;
			acCollapseAll.Image = (System.Drawing.Image)resources.GetObject("acCollapseAll.Image");
			acCollapseAll.ImageIndex = 30;
			acCollapseAll.Name = "acCollapseAll";
			acCollapseAll.Owner = this;
			acCollapseAll.Text = "全部折叠";
			acCollapseAll.VisibleExpr = null;
			acCollapseAll.Executing += new System.EventHandler(acCollapseAll_Executing);
			// 
			// acFocus
			// 
			acFocus.EnableExpr = null;
			acFocus.ImageIndex = 36;
			acFocus.Name = "acFocus";
			acFocus.Owner = this;
			acFocus.Text = "定位材料";
			acFocus.VisibleExpr = null;
			acFocus.Executing += new System.EventHandler(acFocus_Executing);
			// 
			// acNew
			// 
			acNew.Before = false;
			acNew.DataSource = dsData;
			acNew.EnableExpr = "(not IsNull(@dsLB)) and(@dsModule.CanAdd) and (@dsModule.FilterOrgID <> -3)";
			acNew.ImageIndex = 6;
			acNew.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikAppend;
			acNew.Name = "acNew";
			acNew.OrderFieldName = null;
			acNew.Owner = this;
			acNew.Text = "增加材料";
			acNew.ViewProvider = vwData;
			acNew.VisibleExpr = null;
			// 
			// acInsert
			// 
			acInsert.DataSource = dsData;
			acInsert.EnableExpr = "(not IsNull(@dsLB)) and (@dsModule.canAdd) and (@dsModule.EntGroup)";
			acInsert.ImageIndex = 57;
			acInsert.Name = "acInsert";
			acInsert.OrderFieldName = null;
			acInsert.Owner = this;
			acInsert.Text = "插入材料";
			acInsert.ViewProvider = vwData;
			acInsert.VisibleExpr = null;
			acInsert.AfterInsert += acInsert_AfterInsert;
			// 
			// acDelete
			// 
			acDelete.CheckExpr = null;
			acDelete.ConfirmMsg = "确实要删除选中的记录吗?";
			acDelete.ConfirmNoneMsg = null;
			acDelete.ConfirmPartMsg = null;
			acDelete.EnableExpr = "@dsModule.canDelete and @dsModule.CreateBySelf";
			acDelete.Grid = ggData;
			acDelete.ImageIndex = 7;
			acDelete.Name = "acDelete";
			acDelete.Owner = this;
			acDelete.Text = "删除材料";
			acDelete.VisibleExpr = null;
			// 
			// acSetSJLY
			// 
			acSetSJLY.EnableExpr = "(not IsNull(@dsData)) and (@dsModule.canModify)";
			acSetSJLY.Image = (System.Drawing.Image)resources.GetObject("acSetSJLY.Image");
			acSetSJLY.ImageIndex = 32;
			acSetSJLY.Name = "acSetSJLY";
			acSetSJLY.Owner = this;
			acSetSJLY.Text = "设置数据来源";
			acSetSJLY.VisibleExpr = null;
			acSetSJLY.Executing += new System.EventHandler(acSetSJLY_Executing);
			acSetSJLY.Updating += new System.EventHandler(acSetSJLY_Updating);
			// 
			// acMoveLB
			// 
			acMoveLB.EnableExpr = "@dsModule.canModify and (not IsNull(@dsData)) and ((@dsModule.CreateBySelf) or (@dsModule.CreateByLower))";
			acMoveLB.Name = "acMoveLB";
			acMoveLB.Owner = this;
			acMoveLB.Text = "移动";
			acMoveLB.VisibleExpr = null;
			acMoveLB.Executing += new System.EventHandler(acMoveLB_Executing);
			// 
			// acCopy
			// 
			acCopy.ConfigPath = null;
			acCopy.EnableExpr = "(not IsNull(@dsLB)) and (@dsModule.canAdd)";
			acCopy.Grid = ggData;
			acCopy.Image = (System.Drawing.Image)resources.GetObject("acCopy.Image");
			acCopy.ImageIndex = 65;
			acCopy.Name = "acCopy";
			acCopy.Owner = this;
			acCopy.PersistentValue = "Data.GCB";
			acCopy.Text = "复制(&C)";
			acCopy.VisibleExpr = null;
			acCopy.Updating += new System.EventHandler(acCopy_Updating);
			// 
			// acCut
			// 
			acCut.ConfigPath = null;
			acCut.ConfirmMsg = null;
			acCut.EnableExpr = "(not IsNull(@dsData)) and (@dsModule.canDelete)  and @dsModule.CreateBySelf";
			acCut.Grid = ggData;
			acCut.Image = (System.Drawing.Image)resources.GetObject("acCut.Image");
			acCut.ImageIndex = 84;
			acCut.Name = "acCut";
			acCut.Owner = this;
			acCut.PersistentValue = "Data.GCB";
			acCut.Text = "剪切(&X)";
			acCut.VisibleExpr = null;
			acCut.Updating += new System.EventHandler(acCut_Updating);
			// 
			// acPaste
			// 
			acPaste.Before = false;
			acPaste.EnableExpr = "(not IsNull(@dsLB)) and (@dsModule.canAdd)";
			acPaste.Grid = ggData;
			acPaste.Image = (System.Drawing.Image)resources.GetObject("acPaste.Image");
			acPaste.ImageIndex = 86;
			acPaste.Name = "acPaste";
			acPaste.OrderFieldName = null;
			acPaste.Owner = this;
			acPaste.Text = "粘贴(&V)";
			acPaste.VisibleExpr = null;
			acPaste.Updating += new System.EventHandler(acPaste_Updating);
			// 
			// commandCopy
			// 
			alModule.SetAction(commandCopy, acCopy);
			commandCopy.Image = (System.Drawing.Image)resources.GetObject("commandCopy.Image");
			commandCopy.Name = "commandCopy";
			commandCopy.Text = "复制(&C)";
			// 
			// commandCut
			// 
			alModule.SetAction(commandCut, acCut);
			commandCut.Image = (System.Drawing.Image)resources.GetObject("commandCut.Image");
			commandCut.Name = "commandCut";
			commandCut.Text = "剪切(&X)";
			// 
			// commandPaste
			// 
			alModule.SetAction(commandPaste, acPaste);
			commandPaste.Image = (System.Drawing.Image)resources.GetObject("commandPaste.Image");
			commandPaste.Name = "commandPaste";
			commandPaste.Text = "粘贴(&V)";
			// 
			// commandMoveLB
			// 
			alModule.SetAction(commandMoveLB, acMoveLB);
			commandMoveLB.Name = "commandMoveLB";
			commandMoveLB.Text = "移动";
			// 
			// acExportExcel
			// 
			acExportExcel.EnableExpr = "not IsNull(@dsLB)";
			acExportExcel.Image = (System.Drawing.Image)resources.GetObject("acExportExcel.Image");
			acExportExcel.ImageIndex = 87;
			acExportExcel.Name = "acExportExcel";
			acExportExcel.Owner = this;
			acExportExcel.Text = "导出Excel";
			acExportExcel.VisibleExpr = null;
			// 
			// acImportExcel
			// 
			acImportExcel.EnableExpr = "@dsModule.canModify";
			acImportExcel.Image = (System.Drawing.Image)resources.GetObject("acImportExcel.Image");
			acImportExcel.ImageIndex = 87;
			acImportExcel.Name = "acImportExcel";
			acImportExcel.Owner = this;
			acImportExcel.Text = "导入Excel";
			acImportExcel.VisibleExpr = null;
			// 
			// commandExportExcel
			// 
			alModule.SetAction(commandExportExcel, acExportExcel);
			commandExportExcel.Image = (System.Drawing.Image)resources.GetObject("commandExportExcel.Image");
			commandExportExcel.Name = "commandExportExcel";
			commandExportExcel.Text = "导出Excel";
			// 
			// commandImportExcel
			// 
			alModule.SetAction(commandImportExcel, acImportExcel);
			commandImportExcel.Image = (System.Drawing.Image)resources.GetObject("commandImportExcel.Image");
			commandImportExcel.Name = "commandImportExcel";
			commandImportExcel.Text = "导入Excel";
			// 
			// c1pmCLJXZDBaseData
			// 
			c1pmCLJXZDBaseData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				c1tbiNew,
				c1tbiDelete,
				c1tbiSave,
				c1btnFocus,
				c1btnCopy,
				c1btnCut,
				c1btnPaste,
				c1btnMoveLB,
				c1btnImportExcel,
				c1btnExportExcel});
			c1pmCLJXZDBaseData.Name = "c1pmCLJXZDBaseData";
			c1pmCLJXZDBaseData.Tag = null;
			c1pmCLJXZDBaseData.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// c1tbiNew
			// 
			c1tbiNew.Command = commandAdd;
			// 
			// c1tbiDelete
			// 
			c1tbiDelete.Command = commandInsert;
			c1tbiDelete.SortOrder = 1;
			// 
			// c1tbiSave
			// 
			c1tbiSave.Command = commandDelete;
			c1tbiSave.SortOrder = 2;
			// 
			// c1btnFocus
			// 
			c1btnFocus.Command = commandFocus;
			c1btnFocus.Delimiter = true;
			c1btnFocus.SortOrder = 3;
			// 
			// c1btnCopy
			// 
			c1btnCopy.Command = commandCopy;
			c1btnCopy.Delimiter = true;
			c1btnCopy.SortOrder = 4;
			// 
			// c1btnCut
			// 
			c1btnCut.Command = commandCut;
			c1btnCut.SortOrder = 5;
			// 
			// c1btnPaste
			// 
			c1btnPaste.Command = commandPaste;
			c1btnPaste.SortOrder = 6;
			// 
			// c1btnMoveLB
			// 
			c1btnMoveLB.Command = commandMoveLB;
			c1btnMoveLB.SortOrder = 7;
			// 
			// c1btnImportExcel
			// 
			c1btnImportExcel.Command = commandImportExcel;
			c1btnImportExcel.Delimiter = true;
			c1btnImportExcel.SortOrder = 8;
			// 
			// c1btnExportExcel
			// 
			c1btnExportExcel.Command = commandExportExcel;
			c1btnExportExcel.SortOrder = 9;
			// 
			// c1pmCLJXZDBaseLB
			// 
			c1pmCLJXZDBaseLB.Name = "c1pmCLJXZDBaseLB";
			c1pmCLJXZDBaseLB.Tag = null;
			c1pmCLJXZDBaseLB.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// GEPSCLJXZDBaseFrame
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(panel2);
			Controls.Add(splitterControl1);
			Controls.Add(panel1);
			Name = "GEPSCLJXZDBaseFrame";
			Controls.SetChildIndex(dkModule, 0);
			Controls.SetChildIndex(panel1, 0);
			Controls.SetChildIndex(splitterControl1, 0);
			Controls.SetChildIndex(panel2, 0);
			((System.ComponentModel.ISupportInitialize)c1CommandHolder1).EndInit();
			((System.ComponentModel.ISupportInitialize)dkModule).EndInit();
			dkModule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)alModule).EndInit();
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)LBToolBarDock).EndInit();
			LBToolBarDock.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dkCLZD).EndInit();
			dkCLZD.ResumeLayout(false);
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		protected internal Braletor.GEPS.Controls.GEPSToolbarDock dkCLZD;
		protected internal Braletor.GEPS.Controls.GEPSToolBar c1ToolBar1;
		protected internal Braletor.GEPS.Controls.GEPSToolBar c1ToolBar2;
		protected internal System.Windows.Forms.Panel panel1;
		protected internal DevExpress.XtraEditors.SplitterControl splitterControl1;
		protected internal System.Windows.Forms.Panel panel2;
		protected internal System.Windows.Forms.Panel panel4;
		protected internal DevExpress.XtraEditors.SplitterControl splitterControl2;
		protected internal System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Category grid bound to dsLB. Its RecordChanged event keeps _leiBieBianMa current.
		/// </summary>
		protected internal Braletor.GEPS.Controls.GEPSGrid ggLB;
		/// <summary>
		/// Record grid bound to dsData. The copy, cut, paste and delete actions operate on it.
		/// </summary>
		protected internal Braletor.GEPS.Controls.GEPSGrid ggData;
		protected internal Braletor.GEPS.Data.GEPSDataSource dsLB;
		protected internal C1.Win.C1Command.C1Command commandExpandAll;
		protected internal C1.Win.C1Command.C1Command commandCollapseAll;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkExpandAll;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkCollapseAll;
		protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiData;
		protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiLB;
		protected internal Braletor.GEPS.Data.GEPSDataSource dsData;
		protected internal Braletor.GSP.WinForm.GSPTable tblLB;
		protected internal Braletor.GSP.WinForm.GSPView vwData;
		/// <summary>
		/// Main table returned by GetMainTableName. The insert triggers and acSetSJLY's model sync
		/// work on it.
		/// </summary>
		protected internal Braletor.GSP.WinForm.GSPTable tblData;
		protected internal C1.Win.C1Command.C1Command commandFocus;
		protected internal C1.Win.C1Command.C1Command commandAdd;
		protected internal C1.Win.C1Command.C1Command commandInsert;
		protected internal C1.Win.C1Command.C1Command commandDelete;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkLocateCL;
		protected internal Braletor.GEPS.Controls.GEPSToolBar c1ToolBar4;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkAddCL;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkInsertCL;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkDeleteCL;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridExpandAction acExpandAll;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridCollapseAction acCollapseAll;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acFocus;
		protected internal C1.Win.C1Command.C1CommandLink commandLinkSetSJLY;
		protected internal C1.Win.C1Command.C1Command commandSetSJLY;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acSetSJLY;
		protected internal C1.Win.C1Command.C1Command commandDeleteHSDW;
		protected internal C1.Win.C1Command.C1Command commandAddHSDW;
		protected internal C1.Win.C1Command.C1Command commandSelectHSDW;
		protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acNew;
		protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acInsert;
		protected internal Braletor.GEPS.Controls.GEPSGridDeleteAction acDelete;
		protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem1;
		protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem2;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acMoveLB;
		protected internal Braletor.GEPS.Controls.GEPSGridCopyAction acCopy;
		protected internal Braletor.GEPS.Controls.GEPSGridCutAction acCut;
		protected internal Braletor.GEPS.Controls.GEPSGridPasteAction acPaste;
		protected internal C1.Win.C1Command.C1Command commandCopy;
		protected internal C1.Win.C1Command.C1Command commandCut;
		protected internal C1.Win.C1Command.C1Command commandPaste;
		protected internal C1.Win.C1Command.C1Command commandMoveLB;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acExportExcel;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acImportExcel;
		protected internal C1.Win.C1Command.C1Command commandExportExcel;
		protected internal C1.Win.C1Command.C1Command commandImportExcel;
		protected internal Braletor.C1Extension.C1ContextMenuPlus c1pmCLJXZDBaseData;
		protected internal C1.Win.C1Command.C1CommandLink c1tbiNew;
		protected internal C1.Win.C1Command.C1CommandLink c1tbiDelete;
		protected internal C1.Win.C1Command.C1CommandLink c1tbiSave;
		protected internal Braletor.C1Extension.C1ContextMenuPlus c1pmCLJXZDBaseLB;
		private C1.Win.C1Command.C1CommandLink c1btnFocus;
		private C1.Win.C1Command.C1CommandLink c1btnCopy;
		private C1.Win.C1Command.C1CommandLink c1btnCut;
		private C1.Win.C1Command.C1CommandLink c1btnPaste;
		private C1.Win.C1Command.C1CommandLink c1btnMoveLB;
		private C1.Win.C1Command.C1CommandLink c1btnImportExcel;
		private C1.Win.C1Command.C1CommandLink c1btnExportExcel;
		public Braletor.GEPS.Controls.GEPSToolbarDock LBToolBarDock;
    }
}
