namespace Braletor.GEPS.Business.Modules.CBKMGJ{
   partial class GEPSDJCBKMGJFrame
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
      /// 设计器支持所需的方法 - 不要修改
      /// 使用代码编辑器修改此方法的内容。
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDJCBKMGJFrame));
          this.splitContainer1 = new System.Windows.Forms.SplitContainer();
          this.ggModuleList = new Braletor.GEPS.Controls.GEPSGrid();
          this.dsModuleList = new Braletor.GEPS.Data.GEPSDataSource();
          this.vpiModuleList = new Braletor.GSP.WinForm.GSPViewProviderItem();
          this.tblModuleList = new Braletor.GSP.WinForm.GSPTable();
          this.clCommandLinkGJMS = new C1.Win.C1Command.C1CommandLink();
          this.clCommandGJMS = new C1.Win.C1Command.C1CommandControl();
          this.pnlGJMS = new System.Windows.Forms.Panel();
          this.rbDJMS = new System.Windows.Forms.RadioButton();
          this.rbHZMS = new System.Windows.Forms.RadioButton();
          this.acBrowseBill = new Braletor.GSP.WinForm.Actions.GSPAction();
          this.acFilter = new Braletor.GSP.WinForm.Actions.GSPAction();
          this.dsFilter = new Braletor.GEPS.Data.GEPSDataSource();
          this.vpiFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
          this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
          this.dbFilter = new Braletor.GSP.WinForm.GSPDatabase();
          this.mdlFilter = new Braletor.GEPS.Data.GEPSModel();
          this.clCommandLinkBrowseBill = new C1.Win.C1Command.C1CommandLink();
          this.clCommandBrowseBill = new C1.Win.C1Command.C1Command();
          this.clCommandLinkFilter = new C1.Win.C1Command.C1CommandLink();
          this.clCommandFilter = new C1.Win.C1Command.C1Command();
          this.tbModule.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
          this.dkModule.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
          this.splitContainer1.Panel1.SuspendLayout();
          this.splitContainer1.SuspendLayout();
          this.pnlGJMS.SuspendLayout();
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
            this.clCommandLinkGJMS,
            this.clCommandLinkBrowseBill,
            this.clCommandLinkFilter,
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
          this.tbModule.Controls.Add(this.pnlGJMS);
          this.tbModule.Size = new System.Drawing.Size(999, 26);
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
          this.c1CommandHolder1.Commands.Add(this.clCommandGJMS);
          this.c1CommandHolder1.Commands.Add(this.clCommandBrowseBill);
          this.c1CommandHolder1.Commands.Add(this.clCommandFilter);
          this.tbnUndo.SortOrder = 3;
          this.tbnRedo.SortOrder = 4;
          this.tbnSave.SortOrder = 5;
          this.tbnCancel.SortOrder = 6;
          this.tbnRefresh.SortOrder = 7;
          this.tbnFlow.SortOrder = 8;
          this.c1tbxsOrgFlow.SortOrder = 9;
          this.tbnReport.SortOrder = 11;
          this.tbnClose.SortOrder = 12;
          this.c1tbxiDistribute.SortOrder = 10;
          // 
          // dkModule
          // 
          this.dkModule.Size = new System.Drawing.Size(987, 50);
          // 
          // tbOrgFilter
          // 
          this.tbOrgFilter.Border.BottomEdge = false;
          this.tbOrgFilter.Border.LeftEdge = false;
          this.tbOrgFilter.Border.RightEdge = false;
          this.tbOrgFilter.Border.TopEdge = false;
          this.tbOrgFilter.Border.Width = 0;
          this.tbOrgFilter.Location = new System.Drawing.Point(0, 26);
          // 
          // alModule
          // 
          this.alModule.Actions.Add(this.acBrowseBill);
          this.alModule.Actions.Add(this.acFilter);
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
          // splitContainer1
          // 
          this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.splitContainer1.Location = new System.Drawing.Point(0, 50);
          this.splitContainer1.Name = "splitContainer1";
          // 
          // splitContainer1.Panel1
          // 
          this.splitContainer1.Panel1.Controls.Add(this.ggModuleList);
          this.splitContainer1.Size = new System.Drawing.Size(987, 400);
          this.splitContainer1.SplitterDistance = 198;
          this.splitContainer1.TabIndex = 1;
          // 
          // ggModuleList
          // 
          this.ggModuleList.ConfigPath = null;
          this.ggModuleList.DataSource = this.dsModuleList;
          this.ggModuleList.Dock = System.Windows.Forms.DockStyle.Fill;
          this.ggModuleList.EnableExpr = null;
          this.ggModuleList.ExtendObject = null;
          this.ggModuleList.GridName = null;
          this.ggModuleList.imageList = null;
          this.ggModuleList.InLoadRowState = false;
          this.ggModuleList.Location = new System.Drawing.Point(0, 0);
          this.ggModuleList.Name = "ggModuleList";
          this.ggModuleList.Owner = this;
          this.ggModuleList.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Config;
          this.ggModuleList.PersistentValue = "ModuleList.GSF";
          this.ggModuleList.ReadonlyExpr = null;
          this.ggModuleList.Size = new System.Drawing.Size(198, 400);
          this.ggModuleList.TabIndex = 0;
          this.ggModuleList.VisibleExpr = null;
          // 
          // dsModuleList
          // 
          this.dsModuleList.Name = "dsModuleList";
          this.dsModuleList.Owner = this;
          this.dsModuleList.ViewProviders.Insert(0, this.vpiModuleList);
          this.dsModuleList.RecordChanging += new Braletor.GSP.WinForm.RecordChangingEventHandler(this.dsModuleList_RecordChanging);
          this.dsModuleList.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsModuleList_RecordChanged);
          // 
          // vpiModuleList
          // 
          this.vpiModuleList.Filter = "";
          this.vpiModuleList.ForeignKeyFieldName = "";
          this.vpiModuleList.MasterPrimaryKeyFieldName = "";
          this.vpiModuleList.Name = "vpiModuleList";
          this.vpiModuleList.Owner = this.dsModuleList.ViewProviders;
          this.vpiModuleList.ParentKeyFieldName = "";
          this.vpiModuleList.PrimaryKeyFieldName = "";
          this.vpiModuleList.ViewProvider = this.tblModuleList;
          // 
          // tblModuleList
          // 
          this.tblModuleList.Database = this.dbModule;
          this.tblModuleList.Name = "tblModuleList";
          this.tblModuleList.Owner = this;
          this.tblModuleList.TableName = "ModuleList";
          // 
          // clCommandLinkGJMS
          // 
          this.clCommandLinkGJMS.Command = this.clCommandGJMS;
          this.clCommandLinkGJMS.OwnerDraw = true;
          // 
          // clCommandGJMS
          // 
          this.clCommandGJMS.Control = this.pnlGJMS;
          this.clCommandGJMS.Name = "clCommandGJMS";
          // 
          // pnlGJMS
          // 
          this.pnlGJMS.BackColor = System.Drawing.Color.Transparent;
          this.pnlGJMS.Controls.Add(this.rbDJMS);
          this.pnlGJMS.Controls.Add(this.rbHZMS);
          this.pnlGJMS.Location = new System.Drawing.Point(1, 1);
          this.pnlGJMS.Name = "pnlGJMS";
          this.pnlGJMS.Size = new System.Drawing.Size(181, 24);
          this.pnlGJMS.TabIndex = 0;
          // 
          // rbDJMS
          // 
          this.rbDJMS.AutoSize = true;
          this.rbDJMS.Location = new System.Drawing.Point(89, 3);
          this.rbDJMS.Name = "rbDJMS";
          this.rbDJMS.Size = new System.Drawing.Size(83, 16);
          this.rbDJMS.TabIndex = 1;
          this.rbDJMS.Text = "分单据挂接";
          this.rbDJMS.UseVisualStyleBackColor = true;
          this.rbDJMS.Click += new System.EventHandler(this.rbDJMS_Click);
          // 
          // rbHZMS
          // 
          this.rbHZMS.AutoSize = true;
          this.rbHZMS.Checked = true;
          this.rbHZMS.Location = new System.Drawing.Point(3, 3);
          this.rbHZMS.Name = "rbHZMS";
          this.rbHZMS.Size = new System.Drawing.Size(71, 16);
          this.rbHZMS.TabIndex = 0;
          this.rbHZMS.TabStop = true;
          this.rbHZMS.Text = "汇总挂接";
          this.rbHZMS.UseVisualStyleBackColor = true;
          this.rbHZMS.Click += new System.EventHandler(this.rbHZMS_Click);
          // 
          // acBrowseBill
          // 
          this.acBrowseBill.EnableExpr = null;
          this.acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBill.Image")));
          this.acBrowseBill.ImageIndex = 36;
          this.acBrowseBill.Name = "acBrowseBill";
          this.acBrowseBill.Owner = this;
          this.acBrowseBill.Text = "查看单据";
          this.acBrowseBill.VisibleExpr = null;
          this.acBrowseBill.Executing += new System.EventHandler(this.acBrowseBill_Executing);
          this.acBrowseBill.Updating += new System.EventHandler(this.acBrowseBill_Updating);
          // 
          // acFilter
          // 
          this.acFilter.EnableExpr = null;
          this.acFilter.Image = ((System.Drawing.Image)(resources.GetObject("acFilter.Image")));
          this.acFilter.ImageIndex = 60;
          this.acFilter.Name = "acFilter";
          this.acFilter.Owner = this;
          this.acFilter.Text = "查询";
          this.acFilter.VisibleExpr = null;
          this.acFilter.Executing += new System.EventHandler(this.acFilter_Executing);
          // 
          // dsFilter
          // 
          this.dsFilter.Name = "dsFilter";
          this.dsFilter.Owner = this;
          this.dsFilter.ViewProviders.Insert(0, this.vpiFilter);
          // 
          // vpiFilter
          // 
          this.vpiFilter.Filter = "";
          this.vpiFilter.ForeignKeyFieldName = "";
          this.vpiFilter.MasterPrimaryKeyFieldName = "";
          this.vpiFilter.Name = "vpiFilter";
          this.vpiFilter.Owner = this.dsFilter.ViewProviders;
          this.vpiFilter.ParentKeyFieldName = "";
          this.vpiFilter.PrimaryKeyFieldName = "";
          this.vpiFilter.ViewProvider = this.tblFilter;
          // 
          // tblFilter
          // 
          this.tblFilter.Database = this.dbFilter;
          this.tblFilter.Name = "tblFilter";
          this.tblFilter.Owner = this;
          this.tblFilter.TableName = "BasicFilter";
          // 
          // dbFilter
          // 
          this.dbFilter.DatabaseName = "Filter";
          this.dbFilter.Model = this.mdlFilter;
          this.dbFilter.Name = "dbFilter";
          this.dbFilter.Owner = this;
          // 
          // mdlFilter
          // 
          this.mdlFilter.ConfigPath = null;
          this.mdlFilter.Name = "mdlFilter";
          this.mdlFilter.Owner = this;
          this.mdlFilter.PersistentValue = "Filter.GSP";
          // 
          // clCommandLinkBrowseBill
          // 
          this.clCommandLinkBrowseBill.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
          this.clCommandLinkBrowseBill.Command = this.clCommandBrowseBill;
          this.clCommandLinkBrowseBill.OwnerDraw = true;
          this.clCommandLinkBrowseBill.SortOrder = 1;
          // 
          // clCommandBrowseBill
          // 
          this.alModule.SetAction(this.clCommandBrowseBill, this.acBrowseBill);
          this.clCommandBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("clCommandBrowseBill.Image")));
          this.clCommandBrowseBill.Name = "clCommandBrowseBill";
          this.clCommandBrowseBill.Text = "查看单据";
          // 
          // clCommandLinkFilter
          // 
          this.clCommandLinkFilter.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
          this.clCommandLinkFilter.Command = this.clCommandFilter;
          this.clCommandLinkFilter.OwnerDraw = true;
          this.clCommandLinkFilter.SortOrder = 2;
          // 
          // clCommandFilter
          // 
          this.alModule.SetAction(this.clCommandFilter, this.acFilter);
          this.clCommandFilter.Image = ((System.Drawing.Image)(resources.GetObject("clCommandFilter.Image")));
          this.clCommandFilter.Name = "clCommandFilter";
          this.clCommandFilter.Text = "查询";
          // 
          // GEPSDJCBKMGJFrame
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.splitContainer1);
          this.Name = "GEPSDJCBKMGJFrame";
          this.Size = new System.Drawing.Size(987, 450);
          this.Controls.SetChildIndex(this.dkModule, 0);
          this.Controls.SetChildIndex(this.splitContainer1, 0);
          this.tbModule.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
          this.dkModule.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
          this.splitContainer1.Panel1.ResumeLayout(false);
          this.splitContainer1.ResumeLayout(false);
          this.pnlGJMS.ResumeLayout(false);
          this.pnlGJMS.PerformLayout();
          this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.SplitContainer splitContainer1;
      private Braletor.GEPS.Controls.GEPSGrid ggModuleList;
      private C1.Win.C1Command.C1CommandLink clCommandLinkGJMS;
      private C1.Win.C1Command.C1CommandControl clCommandGJMS;
      private System.Windows.Forms.Panel pnlGJMS;
      private System.Windows.Forms.RadioButton rbHZMS;
      private System.Windows.Forms.RadioButton rbDJMS;
      private Braletor.GSP.WinForm.Actions.GSPAction acBrowseBill;
      private Braletor.GSP.WinForm.Actions.GSPAction acFilter;
      private Braletor.GEPS.Data.GEPSDataSource dsModuleList;
      private Braletor.GSP.WinForm.GSPViewProviderItem vpiModuleList;
      private Braletor.GSP.WinForm.GSPTable tblModuleList;
      private Braletor.GEPS.Data.GEPSDataSource dsFilter;
      private Braletor.GSP.WinForm.GSPViewProviderItem vpiFilter;
      private Braletor.GSP.WinForm.GSPTable tblFilter;
      private Braletor.GSP.WinForm.GSPDatabase dbFilter;
      private Braletor.GEPS.Data.GEPSModel mdlFilter;
      private C1.Win.C1Command.C1CommandLink clCommandLinkBrowseBill;
      private C1.Win.C1Command.C1Command clCommandBrowseBill;
      private C1.Win.C1Command.C1CommandLink clCommandLinkFilter;
      private C1.Win.C1Command.C1Command clCommandFilter;

   }
}
