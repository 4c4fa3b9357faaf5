/*
 * Keeps, per organization, a grid of dictionary materials marked as controlled, shown from the
 * CL_CLZD table. For each picked material not yet listed for the current OrgID, it adds one
 * OrgOption_SKCLMX row and one DesSZJG row; the SKCLMX row carries a control type taken from the
 * module code. Deleting removes both rows and drops the material from the grid once no DesSZJG row
 * for it remains. A display level XSJB, set with a spinner from 1 to 5, is kept in module state
 * and sent with the module code as filter parameters at initialization and on each query.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.GKCS
{
    /// <summary>
    /// 设置受控材料单功能界面
    /// </summary>
    [GEPSTypeRegister((GEPSType)(1024 * 8), Key = "TGEPSGKCS_SKCLFrame", DisplayName = "设置受控材料")]
    public class GEPSGKCS_SKCLFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Control type written into each new OrgOption_SKCLMX row. OnInitialize sets it to 1 or 2
        /// from the module code and leaves it at -1 for any other code.
        /// </summary>
        private int _GKLX = -1;

        private IContainer components;
        private GSPAction acSelectZDCL;
        private GSPAction acDelete;
        private C1.Win.C1Command.C1CommandLink tbnSelectZDCL;
        private C1.Win.C1Command.C1Command c1CommandacSelectZDCL;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1CommandacDelete;
        private Panel panel1;
        private GEPSGrid ggData;
        private GEPSDataSource dsData;
        private GSPViewProviderItem vpiDesSKCL;
        private GSPTable tblDesSKCL;
        private GSPTable tblDesSZJG;
        private GSPTable tblSKCLMX;
        private C1.Win.C1Command.C1Command c1CommandlabCLLB;
        private C1.Win.C1Command.C1CommandLink c1CommandLinklabCLLB;
        private GSPAction acQuery;
        private C1.Win.C1Command.C1CommandControl c1CommandControlgseCLLBCC;
        private GSPDBSpinEdit gseCLLB;
        private C1.Win.C1Command.C1Command c1CommandacQuery;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkacQuery;

        /// <summary>
        /// Display level, defaulting to 2 like the spinner's initial value. It reaches the filter
        /// only when OnInitialize or acQuery_Executing adds it as a parameter, so changing it alone
        /// does not requery.
        /// </summary>
        private int _XSJB = 2;
        public int XSJB
        {
            get { return _XSJB; }
            set
            {
                _XSJB = value;
                // Mirrors the value into module state under the key registered in
                // BuildModuleState.
                SetModuleStateValue("XSJB", _XSJB);
            }
        }

        public GEPSGKCS_SKCLFrame()
        {
            InitializeComponent();
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Registers XSJB as a string field holding the current value, e.g. "2". The setter and
            // the spinner handler later write to this same key.
            AddModuleStateField("XSJB", XSJB.ToString(), TGSPDataType.dtString);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The side tables are activated here, after the base load. The add, delete and
            // enable-check paths all Locate rows in them.
            ggData.Active = true;
            tblDesSZJG.Active();
            tblSKCLMX.Active();
        }

        protected override String GetMainTableName()
        {
            // The main table is CL_CLZD, the table behind the grid, not either side table edited
            // by add and delete.
            return tblDesSKCL.TableName;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The org filter bar hosts the level label, spinner and query button added in
            // InitializeComponent.
            this.tbOrgFilter.Visible = true;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (this.Module.ModuleCode == "MODULE.GKCSSKCL_BWJH")
            {
                _GKLX = 1;
            }
            if (this.Module.ModuleCode == "MODULE.GKCSSKCL_ZJH")
            {
                _GKLX = 2;
            }
            // The same two parameters are re-added before every query, so the filter picks up the
            // spinner's latest level.
            GEPSDBUtils.AddStringFilterParameter(smModule, "ModuleCode", this.Module.ModuleCode, false, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "XSJB", _XSJB, true);
        }

        /// <summary>
        /// 指定页码栏填充到指定区域
        /// </summary>
        protected override Control GetPageNavParent()
        {
            // panel1 holds only the grid, so the page bar is placed in the grid's area.
            return panel1;
        }

        /// <summary>
        /// 选择字典材料设置
        /// </summary>
        /// <param name="ARecords">选中字典材料表记录</param>
        /// <param name="AParam"></param>
        public virtual void DoHandleCLZDSelectedRecords(IGSPRecordList ARecords, object AParam)
        {
            // Merges the picked records into CL_CLZD using the listed fields. A material picked
            // again is still synced here, but it gets no new side rows if its SKCLMX row already
            // exists.
            GEPSClientUtils.SyncModuleModel(smModule, tblDesSKCL.TableIntf, ARecords, "!CLID;BM;MC;GGXH;CZ;JLDW;CLLBMC=CLLBCC", true);
            // An OrgOptionID is used only when exactly one OrgOption row matches the current
            // OrgID. With none or several matches it stays -1, and the field is left unset on new
            // rows.
            int orgOptionId = -1;
            IGSPTable tb = (IGSPTable)BizModel.TableByName("OrgOption", "");
            IGSPRecordList orgOptions = tb.CreateRecordList(string.Format("OrgID={0}", base.ModuleContext.OrgID), null);
            if (orgOptions.Count == 1)
            {
                orgOptionId = orgOptions[0].GetAsInteger("OrgOptionID");
            }

            for (int i = 0; i < ARecords.Count; i++)
            {
                IGSPRecord rc;
                Int32 CLID = (Int32)ARecords[i].GetAsInteger("CLID");
                // A material that already has an OrgOption_SKCLMX row for this organization is
                // skipped, so picking it twice adds no duplicate rows.
                IGSPRecord row = tblSKCLMX.Locate("CLID;OrgID", new Object[] { CLID, base.ModuleContext.OrgID });
                if (row == null)
                {
                    rc = tblSKCLMX.NewRecord();
                    if (orgOptionId > 0)
                    {
                        rc.SetAsInteger("OrgOptionID", orgOptionId);
                    }
                    rc.SetAsInteger("CLID", CLID);
                    rc.SetAsInteger("OrgID", base.ModuleContext.OrgID);
                    rc.SetAsInteger("GKLX", _GKLX);
                    tblSKCLMX.Append(rc);

                    IGSPRecord desSKCLRow = tblDesSKCL.Locate("CLID", CLID);
                    if (desSKCLRow == null)
                    {
                        // Each new SKCLMX row is paired with a DesSZJG row for the same CLID and
                        // OrgID, and delete looks up both.
                        rc = tblDesSZJG.NewRecord();
                        rc.SetAsInteger("CLID", CLID);
                        rc.SetAsInteger("OrgID", base.ModuleContext.OrgID);
                        tblDesSZJG.Append(rc);
                    }
                    else
                    {
                        rc = tblDesSZJG.NewRecord();
                        rc.SetAsInteger("CLID", CLID);
                        rc.SetAsInteger("OrgID", base.ModuleContext.OrgID);
                        tblDesSZJG.Append(rc);
                    }

                }
            }
            LogCommand();
        }

        private void acDelete_Executing(object sender, EventArgs e)
        {
            IGSPRecordList selectedRecords = ggData.GetSelectedRecords();
            if (selectedRecords.Count > 0)
            {
                for (int i = 0; i < selectedRecords.Count; i++)
                {
                    int iCLId = selectedRecords[i].GetAsInteger("CLID");
                    // acDelete_Updating enables this action only when every selected material has
                    // a DesSZJG row for this organization, so this Locate finds a row.
                    IGSPRecord row = tblDesSZJG.Locate("CLID;OrgID", new Object[] { iCLId, base.ModuleContext.OrgID });
                    row.Delete();
                    row = tblSKCLMX.Locate("CLID;OrgID", new Object[] { iCLId, base.ModuleContext.OrgID });
                    row.Delete();
                    // The material leaves the list once no loaded DesSZJG row (the organization's own)
                    // names it; the list's rows are never saved, so the dictionary keeps it.
                    IGSPRecordList rl = tblDesSZJG.CreateRecordList(string.Format("(CLID={0})", iCLId), null);
                    // For example, if DesSZJG still holds a row for CLID 17 after this delete, rl
                    // has 1 record and the CL_CLZD row for 17 stays in the grid.
                    if (rl.Count <= 0)
                    {
                        row = tblDesSKCL.Locate("CLID", iCLId);
                        row.Delete();
                    }
                }

                // LogCommand runs once for the whole batch, and only when something was selected.
                LogCommand();
            }
        }

        private void acDelete_Updating(object sender, EventArgs e)
        {
            // Delete is enabled only if the frame can be modified, the action's own EnableState
            // allows it, and DeleteSKCLEnabled passes.
            acDelete.Enabled = (this.CanModify() && this.acDelete.EnableState && this.DeleteSKCLEnabled());
        }

        private bool DeleteSKCLEnabled()
        {
            // Returns false when the grid has no current record, or when any selected material
            // lacks a DesSZJG row for the current OrgID. After a miss the loop keeps scanning, but
            // the result stays false. With a current record and an empty selection it returns
            // true.
            bool ret = true;
            if (dsData.CurrentRecord == null)
            {
                ret = false;
            }
            else
            {
                IGSPRecordList arrSelectedRecords = ggData.GetSelectedRecords();
                for (int i = 0; (i < arrSelectedRecords.Count); i++)
                {
                    IGSPRecord row = tblDesSZJG.Locate("CLID;OrgID", new Object[] { arrSelectedRecords[i].GetAsInteger("CLID"), base.ModuleContext.OrgID });
                    if (row == null)
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 查询方法重写
        /// </summary>
        private void acQuery_Executing(object sender, EventArgs e)
        {
            GEPSDBUtils.AddStringFilterParameter(smModule, "ModuleCode", this.Module.ModuleCode, false, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "XSJB", _XSJB, true);
            Rebuild();
        }


        private void acQuery_Updating(object sender, EventArgs e)
        {
            acQuery.Enabled = acQuery.EnableState && !acSave.Enabled;
        }

        private void gseCLLB_ValueChanged(object sender, EventArgs e)
        {
            // The spinner's decimal value, bounded 1 to 5, is cast to int and stored in the field
            // and module state, with the same effect as the XSJB setter. The filter parameter is
            // not touched until the next query.
            _XSJB = (int)gseCLLB.Value;
            SetModuleStateValue("XSJB", _XSJB);
        }

        public override void SetFilter(int col, string filter, GEPSGrid gepsGrid)
        {
            base.SetFilter(col, filter, gepsGrid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the layout. The select and delete buttons go on the module toolbar ahead of the
        /// standard ones. The level label, spinner and query button go on the org filter bar. The
        /// grid fills panel1 and shows tblDesSKCL through dsData, and all three tables share
        /// dbModule.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGKCS_SKCLFrame));
            this.acSelectZDCL = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tbnSelectZDCL = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandacSelectZDCL = new C1.Win.C1Command.C1Command();
            this.c1CommandacDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiDesSKCL = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblDesSKCL = new Braletor.GSP.WinForm.GSPTable();
            this.tblDesSZJG = new Braletor.GSP.WinForm.GSPTable();
            this.tblSKCLMX = new Braletor.GSP.WinForm.GSPTable();
            this.c1CommandLinklabCLLB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandlabCLLB = new C1.Win.C1Command.C1Command();
            this.gseCLLB = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.c1CommandControlgseCLLBCC = new C1.Win.C1Command.C1CommandControl();
            this.acQuery = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkacQuery = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandacQuery = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            this.tbOrgFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gseCLLB)).BeginInit();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnSelectZDCL,
            this.c1CommandLink1,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose,
            this.c1CommandLinkExportAll});
            this.tbModule.Size = new System.Drawing.Size(703, 24);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacSelectZDCL);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandlabCLLB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandControlgseCLLBCC);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacQuery);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 2;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 3;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 4;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 5;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 6;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 7;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 8;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 10;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 11;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 9;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(764, 69);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinklabCLLB,
            this.c1CommandLink2,
            this.c1CommandLinkacQuery});
            this.tbOrgFilter.Controls.Add(this.gseCLLB);
            this.tbOrgFilter.Size = new System.Drawing.Size(194, 24);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSelectZDCL);
            this.alModule.Actions.Add(this.acDelete);
            this.alModule.Actions.Add(this.acQuery);
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 12;
            // 
            // acRefresh
            // 
            this.acRefresh.Visible = false;
            // 
            // acReport
            // 
            this.acReport.Visible = false;
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // acSelectZDCL
            // 
            this.acSelectZDCL.EnableExpr = null;
            this.acSelectZDCL.Image = ((System.Drawing.Image)(resources.GetObject("acSelectZDCL.Image")));
            this.acSelectZDCL.ImageIndex = 20;
            this.acSelectZDCL.Name = "acSelectZDCL";
            this.acSelectZDCL.Owner = this;
            this.acSelectZDCL.Text = "选择字典材料";
            this.acSelectZDCL.VisibleExpr = null;
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = null;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            this.acDelete.Updating += new System.EventHandler(this.acDelete_Updating);
            // 
            // tbnSelectZDCL
            // 
            this.tbnSelectZDCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnSelectZDCL.Command = this.c1CommandacSelectZDCL;
            // 
            // c1CommandacSelectZDCL
            // 
            this.alModule.SetAction(this.c1CommandacSelectZDCL, this.acSelectZDCL);
            this.c1CommandacSelectZDCL.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacSelectZDCL.Image")));
            this.c1CommandacSelectZDCL.Name = "c1CommandacSelectZDCL";
            this.c1CommandacSelectZDCL.Text = "选择字典材料";
            // 
            // c1CommandacDelete
            // 
            this.alModule.SetAction(this.c1CommandacDelete, this.acDelete);
            this.c1CommandacDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacDelete.Image")));
            this.c1CommandacDelete.Name = "c1CommandacDelete";
            this.c1CommandacDelete.Text = "删除";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.c1CommandacDelete;
            this.c1CommandLink1.SortOrder = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ggData);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(764, 381);
            this.panel1.TabIndex = 1;
            // 
            // ggData
            // 
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psFile;
            this.ggData.PersistentValue = "Detail.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(764, 381);
            this.ggData.TabIndex = 0;
            this.ggData.Text = "gepsGrid1";
            this.ggData.VisibleExpr = null;
            // 
            // dsData
            // 
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Insert(0, this.vpiDesSKCL);
            // 
            // vpiDesSKCL
            // 
            this.vpiDesSKCL.Filter = "";
            this.vpiDesSKCL.ForeignKeyFieldName = "";
            this.vpiDesSKCL.MasterPrimaryKeyFieldName = "";
            this.vpiDesSKCL.Name = "vpiDesSKCL";
            this.vpiDesSKCL.Owner = this.dsData.ViewProviders;
            this.vpiDesSKCL.ParentKeyFieldName = "";
            this.vpiDesSKCL.PrimaryKeyFieldName = "";
            this.vpiDesSKCL.ViewProvider = this.tblDesSKCL;
            // 
            // tblDesSKCL
            // 
            this.tblDesSKCL.Database = this.dbModule;
            this.tblDesSKCL.Name = "tblDesSKCL";
            this.tblDesSKCL.Owner = this;
            this.tblDesSKCL.TableName = "CL_CLZD";
            // 
            // tblDesSZJG
            // 
            this.tblDesSZJG.Database = this.dbModule;
            this.tblDesSZJG.Name = "tblDesSZJG";
            this.tblDesSZJG.Owner = this;
            this.tblDesSZJG.TableName = "DesSZJG";
            // 
            // tblSKCLMX
            // 
            this.tblSKCLMX.Database = this.dbModule;
            this.tblSKCLMX.Name = "tblSKCLMX";
            this.tblSKCLMX.Owner = this;
            this.tblSKCLMX.TableName = "OrgOption_SKCLMX";
            // 
            // c1CommandLinklabCLLB
            // 
            this.c1CommandLinklabCLLB.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinklabCLLB.Command = this.c1CommandlabCLLB;
            this.c1CommandLinklabCLLB.Text = "材料类别显示层次";
            // 
            // c1CommandlabCLLB
            // 
            this.c1CommandlabCLLB.Name = "c1CommandlabCLLB";
            this.c1CommandlabCLLB.Text = "New Command";
            // 
            // gseCLLB
            // 
            this.gseCLLB.DataSource = null;
            this.gseCLLB.DisplayExpr = null;
            this.gseCLLB.EnableExpr = null;
            this.gseCLLB.FieldName = null;
            this.gseCLLB.Location = new System.Drawing.Point(110, 1);
            this.gseCLLB.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.gseCLLB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.gseCLLB.Name = "gseCLLB";
            this.gseCLLB.ReadOnlyExpr = null;
            this.gseCLLB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gseCLLB.Size = new System.Drawing.Size(48, 21);
            this.gseCLLB.TabIndex = 2;
            this.gseCLLB.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.gseCLLB.VisibleExpr = null;
            this.gseCLLB.ValueChanged += new System.EventHandler(this.gseCLLB_ValueChanged);
            // 
            // c1CommandControlgseCLLBCC
            // 
            this.c1CommandControlgseCLLBCC.Control = this.gseCLLB;
            this.c1CommandControlgseCLLBCC.Name = "c1CommandControlgseCLLBCC";
            // 
            // acQuery
            // 
            this.acQuery.EnableExpr = null;
            this.acQuery.Name = "acQuery";
            this.acQuery.Owner = this;
            this.acQuery.Text = "查询";
            this.acQuery.VisibleExpr = null;
            this.acQuery.Executing += new System.EventHandler(this.acQuery_Executing);
            this.acQuery.Updating += new System.EventHandler(this.acQuery_Updating);
            // 
            // c1CommandLinkacQuery
            // 
            this.c1CommandLinkacQuery.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkacQuery.Command = this.c1CommandacQuery;
            this.c1CommandLinkacQuery.SortOrder = 2;
            // 
            // c1CommandacQuery
            // 
            this.alModule.SetAction(this.c1CommandacQuery, this.acQuery);
            this.c1CommandacQuery.Name = "c1CommandacQuery";
            this.c1CommandacQuery.Text = "查询";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1CommandControlgseCLLBCC;
            this.c1CommandLink2.SortOrder = 1;
            // 
            // GEPSGKCS_SKCLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GEPSGKCS_SKCLFrame";
            this.Size = new System.Drawing.Size(764, 450);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            this.tbOrgFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gseCLLB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
