#pragma warning disable 1591

namespace Braletor.GEPS.Business.Modules.CLKFPDD
{
    partial class GEPSCLKFPDDFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acViewDJMX;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acViewDJHZ;
        protected internal Braletor.GEPS.Data.GEPSSubModel smUpdatePC;
        private C1.Win.C1Command.C1CommandDock dkBillView;
        private Braletor.GEPS.Controls.GEPSToolBar tbxtView;
        private C1.Win.C1Command.C1CommandControl c1CommandViewDJMX;
        private System.Windows.Forms.Button btnViewDJMX;
        private C1.Win.C1Command.C1CommandControl c1CommandViewDJHZ;
        private System.Windows.Forms.Button btnViewDJHZ;
        private C1.Win.C1Command.C1CommandLink c1btnViewDJMX;
        private C1.Win.C1Command.C1CommandLink c1btnViewDJHZ;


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLKFPDDFrame));
            this.acViewDJMX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acViewDJHZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smUpdatePC = new Braletor.GEPS.Data.GEPSSubModel();
            this.dkBillView = new C1.Win.C1Command.C1CommandDock();
            this.tbxtView = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnViewDJMX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandViewDJMX = new C1.Win.C1Command.C1CommandControl();
            this.btnViewDJMX = new System.Windows.Forms.Button();
            this.c1btnViewDJHZ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandViewDJHZ = new C1.Win.C1Command.C1CommandControl();
            this.btnViewDJHZ = new System.Windows.Forms.Button();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkBillView)).BeginInit();
            this.dkBillView.SuspendLayout();
            this.tbxtView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "CL_PDD";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.AutoScroll = true;
            this.pnlBillHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBillHeader.Size = new System.Drawing.Size(891, 176);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(851, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(891, 35);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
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
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new System.Drawing.Size(891, 176);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(891, 141);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(33, 48);
            this.spStrech.Panel2.AutoScroll = true;
            this.spStrech.Size = new System.Drawing.Size(891, 458);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.SelectedTab = this.tsBillList;
            this.wpWorkSpace.Size = new System.Drawing.Size(891, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.AutoScroll = true;
            this.tsBillList.Size = new System.Drawing.Size(891, 176);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.AutoScroll = true;
            this.tsBillInfo.Size = new System.Drawing.Size(891, 176);
            // 
            // tbModule
            // 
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
            this.tbModule.Size = new System.Drawing.Size(924, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandViewDJMX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandViewDJHZ);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Size = new System.Drawing.Size(924, 24);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acViewDJMX);
            this.alModule.Actions.Add(this.acViewDJHZ);
            this.alModule.Update += new System.EventHandler<Braletor.GSP.WinForm.Actions.ActionEventArgs>(this.alModule_Update);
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
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // acViewDJMX
            // 
            this.acViewDJMX.Checked = true;
            this.acViewDJMX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.acViewDJMX.EnableExpr = null;
            this.acViewDJMX.Name = "acViewDJMX";
            this.acViewDJMX.Owner = this;
            this.acViewDJMX.Text = "单据明细";
            this.acViewDJMX.VisibleExpr = "(@dsModule.EntCorp)";
            this.acViewDJMX.Executing += new System.EventHandler(this.acViewDJMXExecute);
            // 
            // acViewDJHZ
            // 
            this.acViewDJHZ.CheckOnClick = true;
            this.acViewDJHZ.EnableExpr = null;
            this.acViewDJHZ.Name = "acViewDJHZ";
            this.acViewDJHZ.Owner = this;
            this.acViewDJHZ.Text = "单据汇总";
            this.acViewDJHZ.VisibleExpr = "(@dsModule.EntCorp)";
            this.acViewDJHZ.Executing += new System.EventHandler(this.acViewDJHZExecute);
            // 
            // smUpdatePC
            // 
            this.smUpdatePC.ModuleCode = "";
            this.smUpdatePC.Name = "smUpdatePC";
            this.smUpdatePC.Owner = this;
            this.smUpdatePC.PersistentValue = "UpdatePC.sml";
            // 
            // dkBillView
            // 
            this.dkBillView.Controls.Add(this.tbxtView);
            this.dkBillView.Dock = System.Windows.Forms.DockStyle.Left;
            this.dkBillView.Id = 2;
            this.dkBillView.Location = new System.Drawing.Point(0, 48);
            this.dkBillView.Name = "dkBillView";
            this.dkBillView.Size = new System.Drawing.Size(33, 458);
            // 
            // tbxtView
            // 
            this.tbxtView.AccessibleName = "Tool Bar";
            this.tbxtView.CommandHolder = this.c1CommandHolder1;
            this.tbxtView.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnViewDJMX,
            this.c1btnViewDJHZ});
            this.tbxtView.Controls.Add(this.btnViewDJMX);
            this.tbxtView.Controls.Add(this.btnViewDJHZ);
            this.tbxtView.Horizontal = false;
            this.tbxtView.Location = new System.Drawing.Point(0, 22);
            this.tbxtView.Name = "tbxtView";
            this.tbxtView.Size = new System.Drawing.Size(33, 151);
            this.tbxtView.Text = "tbxtView";
            this.tbxtView.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2003;
            // 
            // c1btnViewDJMX
            // 
            this.c1btnViewDJMX.Command = this.c1CommandViewDJMX;
            // 
            // c1CommandViewDJMX
            // 
            this.alModule.SetAction(this.c1CommandViewDJMX, this.acViewDJMX);
            this.c1CommandViewDJMX.Checked = true;
            this.c1CommandViewDJMX.Control = this.btnViewDJMX;
            this.c1CommandViewDJMX.Name = "c1CommandViewDJMX";
            this.c1CommandViewDJMX.Text = "单据明细";
            // 
            // btnViewDJMX
            // 
            this.alModule.SetAction(this.btnViewDJMX, this.acViewDJMX);
            this.btnViewDJMX.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewDJMX.Location = new System.Drawing.Point(3, 5);
            this.btnViewDJMX.Name = "btnViewDJMX";
            this.btnViewDJMX.Size = new System.Drawing.Size(27, 71);
            this.btnViewDJMX.TabIndex = 1;
            this.btnViewDJMX.Text = "单据明细";
            this.btnViewDJMX.UseVisualStyleBackColor = false;
            // 
            // c1btnViewDJHZ
            // 
            this.c1btnViewDJHZ.Command = this.c1CommandViewDJHZ;
            this.c1btnViewDJHZ.SortOrder = 1;
            this.c1btnViewDJHZ.Text = "New Command";
            // 
            // c1CommandViewDJHZ
            // 
            this.c1CommandViewDJHZ.Control = this.btnViewDJHZ;
            this.c1CommandViewDJHZ.Name = "c1CommandViewDJHZ";
            this.c1CommandViewDJHZ.Text = "New Command";
            // 
            // btnViewDJHZ
            // 
            this.alModule.SetAction(this.btnViewDJHZ, this.acViewDJHZ);
            this.btnViewDJHZ.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewDJHZ.Location = new System.Drawing.Point(2, 78);
            this.btnViewDJHZ.Name = "btnViewDJHZ";
            this.btnViewDJHZ.Size = new System.Drawing.Size(29, 72);
            this.btnViewDJHZ.TabIndex = 2;
            this.btnViewDJHZ.Text = "单据汇总";
            this.btnViewDJHZ.UseVisualStyleBackColor = false;
            // 
            // GEPSCLKFPDDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dkBillView);
            this.Name = "GEPSCLKFPDDFrame";
            this.Size = new System.Drawing.Size(924, 506);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.dkBillView, 0);
            this.Controls.SetChildIndex(this.spStrech, 0);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkBillView)).EndInit();
            this.dkBillView.ResumeLayout(false);
            this.tbxtView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}

#pragma warning restore 1591
