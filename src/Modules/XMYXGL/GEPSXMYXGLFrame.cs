/*
 * Runs a bill-style module frame for project images on top of a base frame with detail frames. The
 * constructor creates two trigger handlers, OnAfterLoadData attaches them and OnDetachTriggers
 * removes them, so they are active only while data is loaded. One handler copies an edited
 * attachment name (MC in DJ_FJ) to ZPMC of the SC_XMYXGL record with the same DJID. The other
 * stamps ZPLX with ModuleName on each new bill-list record. OnInit limits the attachment file
 * dialog to images, hides the attachment tab page and adds an OrgID filter parameter from the
 * module context.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Braletor.GEPS.Business.Modules.XMYXGL
{
    [GEPSTypeRegister(GEPSType.jd_fw_gl_form, Key = "TGEPSXMYXGLFrame", DisplayName = "项目影像管理模块")]
    public class GEPSXMYXGLFrame : GEPSZDYWDDJFrame
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSXMYXGLFrame()
        {
            InitializeComponent();
            // The handlers are built once and kept in fields so that attach and detach receive the
            // same instances.
            _gspAfterUpdateFieldHandler =
                    new TGSPAfterUpdateFieldHandler(DoUpdateZPMC);
            _gspAfterInsertRecordHandler =
                    new TGSPAfterInsertRecordHandler(DoAfterInsertRec);
        }
        #endregion
        #region 字段

        private IGSPAfterUpdateFieldEvent _gspAfterUpdateFieldHandler;
        private IGSPAfterInsertRecordEvent _gspAfterInsertRecordHandler;

        #endregion

        #region 组件设计器生成的代码

        private IContainer components;
        #endregion

        /// <summary>
        /// 当更新照片名称时，将名称同步到照片模块
        /// </summary>
        /// <param name="AField">相应的照片名称字段</param>
        /// <param name="AIsExprUpdate"></param>
        private void DoUpdateZPMC(IGSPField AField, bool AIsExprUpdate)
        {
            // Finds the SC_XMYXGL record whose DJID matches the DJID of the changed attachment
            // record; if none matches, nothing is written.
            IGSPTable zpTable = BizModel.TableByName("SC_XMYXGL", "");
            object djid=AField.Record.GetAsInteger("DJID");
            IGSPRecord finzpRec = zpTable.Locate("DJID", djid); //获取主表记录
            if (finzpRec != null)
            {
                finzpRec.SetAsString("ZPMC", AField.AsString);
            }
        }
        /// <summary>
        /// 当插入记录时，给照片类型赋值
        /// </summary>
        /// <param name="ARecord">当前操作记录</param>
        private void DoAfterInsertRec(IGSPRecord ARecord)
        {
            // ZPLX receives this module's ModuleName, so each record inserted here is tagged with
            // the module that created it.
            ARecord.SetAsString("ZPLX", ModuleName);
        }

        /// <summary>
        /// Returns the first detail frame, in DetailFrames order, whose runtime type name ends with
        /// AClassName, or null when none does; being a suffix match, a short name can match several
        /// frames.
        /// </summary>
        private GEPSDetailFrame GetDetailFram(string AClassName)
        {
            foreach (GEPSDetailFrame detailframe in DetailFrames)
            {
                if (detailframe.GetType().ToString().EndsWith(AClassName))
                {
                    return detailframe;
                }
            }
            return null;


        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Shows both split panels and the detail page control after the base setup has run.
            spStrech.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            pcBillDetail.Visible = true;
        }
        protected override void OnInit()
        {
            base.OnInit();
            
            GEPSDJFJDetailFrame fj = FJDetailFrame as GEPSDJFJDetailFrame;
            // The first entry combines all image patterns, and OpenFileDialog selects the first
            // entry by default.
            fj.ThisOpenFileDialog.Filter =
                            "All (*.png;*.jpg;*.jpeg;*.png;*.bmp)|*.png;*.jpg;*.jpeg;*.png;*.bmp" +
                            "|Portable Network Graphics (*.png)|*.png" +
                            "|JPEG Image File (*.jpg)|*.jpg" +
                            "|JPEG Image File (*.jpeg)|*.jpeg" +
                            "|PNG graphics from DevExpress (*.png)|*.png" +
                            "|Bitmaps (*.bmp)|*.bmp";
            
            (fj.Parent as DevExpress.XtraTab.XtraTabPage).PageVisible = false;
            //增加组织隔离参数
            GEPSDBUtils.AddFilterParameter(smModule, "OrgID", ModuleContext.OrgID.ToString(), GEPDataType.gepdtInt, true);
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Runs after the base load so that the attachment frame's DJ_FJ table is available;
            // the handler fires on changes to its MC field.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(
                      (FJDetailFrame as GEPSDetailFrame).BizModel.TableByName("DJ_FJ", ""), "MC", _gspAfterUpdateFieldHandler, true, true);
            // Every record inserted into the bill list passes through DoAfterInsertRec.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillList
                , _gspAfterInsertRecordHandler, true, true);


        }
        protected override void OnDetachTriggers()
        {
            // Detaches the same handler instances before the base teardown runs, mirroring the
            // attach order in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger((FJDetailFrame as GEPSDetailFrame).BizModel.TableByName("DJ_FJ", ""),"MC", _gspAfterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillList, _gspAfterInsertRecordHandler, true);
            base.OnDetachTriggers();
        }
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMYXGLFrame));
            this.acBatchImport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tblFileInfo = new Braletor.GSP.WinForm.GSPTable();
            this.tblBillDetail = new Braletor.GSP.WinForm.GSPTable();
            this.tblFJML = new Braletor.GSP.WinForm.GSPTable();
            this.vwFJML = new Braletor.GSP.WinForm.GSPView();
            this.dsFJML = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiFJML = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(942, 173);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Visible = false;
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Visible = false;
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(942, 173);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(942, 138);
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 21);
            this.tsBillList.Size = new System.Drawing.Size(942, 173);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 21);
            this.tsBillInfo.Size = new System.Drawing.Size(942, 173);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Default;
            this.pcBillDetail.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.pcBillDetail.Size = new System.Drawing.Size(950, 199);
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
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(967, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(950, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandReport
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            // 
            // c1DistributeFlowMenu
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acBatchImport);
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1CancelDistribute
            // 
            this.c1CancelDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1CancelDistribute.Image")));
            // 
            // c1Distribute
            // 
            this.c1Distribute.Image = ((System.Drawing.Image)(resources.GetObject("c1Distribute.Image")));
            // 
            // c1DistributeHistory
            // 
            this.c1DistributeHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeHistory.Image")));
            // 
            // c1BatchReportNext
            // 
            this.c1BatchReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReportNext.Image")));
            // 
            // c1BatchReject
            // 
            this.c1BatchReject.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReject.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // acBatchImport
            // 
            this.acBatchImport.EnableExpr = null;
            this.acBatchImport.Image = ((System.Drawing.Image)(resources.GetObject("acBatchImport.Image")));
            this.acBatchImport.ImageIndex = 9;
            this.acBatchImport.Name = "acBatchImport";
            this.acBatchImport.Owner = this;
            this.acBatchImport.Text = "批量导入";
            this.acBatchImport.VisibleExpr = null;
            // 
            // tblFileInfo
            // 
            this.tblFileInfo.Database = null;
            this.tblFileInfo.Name = "tblFileInfo";
            this.tblFileInfo.Owner = this;
            this.tblFileInfo.TableName = "FileInfo";
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.Database = null;
            this.tblBillDetail.Name = "tblFileInfo";
            this.tblBillDetail.Owner = this;
            this.tblBillDetail.TableName = "DJ_FJ";
            // 
            // tblFJML
            // 
            this.tblFJML.Database = null;
            this.tblFJML.Name = "tblFileInfo";
            this.tblFJML.Owner = this;
            this.tblFJML.TableName = "FJML";
            // 
            // vwFJML
            // 
            this.vwFJML.Filter = "(RelateModuleID = null)";
            this.vwFJML.Name = "vwFJML";
            this.vwFJML.Owner = this;
            this.vwFJML.Table = this.tblFJML;
            // 
            // dsFJML
            // 
            this.dsFJML.Name = "dsFJML";
            this.dsFJML.Owner = this;
            this.dsFJML.ViewProviders.Insert(0, this.vpiFJML);
            // 
            // vpiFJML
            // 
            this.vpiFJML.Filter = "";
            this.vpiFJML.ForeignKeyFieldName = "";
            this.vpiFJML.MasterPrimaryKeyFieldName = "";
            this.vpiFJML.Name = "vpiFJML";
            this.vpiFJML.Owner = this.dsFJML.ViewProviders;
            this.vpiFJML.ParentKeyFieldName = "";
            this.vpiFJML.PrimaryKeyFieldName = "";
            this.vpiFJML.ViewProvider = this.vwFJML;
            // 
            // GEPSXMYXGLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXMYXGLFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 组件定义
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acBatchImport;
        protected internal Braletor.GSP.WinForm.GSPTable tblFileInfo;
        protected internal Braletor.GSP.WinForm.GSPTable tblBillDetail;
        protected internal Braletor.GSP.WinForm.GSPTable tblFJML;
        protected internal Braletor.GSP.WinForm.GSPView vwFJML;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsFJML;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiFJML;

        #endregion


    }
}
