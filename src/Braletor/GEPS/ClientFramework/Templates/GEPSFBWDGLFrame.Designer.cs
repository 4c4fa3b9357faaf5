namespace Braletor.GEPS.ClientFramework.Templates
{
    partial class GEPSFBWDGLFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFBWDGLFrame));
            this.tblHT = new Braletor.GSP.WinForm.GSPTable();
            this.dsHT = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.vpiHTList = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.ggHT = new Braletor.GEPS.Controls.GEPSGrid();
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
            // acSwitch
            // 
            this.acSwitch.EnableExpr = "False";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Visible = false;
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
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Visible = false;
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            this.c1CommandSwitch.Visible = false;
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.c1CommandFirst.Visible = false;
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.c1CommandPrior.Visible = false;
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.c1CommandNext.Visible = false;
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            this.c1CommandLast.Visible = false;
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // tsBillList
            // 
            this.tsBillList.Controls.Add(this.ggHT);
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(758, 172);
            this.tsBillList.Controls.SetChildIndex(this.ggBillList, 0);
            this.tsBillList.Controls.SetChildIndex(this.ggHT, 0);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(766, 198);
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
            this.tbModule.Size = new System.Drawing.Size(963, 24);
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
            // tbnUndo
            // 
            this.tbnUndo.Delimiter = false;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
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
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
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
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // tblHT
            // 
            this.tblHT.Database = this.dbModule;
            this.tblHT.Name = "tblHT";
            this.tblHT.Owner = this;
            this.tblHT.TableName = null;
            // 
            // dsHT
            // 
            this.dsHT.Name = "dsHT";
            this.dsHT.Owner = this;
            this.dsHT.ViewProviders.Insert(0, this.vpiHTList);
            // 
            // vpiHTList
            // 
            this.vpiHTList.Filter = "";
            this.vpiHTList.ForeignKeyFieldName = "";
            this.vpiHTList.MasterPrimaryKeyFieldName = "";
            this.vpiHTList.Name = "vpiHTList";
            this.vpiHTList.Owner = this.dsHT.ViewProviders;
            this.vpiHTList.ParentKeyFieldName = "";
            this.vpiHTList.PrimaryKeyFieldName = "";
            this.vpiHTList.ViewProvider = this.tblHT;
            // 
            // ggHT
            // 
            this.ggHT.AutoClipbrd = true;
            this.ggHT.ConfigPath = null;
            this.ggHT.DataSource = this.dsHT;
            this.ggHT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHT.EnableExpr = null;
            this.ggHT.ExtendObject = null;
            this.ggHT.GridName = "单据列表";
            this.ggHT.imageList = null;
            this.ggHT.InLoadRowState = false;
            this.ggHT.Location = new System.Drawing.Point(0, 0);
            this.ggHT.Name = "ggHT";
            this.ggHT.Owner = this;
            this.ggHT.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.CommonFileXML;
            this.ggHT.PersistentValue = "ggData.GSF";
            this.ggHT.ReadonlyExpr = "true";
            this.ggHT.Size = new System.Drawing.Size(758, 172);
            this.ggHT.TabIndex = 1;
            this.ggHT.Text = "ggHT";
            this.ggHT.VisibleExpr = null;
            // 
            // GEPSFBWDGLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSFBWDGLFrame";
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

        protected internal Braletor.GSP.WinForm.GSPTable tblHT;
        private Braletor.GSP.WinForm.GSPDBDataSource dsHT;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiHTList;
        private Braletor.GEPS.Controls.GEPSGrid ggHT;
    }
}
