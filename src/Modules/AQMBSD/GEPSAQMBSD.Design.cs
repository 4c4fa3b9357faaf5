/*
 * Fills the area under the toolbar with one record grid. Its data-source list holds dsiAQMBSD,
 * which points at dsXM, whose only view provider reads table XM. The toolbar keeps just the
 * inherited buttons.
 */
namespace Braletor.GEPS.Business.Modules.AQMBSD
{
    public partial class GEPSAQMBSDFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQMBSDFrame));
            this.grgAQMBSD = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.tblXM = new Braletor.GSP.WinForm.GSPTable();
            this.dsXM = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiXM = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.dsiAQMBSD = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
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
            // grgAQMBSD
            // 
            this.grgAQMBSD.AutoClipbrd = true;
            this.grgAQMBSD.ConfigPath = null;
            this.grgAQMBSD.DataSourceList.Add(this.dsiAQMBSD);
            this.grgAQMBSD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grgAQMBSD.EnableExpr = null;
            this.grgAQMBSD.GridName = null;
            this.grgAQMBSD.imageList = null;
            this.grgAQMBSD.Location = new System.Drawing.Point(0, 48);
            this.grgAQMBSD.Name = "grgAQMBSD";
            this.grgAQMBSD.Owner = this;
            this.grgAQMBSD.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.grgAQMBSD.PersistentValue = "AQMBSD.RGF";
            this.grgAQMBSD.ReadonlyExpr = null;
            this.grgAQMBSD.Size = new System.Drawing.Size(766, 402);
            this.grgAQMBSD.TabIndex = 2;
            this.grgAQMBSD.Text = "gepsRecordGrid1";
            this.grgAQMBSD.VisibleExpr = null;
            // 
            // tblXM
            // 
            this.tblXM.Database = this.dbModule;
            this.tblXM.Name = "tblXM";
            this.tblXM.Owner = this;
            this.tblXM.TableName = "XM";
            // 
            // dsXM
            // 
            this.dsXM.Name = "dsXM";
            this.dsXM.Owner = this;
            this.dsXM.ViewProviders.Insert(0, this.vpiXM);
            // 
            // vpiXM
            // 
            this.vpiXM.Filter = "";
            this.vpiXM.ForeignKeyFieldName = "";
            this.vpiXM.MasterPrimaryKeyFieldName = "";
            this.vpiXM.Name = "vpiXM";
            this.vpiXM.Owner = this.dsXM.ViewProviders;
            this.vpiXM.ParentKeyFieldName = "";
            this.vpiXM.PrimaryKeyFieldName = "";
            this.vpiXM.ViewProvider = this.tblXM;
            // 
            // dsiAQMBSD
            // 
            this.dsiAQMBSD.DataSource = this.dsXM;
            this.dsiAQMBSD.Name = "dsiAQMBSD";
            new Braletor.GSP.WinForm.Grids.DataSourceCollection().Add(this.dsiAQMBSD);
            this.dsiAQMBSD.Owner = this.grgAQMBSD.DataSourceList;
            // 
            // GEPSAQMBSDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.grgAQMBSD);
            this.Name = "GEPSAQMBSDFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.grgAQMBSD, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }

        private Braletor.GEPS.Controls.GEPSRecordGrid grgAQMBSD;
        private Braletor.GSP.WinForm.GSPTable tblXM;
        private Braletor.GEPS.Data.GEPSDataSource dsXM;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiXM;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dsiAQMBSD;
    }
}
