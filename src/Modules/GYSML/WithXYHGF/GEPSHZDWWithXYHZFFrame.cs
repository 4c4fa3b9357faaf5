/*
 * Extends a supplier list form with an evaluation-status filter and adds a static routine that
 * creates a supplier from another module's record. OnInit checks two status items and passes them
 * to the module as the "PDZTs" filter parameter. OnRebuild passes the current selection again
 * before the base rebuild, and OnLoadData places the status selector and a filter button on the
 * organisation filter toolbar. AddGYS drives a hidden instance of the form through new, field
 * mapping, attachment copying and save. A second frame keeps detail grid rows tied to the master
 * row selected in the list.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Excel;
using Braletor.GEPS.ClientFramework.GEPSForm;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Braletor.GEPS.Business.Modules.GYSML.WithXYHGF
{
    #region GEPSForm
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSHZDWWithXYHZFFrame", DisplayName = "带工程信息的供应商 ")]
    public class GEPSHZDWWithXYHZFFrame : GEPSHZDWFrame
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandControl c1CommandPJZT;
        /// <summary>
        /// Item positions act as the status codes: GetPDZTs sends index plus one, so reordering the
        /// items in InitializeComponent changes the codes that are sent.
        /// </summary>
        private CheckComboBox cboGYSPJZT;
        private C1.Win.C1Command.C1CommandLink btnGYSPJZT;
        private C1.Win.C1Command.C1Command c1CommandbtiNew;
        private C1.Win.C1Command.C1CommandLink c1btiNew;
        private C1.Win.C1Command.C1CommandLink c1btiDelete;
        private C1.Win.C1Command.C1CommandLink c1btiSave;
        private C1.Win.C1Command.C1CommandLink c1btiCancel;
        private C1.Win.C1Command.C1CommandLink c1btiClose;
        public GEPSHZDWWithXYHZFFrame()
        {            
            InitializeComponent();
        }
        /// <summary>
        /// Writes the MC values of the chosen records into the current row's ZXZZ field, separated
        /// by ';'. For records named A and B, the field becomes "A;B". A null or empty list leaves
        /// the field untouched, but a non-empty list replaces any earlier value.
        /// </summary>
        public void DoHandleZXZZSelectedRecords(IGSPRecordList ARecords, object AParam)
        {
            if ((ARecords == null) || (ARecords.Count == 0))
            {
                return;
            }
            IGSPField field = dsList.CurrentRecord.FindField("ZXZZ");
            if (field == null)
            {
                return;
            }
            field.AsString = string.Empty;
            for (int i = 0; i < ARecords.Count; i++)
            {
                // Testing the accumulated text rather than the loop index means a leading record
                // with an empty MC adds no leading separator.
                if (string.IsNullOrEmpty(field.AsString))
                {
                    field.AsString = ARecords[i].GetAsString("MC");
                }
                else
                {
                    field.AsString = field.AsString + ';' + ARecords[i].GetAsString("MC");
                }
            }
        }
        /// <summary>
        /// Binds the service to the module and to the current session user; AddGYS creates a new
        /// one for each attachment.
        /// </summary>
        private static IGEPSFileService CreateFileService(int AModuleID, GSPModelProvider model)
        {
            return new Braletor.GEPS.ClientFramework.Templates.GEPSFileService(AModuleID, FrameworkAuthorization.GetCurrentSession().UserID, model);
        }
        /// <summary>
        /// 复制线上单位库到项目范围内供应商库
        /// </summary>
        /// <param name="ACPRecord"></param>
        /// <param name="AModuleCode"></param>
        /// <param name="AMappingFields"></param>
        /// <param name="AModuleContext"></param>
        /// <param name="AMasterRecord"></param>
        /// <param name="AMasterMappingFields"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool AddGYS(IGSPRecord ACPRecord, string AModuleCode, string AMappingFields, IGEPSModuleContext AModuleContext, IGSPRecord AMasterRecord, string AMasterMappingFields,GSPModelProvider model = null)
        {
            // The form is never shown and is disposed on return. Its module code, deploy ID and
            // context are set before Active, and acNew_Executing creates the row that the later
            // steps fill through dsList.CurrentRecord.
            using (GEPSHZDWWithXYHZFFrame f = new GEPSHZDWWithXYHZFFrame())
            {
                Boolean result = false;
                f.ModuleCode = AModuleCode;
                f.ModuleDeployID = (GEPSClientRuntime.Session._GetModuleDeployRecord(AModuleCode, AModuleContext.EntDeploy)).ID;
                f.SetModuleContext(AModuleContext);
                f.Active();
                f.acNew_Executing(f, EventArgs.Empty);
                // SyncZCD runs only when the source record has a ZCDID value.
                if (!ACPRecord.GetIsNull("ZCDID"))
                {
                    f.SyncZCD(ACPRecord.GetAsInteger("ZCDID"));
                }
                // The master mapping fills the new row itself, while the source mapping fills the
                // record the row references through HZDWID.
                GEPSClientUtils.UpdateRecord(AMasterRecord, f.dsList.CurrentRecord, AMasterMappingFields);
                GEPSClientUtils.UpdateRecord(ACPRecord, f.dsList.CurrentRecord.GetMasterRecord("~HZDWID"), AMappingFields);
                IGSPRecord fileInfo;
                IGSPRecordList cpzzList = ACPRecord.GetDetailRecords("HZDW_CPZZ", "~HZDWCPID", false);
                for (int i = 0; i < cpzzList.Count; i++)
                {
                    if (!cpzzList[i].GetIsNull("FileID"))//复制相关附件信息（如营业执照等）
                    {
                        IGEPSFileService fileService = GEPSHZDWWithXYHZFFrame.CreateFileService(f.ModuleID, model);
                        string filename = fileService.LoadFile(cpzzList[i].GetMasterRecord("~FileID"), false);//读取远程附件信息
                        if (fileService.AddFile(filename, out fileInfo))//本地文件传到数据库
                        {
                            // The added file's record goes into this form's FileInfo table. The
                            // source qualification row is copied into HZDW_ZZ with HZDWID set to
                            // the new supplier's key, and it receives the new file's ID. Rows
                            // whose file cannot be added are skipped.
                            GEPSClientUtils.CopyRecord(fileInfo, f.smModule.TableByName("FileInfo", string.Empty),"!FileID;*" , null);
                            IGSPRecord cpzz = GEPSClientUtils.CopyRecord(cpzzList[i], f.smModule.TableByName("HZDW_ZZ", string.Empty), "HZDWID=" + f.dsList.CurrentRecord.GetAsInteger("HZDWID") + ";BH;MC;BZ", null);
                            cpzz.SetAsInteger("FileID", fileInfo.ID);
                        }
                    }
                }
                f.LogCommand();
                // The ID is read before Save so the saved row can be found afterwards. Success
                // needs the row to be present in tblList and no changes left unsaved, so a save
                // that does not post returns false.
                int id = f.dsList.CurrentRecord.ID;
                f.Save(null);
                result = (f.tblList.FindByID(id) != null);//是否添加成功
                result = result && (!f.HasDataChanged());
                return result;
            }
        }
        protected override void OnInit()
        {            
            base.OnInit();
            //供应商评价状态缺省选择合格与试用
            this.cboGYSPJZT.Ready();
            this.cboGYSPJZT.CheckedListBox.SetItemCheckState(0, CheckState.Checked);
            this.cboGYSPJZT.CheckedListBox.SetItemCheckState(2, CheckState.Checked);
            // With items 0 and 2 checked, GetPDZTs yields "[1,3,]", which is passed as a
            // wide-string filter parameter.
            GEPSDBUtils.AddFilterParameter(this.smModule, "PDZTs", this.GetPDZTs(), GEPDataType.ftWideString, true);
        }
        #region 新增：其它模块添加供应商时弹出本模块新增供应商需要
        protected override void OnRebuild()
        {
            // The parameter is set before base.OnRebuild so that the rebuild uses the current
            // status selection.
            GEPSDBUtils.AddFilterParameter(this.smModule, "PDZTs", this.GetPDZTs(), GEPDataType.ftWideString, true);
            base.OnRebuild();
        }
        #endregion
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The status selector is added first and the filter button last, which fixes their
            // order on the toolbar.
            base.tbOrgFilter.CommandLinks.Add(btnGYSPJZT);
            //添加按组织查询时筛选 组织查询按钮
            AddFilterButton();
            base.tbOrgFilter.CommandLinks.Add(btnFilter);
        }
        private string GetPDZTs()
        {
            // Each checked index i is written as i+1 followed by a comma, so a trailing comma
            // stays before the closing bracket. With nothing checked, the result is "[]".
            string pdzts = "[";
            foreach (int i in this.cboGYSPJZT.CheckedListBox.CheckedIndices)
            {
                pdzts += (i+1).ToString() + ',';
            }
            return pdzts + "]";
        }
        /// <summary>
        /// Runs when the import action refreshes its state; import is disabled whenever the module
        /// context has EntProject set.
        /// </summary>
        private void acImportExcel_Updating(object sender, EventArgs e)
        {
            //修改导入excel权限
            acImportExcel.Enabled = !ModuleContext.EntProject;
        }
        #region Designer
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// The status combo is hosted by c1CommandPJZT and shown through btnGYSPJZT on tbOrgFilter.
        /// The list grid gets a context menu of new, delete, save, cancel and close, and its new
        /// entry is bound to acNew. Import refreshes are routed to acImportExcel_Updating.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHZDWWithXYHZFFrame));
            this.cboGYSPJZT = new Braletor.GEPS.Controls.CheckComboBox(this.components);
            this.btnGYSPJZT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandPJZT = new C1.Win.C1Command.C1CommandControl();
            this.c1CommandbtiNew = new C1.Win.C1Command.C1Command();
            this.c1btiNew = new C1.Win.C1Command.C1CommandLink();
            this.c1btiDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btiSave = new C1.Win.C1Command.C1CommandLink();
            this.c1btiCancel = new C1.Win.C1Command.C1CommandLink();
            this.c1btiClose = new C1.Win.C1Command.C1CommandLink();
            this.pnlFilter.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
            this.c1CommandDock1.SuspendLayout();
            this.c1SideToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.tsList.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            this.tbOrgFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.alModule.SetAction(this.c1CommandBJGGYS, this.acSetGYS);
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.Size = new System.Drawing.Size(24, 24);
            // 
            // acImportExcel
            // 
            this.acImportExcel.Updating += new EventHandler(acImportExcel_Updating);
            // 
            // FilterFrame
            // 
            this.FilterFrame.ConfigPath = "Module.ZYFBSML";
            this.FilterFrame.Size = new System.Drawing.Size(218, 338);
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(218, 375);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 338);
            // 
            // alModule - 1
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandDock1
            // 
            this.c1CommandDock1.Location = new System.Drawing.Point(0, 83);
            this.c1CommandDock1.Size = new System.Drawing.Size(29, 395);
            // 
            // c1SideToolBar
            // 
            this.c1SideToolBar.Border.BottomEdge = false;
            this.c1SideToolBar.Border.LeftEdge = false;
            this.c1SideToolBar.Border.RightEdge = false;
            this.c1SideToolBar.Border.TopEdge = false;
            this.c1SideToolBar.Border.Width = 0;
            this.c1SideToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btn_MB});
            this.c1SideToolBar.Size = new System.Drawing.Size(29, 395);
            // 
            // alModule - 2
            // 
            this.alModule.SetAction(this.c1CommandNew, this.acNew);
            // 
            // mbPanel1
            // 
            this.mbPanel1.CloseButtonVisible = true;
            this.mbPanel1.HeadVisible = true;
            this.mbPanel1.Location = new System.Drawing.Point(29, 83);
            this.mbPanel1.Size = new System.Drawing.Size(218, 395);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(247, 83);
            this.spStrech.Size = new System.Drawing.Size(1001, 395);
            // 
            // alModule - 3
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // pcDetail
            // 
            this.pcDetail.Appearance.BackColor = System.Drawing.Color.White;
            this.pcDetail.Appearance.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcDetail.Size = new System.Drawing.Size(1001, 152);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1001, 238);
            // 
            // tsInfo
            // 
            this.tsInfo.Size = new System.Drawing.Size(993, 212);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggList, this.pmList);
            this.pmList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btiNew,
            this.c1btiDelete,
            this.c1btiSave,
            this.c1btiCancel,
            this.c1btiClose});
            // 
            // grgInfo
            // 
            this.grgInfo.Size = new System.Drawing.Size(993, 177);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(993, 35);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1CommandLinkBJGGYS,
            this.btnDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFirst,
            this.tbnPrior,
            this.tbnNext,
            this.tbnLast,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnImportExcel,
            this.tbnExportExcel,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1280, 24);
            // 
            // c1CommandHolder1 - 1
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNew);
            this.c1CommandHolder1.Commands.Add(this.c1Commandbtn_MB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.pmList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBJGGYS);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPJZT);
            this.c1CommandHolder1.Commands.Add(this.c1CommandbtiNew);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1248, 83);
            this.dkModule.Controls.SetChildIndex(this.tbModule, 0);
            this.dkModule.Controls.SetChildIndex(this.tbOrgFilter, 0);
            this.dkModule.Controls.SetChildIndex(this.tbFilter, 0);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnGYSPJZT});
            this.tbOrgFilter.Controls.Add(this.cboGYSPJZT);
            this.tbOrgFilter.Size = new System.Drawing.Size(192, 24);
            //
            // ccmExportAll
            //
            this.ccmExportAll.Text = "导出Excel";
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
            // cboGYSPJZT
            // 
            this.cboGYSPJZT.FormattingEnabled = true;
            this.cboGYSPJZT.Items.AddRange(new object[] {
            "合格",
            "不合格",
            "试用"});
            this.cboGYSPJZT.Location = new System.Drawing.Point(70, 2);
            this.cboGYSPJZT.Name = "cboGYSPJZT";
            this.cboGYSPJZT.Size = new System.Drawing.Size(121, 20);
            this.cboGYSPJZT.TabIndex = 7;
            // 
            // btnGYSPJZT
            // 
            this.btnGYSPJZT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnGYSPJZT.Command = this.c1CommandPJZT;
            this.btnGYSPJZT.Text = "评价状态:";
            // 
            // c1CommandPJZT
            // 
            this.c1CommandPJZT.Control = this.cboGYSPJZT;
            this.c1CommandPJZT.Name = "c1CommandPJZT";
            this.c1CommandPJZT.Text = "New Command";
            // 
            // c1CommandbtiNew
            // 
            this.alModule.SetAction(this.c1CommandbtiNew, this.acNew);
            this.c1CommandbtiNew.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNew2.Image")));
            this.c1CommandbtiNew.Name = "c1CommandbtiNew";
            this.c1CommandbtiNew.Text = "新增";
            // 
            // c1btiNew
            // 
            this.c1btiNew.Command = this.c1CommandbtiNew;
            // 
            // c1btiDelete
            // 
            this.c1btiDelete.Command = this.c1CommandDelete;
            this.c1btiDelete.SortOrder = 1;
            // 
            // c1btiSave
            // 
            this.c1btiSave.Command = this.c1commandSave;
            this.c1btiSave.SortOrder = 2;
            // 
            // c1btiCancel
            // 
            this.c1btiCancel.Command = this.c1commandCancel;
            this.c1btiCancel.SortOrder = 3;
            // 
            // c1btiClose
            // 
            this.c1btiClose.Command = this.c1commandClose;
            this.c1btiClose.Delimiter = true;
            this.c1btiClose.SortOrder = 4;
            // 
            // GEPSHZDWWithXYHZFFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHZDWWithXYHZFFrame";
            this.pnlFilter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
            this.c1CommandDock1.ResumeLayout(false);
            this.c1SideToolBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.tsList.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            this.tbOrgFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
    }
    #endregion


    #region GEPSForm

    /// <summary>
    /// Detail grid frame whose rows belong to the row selected in the master list, linked through
    /// the master table's primary key column. ModuleFrame must be a GEPSListMasterFrame, otherwise
    /// the casts below throw.
    /// </summary>
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister("TGEPSHZDW_XYHZFDetailFrame", Braletor.GEPS.ClientFramework.Core.GEPSType.Frame)]
    [ToolboxItem(false)]
    public class GEPSHZDW_XYHZFDetailFrame : GEPSModuleGridDetailFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSHZDW_XYHZFDetailFrame()
        {
       
            InitializeComponent();
        }

     

        #region 私有函数



        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The view keeps only rows whose key column equals @dsList.ID, meaning rows of the
            // current master row.
            vwModuleDetail.Filter = string.Format("{0}=@dsList.ID", GetMasterTablePrimaryKey());
        }

        protected override void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertRecord(AIndex, ARecord, ref ACanInsert);
            // Each new row receives the current master ID in the key column, so it stays visible
            // under the view filter.
            ARecord.SetAsInteger(GetMasterTablePrimaryKey(), ((GEPSListMasterFrame)this.ModuleFrame).dsList.ID);
        }

        private string GetMasterTablePrimaryKey()
        {
            string strKey = ((GEPSListMasterFrame)this.ModuleFrame).tblList.TableSchema.PrimaryKey;
            return strKey;
        }
        #endregion

 

        #region Designer
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GEPSHZDW_XYHZFDetailFrame";
        }
        #endregion
    }
    #endregion
}
