namespace Braletor.GEPS.Business.Modules.JSTZD
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;

    partial class GEPSJSTZDWithLBFrame
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJSTZDWithLBFrame));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ggModuleList = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsModuleList = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiModuleList = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblModuleList = new Braletor.GSP.WinForm.GSPTable();
            this.c1CommandLinkAllNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAllNew = new C1.Win.C1Command.C1Command();
            this.acAllNew = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            this.c1CommandLinkAllNew,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(667, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAllNew);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 1;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 2;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 3;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 4;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 5;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 6;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 7;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 9;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 10;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 8;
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
            // c1commandReport
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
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
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // splitContainer1
            // 
            this.alModule.Actions.Add(this.acAllNew);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 48);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ggModuleList);
            this.splitContainer1.Size = new System.Drawing.Size(766, 402);
            this.splitContainer1.SplitterDistance = 134;
            this.splitContainer1.TabIndex = 2;
            // 
            // ggModuleList
            // 
            this.ggModuleList.AutoClipbrd = true;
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
            this.ggModuleList.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.ConfigFile;
            this.ggModuleList.PersistentValue = "ModuleList.GSF";
            this.ggModuleList.ReadonlyExpr = null;
            this.ggModuleList.Size = new System.Drawing.Size(134, 402);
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
            // c1CommandLinkAllNew
            // 
            this.c1CommandLinkAllNew.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkAllNew.Command = this.c1CommandAllNew;
            // 
            // c1CommandAllNew
            // 
            this.alModule.SetAction(this.c1CommandAllNew, this.acAllNew);
            this.c1CommandAllNew.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAllNew.Image")));
            this.c1CommandAllNew.Name = "c1CommandAllNew";
            this.c1CommandAllNew.Text = "统一新增";
            // 
            // acAllNew
            // 
            this.acAllNew.EnableExpr = null;
            this.acAllNew.Image = ((System.Drawing.Image)(resources.GetObject("acAllNew.Image")));
            this.acAllNew.ImageIndex = 6;
            this.acAllNew.Name = "acAllNew";
            this.acAllNew.Owner = this;
            this.acAllNew.Text = "统一新增";
            this.acAllNew.VisibleExpr = null;
            this.acAllNew.Executing += new System.EventHandler(this.acAllNew_Executing);
            // 
            // GEPSJSTZDWithLBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "GEPSJSTZDWithLBFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private Braletor.GEPS.Controls.GEPSGrid ggModuleList;
        private GSPTable tblModuleList;
        private Braletor.GEPS.Data.GEPSDataSource dsModuleList;
        private GSPViewProviderItem vpiModuleList;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAllNew;
        private C1.Win.C1Command.C1Command c1CommandAllNew;
        private Braletor.GSP.WinForm.Actions.GSPAction acAllNew;
    }
}
