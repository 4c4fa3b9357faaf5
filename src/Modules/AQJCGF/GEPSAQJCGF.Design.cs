/*
 * Lays out the workspace: a grid docked left shows rows of table AQ_JCGF through dsJCGF and its
 * single view provider, a splitter sits beside it, and a detail frame fills the remaining space.
 * Add and delete actions work on the same data source and are enabled by expressions on dsModule.
 * Their commands are linked into the toolbar ahead of the inherited buttons. The data source's
 * RecordChanging event goes to the handler in the other partial file.
 */
namespace Braletor.GEPS.Business.Modules.AQJCGF
{
    public partial class GEPSAQJCGFFrame
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQJCGFFrame));
            this.pnlWorkSpace = new System.Windows.Forms.Panel();
            this.JCGFDetailFrame = new GEPSAQJCGFDetailFrame();
            this.ggJCGF = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJCGF = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJCGF = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCGF = new Braletor.GSP.WinForm.GSPTable();
            this.acAddJCGF = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteJCGF = new Braletor.GSP.WinForm.Actions.GSPDeleteAction();
            this.c1commandAddJCGF = new C1.Win.C1Command.C1Command();
            this.tbnAddJCGF = new C1.Win.C1Command.C1CommandLink();
            this.tbnDeleteJCGF = new C1.Win.C1Command.C1CommandLink();
            this.c1commandDeleteJCGF = new C1.Win.C1Command.C1Command();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlWorkSpace.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnAddJCGF,
            this.tbnDeleteJCGF,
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
            // 
            // acReport
            // 
            this.acReport.Visible = false;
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
            this.c1CommandHolder1.Commands.Add(this.c1commandAddJCGF);
            this.c1CommandHolder1.Commands.Add(this.c1commandDeleteJCGF);
            // 
            // tool bar links
            // 
            this.tbnUndo.SortOrder = 2;
            this.tbnRedo.SortOrder = 3;
            this.tbnSave.SortOrder = 4;
            this.tbnCancel.SortOrder = 5;
            this.tbnRefresh.SortOrder = 6;
            this.tbnFlow.SortOrder = 7;
            this.c1tbxsOrgFlow.SortOrder = 8;
            this.c1tbxiDistribute.SortOrder = 9;
            this.tbnReport.SortOrder = 10;
            this.tbnClose.SortOrder = 11;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acAddJCGF);
            this.alModule.Actions.Add(this.acDeleteJCGF);
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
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
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // pnlWorkSpace
            // 
            this.pnlWorkSpace.Controls.Add(this.splitterControl1);
            this.pnlWorkSpace.Controls.Add(this.JCGFDetailFrame);
            this.pnlWorkSpace.Controls.Add(this.ggJCGF);
            this.pnlWorkSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWorkSpace.Location = new System.Drawing.Point(0, 48);
            this.pnlWorkSpace.Name = "pnlWorkSpace";
            this.pnlWorkSpace.Size = new System.Drawing.Size(766, 402);
            this.pnlWorkSpace.TabIndex = 2;
            // 
            // JCGFDetailFrame
            // 
            this.JCGFDetailFrame.Caption = null;
            this.JCGFDetailFrame.ConfigPath = null;
            this.JCGFDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JCGFDetailFrame.Location = new System.Drawing.Point(180, 0);
            this.JCGFDetailFrame.Name = "JCGFDetailFrame";
            this.JCGFDetailFrame.Owner = this;
            this.JCGFDetailFrame.Size = new System.Drawing.Size(586, 402);
            this.JCGFDetailFrame.TabIndex = 1;
            // 
            // ggJCGF
            // 
            this.ggJCGF.AutoClipbrd = true;
            this.ggJCGF.ConfigPath = null;
            this.ggJCGF.DataSource = this.dsJCGF;
            this.ggJCGF.Dock = System.Windows.Forms.DockStyle.Left;
            this.ggJCGF.EnableExpr = null;
            this.ggJCGF.GridName = null;
            this.ggJCGF.imageList = null;
            this.ggJCGF.InLoadRowState = false;
            this.ggJCGF.Location = new System.Drawing.Point(0, 0);
            this.ggJCGF.Name = "ggJCGF";
            this.ggJCGF.GridName = "安全检查规范";
            this.ggJCGF.Owner = this;
            this.ggJCGF.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggJCGF.PersistentValue = "JCGF.GSF";
            this.ggJCGF.ReadonlyExpr = null;
            this.ggJCGF.Size = new System.Drawing.Size(280, 402);
            this.ggJCGF.TabIndex = 0;
            this.ggJCGF.VisibleExpr = null;
            // 
            // dsJCGF
            // 
            this.dsJCGF.Name = "dsJCGF";
            this.dsJCGF.Owner = this;
            this.dsJCGF.ViewProviders.Insert(0, this.vpiJCGF);
            this.dsJCGF.RecordChanging += new Braletor.GSP.WinForm.RecordChangingEventHandler(this.dsJCGFRecordChanging);
            // 
            // vpiJCGF
            // 
            this.vpiJCGF.Filter = "";
            this.vpiJCGF.ForeignKeyFieldName = "";
            this.vpiJCGF.MasterPrimaryKeyFieldName = "";
            this.vpiJCGF.Name = "vpiJCGF";
            this.vpiJCGF.Owner = this.dsJCGF.ViewProviders;
            this.vpiJCGF.ParentKeyFieldName = "";
            this.vpiJCGF.PrimaryKeyFieldName = "";
            this.vpiJCGF.ViewProvider = this.tblJCGF;
            // 
            // tblJCGF
            // 
            this.tblJCGF.Database = this.dbModule;
            this.tblJCGF.Name = "tblJCGF";
            this.tblJCGF.Owner = this;
            this.tblJCGF.TableName = "AQ_JCGF";
            // 
            // acAddJCGF
            // 
            this.acAddJCGF.DataSource = this.dsJCGF;
            this.acAddJCGF.EnableExpr = "@dsModule.CanAdd";
            this.acAddJCGF.Image = ((System.Drawing.Image)(resources.GetObject("acAddJCGF.Image")));
            this.acAddJCGF.ImageIndex = 6;
            this.acAddJCGF.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Append;
            this.acAddJCGF.Name = "acAddJCGF";
            this.acAddJCGF.OrderFieldName = null;
            this.acAddJCGF.Owner = this;
            this.acAddJCGF.Text = "新增规范";
            this.acAddJCGF.ViewProvider = this.tblJCGF;
            this.acAddJCGF.VisibleExpr = null;
            // 
            // acDeleteJCGF
            // 
            this.acDeleteJCGF.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteJCGF.DataSource = this.dsJCGF;
            this.acDeleteJCGF.EnableExpr = "@dsModule.CanDelete";
            this.acDeleteJCGF.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteJCGF.Image")));
            this.acDeleteJCGF.ImageIndex = 7;
            this.acDeleteJCGF.Name = "acDeleteJCGF";
            this.acDeleteJCGF.Owner = this;
            this.acDeleteJCGF.Text = "删除规范";
            this.acDeleteJCGF.VisibleExpr = null;
            // 
            // c1commandAddJCGF
            // 
            this.alModule.SetAction(this.c1commandAddJCGF, this.acAddJCGF);
            this.c1commandAddJCGF.Image = ((System.Drawing.Image)(resources.GetObject("c1commandAddJCGF.Image")));
            this.c1commandAddJCGF.Name = "c1commandAddJCGF";
            this.c1commandAddJCGF.Text = "新增规范";
            // 
            // tbnAddJCGF
            // 
            this.tbnAddJCGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnAddJCGF.Command = this.c1commandAddJCGF;
            // 
            // tbnDeleteJCGF
            // 
            this.tbnDeleteJCGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnDeleteJCGF.Command = this.c1commandDeleteJCGF;
            this.tbnDeleteJCGF.SortOrder = 1;
            // 
            // c1commandDeleteJCGF
            // 
            this.alModule.SetAction(this.c1commandDeleteJCGF, this.acDeleteJCGF);
            this.c1commandDeleteJCGF.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDeleteJCGF.Image")));
            this.c1commandDeleteJCGF.Name = "c1commandDeleteJCGF";
            this.c1commandDeleteJCGF.Text = "删除规范";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(180, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(6, 402);
            this.splitterControl1.TabIndex = 2;
            this.splitterControl1.TabStop = false;
            // 
            // GEPSAQJCGFFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlWorkSpace);
            this.Name = "GEPSAQJCGFFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.pnlWorkSpace, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlWorkSpace.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private C1.Win.C1Command.C1Command c1commandAddJCGF;
        private C1.Win.C1Command.C1CommandLink tbnAddJCGF;
        private C1.Win.C1Command.C1CommandLink tbnDeleteJCGF;
        private C1.Win.C1Command.C1Command c1commandDeleteJCGF;
        private Braletor.GEPS.Controls.GEPSGrid ggJCGF;
        private Braletor.GEPS.Data.GEPSDataSource dsJCGF;
        private Braletor.GSP.WinForm.GSPTable tblJCGF;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiJCGF;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddJCGF;
        private Braletor.GSP.WinForm.Actions.GSPDeleteAction acDeleteJCGF;
        private GEPSAQJCGFDetailFrame JCGFDetailFrame;
        private System.Windows.Forms.Panel pnlWorkSpace;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

    }
}
