namespace Braletor.GEPS.Business.Modules.HT
{
    partial class GEPSHTFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHTFrame));
            this.tblHT = new Braletor.GEPS.Data.GEPSTable();
            this.acNewHTBG = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkNewHTBG = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewHTBG = new C1.Win.C1Command.C1Command();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gepshT_TKZYDetailFrame1 = new Braletor.GEPS.Business.Modules.HT.GEPSHT_TKZYDetailFrame();
            this.tsZFFS = new DevExpress.XtraTab.XtraTabPage();
            this.gepshT_ZFFSDetailFrame1 = new Braletor.GEPS.Business.Modules.HT.GEPSHT_ZFFSDetailFrame();
            this.tbnViewDetail = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandViewDetail = new C1.Win.C1Command.C1Command();
            this.acViewDetail = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.pcBillDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            this.tsZFFS.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            this.lblBillState.Location = new System.Drawing.Point(970, 18);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.c1pmBillList.Popup += new System.EventHandler(this.c1pmBillList_Popup);
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);

            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(1010, 172);
            this.ggBillList.CustomRowNo += new System.EventHandler<Braletor.GEPS.Controls.GEPSGridCustomRowNoEventArgs>(this.ggBillList_CustomRowNo);
            this.ggBillList.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillList_BeginBindEvents);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.grgBillInfo_BeginBindEvents);
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 8;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 9;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 10;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 11;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 14;
            // 
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(1018, 402);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1018, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(1010, 172);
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
            this.pcBillDetail.SelectedTabPage = this.xtraTabPage1;
            this.pcBillDetail.Size = new System.Drawing.Size(1018, 199);
            this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.tsZFFS});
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
            this.c1CommandLinkNewHTBG,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnViewDetail,
            this.tbnRefresh,
            this.c1CommandLinkExportAll,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1223, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewHTBG);
            this.c1CommandHolder1.Commands.Add(this.c1CommandViewDetail);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 7;

            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 13;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 15;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 16;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 18;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 19;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 17;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1018, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;


            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acViewDetail);
            this.alModule.Actions.Add(this.acNewHTBG);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // acDistribute
            // 
            this.acDistribute.Updating += new System.EventHandler(this.acDistribute_Updating);
            // 
            // c1commandReport
            // 
             this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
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
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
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
            // tblHT
            // 
            this.tblHT.Database = this.dbModule;
            this.tblHT.Name = "tblHT";
            this.tblHT.Owner = this;
            this.tblHT.TableName = "HT";
            // 
            // acNewHTBG
            // 
            this.acNewHTBG.AutoExecuteTarget = false;
            this.acNewHTBG.AutoUpdateTarget = false;
            this.acNewHTBG.EnableExpr = "@dsModule.CanAdd and not @dsModule.DataChanged and not IsNull(@dsBillList) and @ds" +
    "BillList.~DJID.SXBZ";
            this.acNewHTBG.Image = ((System.Drawing.Image)(resources.GetObject("acNewHTBG.Image")));
            this.acNewHTBG.ImageIndex = 41;
            this.acNewHTBG.Name = "acNewHTBG";
            this.acNewHTBG.Owner = this;
            this.acNewHTBG.Text = "新增变更";
            this.acNewHTBG.VisibleExpr = null;
            this.acNewHTBG.Executing += new System.EventHandler(this.acNewHTBG_Executing);
            this.acNewHTBG.Updating += new System.EventHandler(this.acNewHTBG_Updating);
            // 
            // c1CommandLinkNewHTBG
            // 
            this.c1CommandLinkNewHTBG.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkNewHTBG.Command = this.c1CommandNewHTBG;
            this.c1CommandLinkNewHTBG.SortOrder = 2;
            // 
            // c1CommandNewHTBG
            // 
            this.alModule.SetAction(this.c1CommandNewHTBG, this.acNewHTBG);
            this.c1CommandNewHTBG.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewHTBG.Image")));
            this.c1CommandNewHTBG.Name = "c1CommandNewHTBG";
            this.c1CommandNewHTBG.Text = "新增变更";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gepshT_TKZYDetailFrame1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1018, 176);
            this.xtraTabPage1.Text = "合同条款摘要";
            // 
            // gepshT_TKZYDetailFrame1
            // 
            this.gepshT_TKZYDetailFrame1.Caption = "合同条款摘要";
            this.gepshT_TKZYDetailFrame1.ConfigPath = null;
            this.gepshT_TKZYDetailFrame1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gepshT_TKZYDetailFrame1.Location = new System.Drawing.Point(0, 0);
            this.gepshT_TKZYDetailFrame1.Name = "gepshT_TKZYDetailFrame1";
            this.gepshT_TKZYDetailFrame1.Owner = this;
            this.gepshT_TKZYDetailFrame1.Size = new System.Drawing.Size(1018, 176);
            this.gepshT_TKZYDetailFrame1.TabIndex = 0;
            // 
            // tsZFFS
            // 
            this.tsZFFS.Controls.Add(this.gepshT_ZFFSDetailFrame1);
            this.tsZFFS.Name = "tsZFFS";
            this.tsZFFS.Size = new System.Drawing.Size(766, 176);
            this.tsZFFS.Text = "合同支付计划";
            // 
            // gepshT_ZFFSDetailFrame1
            // 
            this.gepshT_ZFFSDetailFrame1.Caption = "合同支付计划";
            this.gepshT_ZFFSDetailFrame1.ConfigPath = null;
            this.gepshT_ZFFSDetailFrame1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gepshT_ZFFSDetailFrame1.Location = new System.Drawing.Point(0, 0);
            this.gepshT_ZFFSDetailFrame1.Name = "gepshT_ZFFSDetailFrame1";
            this.gepshT_ZFFSDetailFrame1.Owner = this;
            this.gepshT_ZFFSDetailFrame1.Size = new System.Drawing.Size(766, 176);
            this.gepshT_ZFFSDetailFrame1.TabIndex = 0;
            // 
            // tbnViewDetail
            // 
            this.tbnViewDetail.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.tbnViewDetail.Command = this.c1CommandViewDetail;
            this.tbnViewDetail.SortOrder = 12;
            // 
            // c1CommandViewDetail
            // 
            this.alModule.SetAction(this.c1CommandViewDetail, this.acViewDetail);
            this.c1CommandViewDetail.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandViewDetail.Image")));
            this.c1CommandViewDetail.Name = "c1CommandViewDetail";
            this.c1CommandViewDetail.Text = "详细信息";
            // 
            // acViewDetail
            // 
            this.acViewDetail.EnableExpr = null;
            this.acViewDetail.Image = ((System.Drawing.Image)(resources.GetObject("acViewDetail.Image")));
            this.acViewDetail.ImageIndex = 36;
            this.acViewDetail.Name = "acViewDetail";
            this.acViewDetail.Owner = this;
            this.acViewDetail.Text = "详细信息";
            this.acViewDetail.VisibleExpr = "False";
            this.acViewDetail.Executing += new System.EventHandler(this.acViewDetail_Executing);
            this.acViewDetail.Updating += new System.EventHandler(this.acViewDetail_Updating);
            // 
            // GEPSHTFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHTFrame";
            this.Size = new System.Drawing.Size(1018, 450);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            this.tsZFFS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 模块自定义变量定义
        public Braletor.GSP.WinForm.Actions.GSPAction acNewHTBG;
        #endregion 模块自定义变量定义
        protected internal Braletor.GEPS.Data.GEPSTable tblHT;
        #region 模块类自定义组件
        public C1.Win.C1Command.C1Command c1CommandNewHTBG;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkNewHTBG;

        #endregion
        public DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        public GEPSHT_TKZYDetailFrame gepshT_TKZYDetailFrame1;
        public GEPSHT_ZFFSDetailFrame gepshT_ZFFSDetailFrame1;
        public DevExpress.XtraTab.XtraTabPage tsZFFS;
        public C1.Win.C1Command.C1Command c1CommandViewDetail;
        public C1.Win.C1Command.C1CommandLink tbnViewDetail;
        public Braletor.GSP.WinForm.Actions.GSPAction acViewDetail;
    }
}
