namespace Braletor.GEPS.Business
{
    public partial class GEPSQueryFrame
    {
        /// <summary>The layout subclasses reach into: the filter side (tbFilter, mbFilter with tcFilter/tpFilter and
        /// btnFilter), the splitter and the result panel.</summary>
        private void InitializeComponent()
        {
            this.pnlModule = new System.Windows.Forms.Panel();
            this.tbFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.mbFilter = new Braletor.GEPS.ClientFramework.Templates.GEPSHeadPanel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.tcFilter = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tpFilter = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFilterBtns = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gepsSpliter1 = new System.Windows.Forms.Splitter();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.c1CommandFilter = new C1.Win.C1Command.C1Command();
            this.clFilter = new C1.Win.C1Command.C1CommandLink();
            this.acFilter = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlModule.SuspendLayout();
            this.mbFilter.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            this.acFilter.Name = "acFilter";
            this.acFilter.Owner = this;
            this.acFilter.Text = "查询";
            this.acFilter.Executing += new System.EventHandler(this.acFilter_Executing);
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            this.c1CommandFilter.Name = "c1CommandFilter";
            this.c1CommandFilter.Text = "筛选条件";
            this.c1CommandFilter.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandFilter_Click);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFilter);
            this.clFilter.Command = this.c1CommandFilter;
            this.tbFilter.CommandHolder = this.c1CommandHolder1;
            this.tbFilter.Horizontal = false;
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(29, 402);
            this.tpFilter.Name = "tpFilter";
            this.tpFilter.Text = "筛选条件";
            this.tcFilter.TabPages.Add(this.tpFilter);
            this.tcFilter.SelectedTabPage = this.tpFilter;
            this.tcFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFilter.Name = "tcFilter";
            this.btnFilter.Text = "查询";
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.Location = new System.Drawing.Point(8, 8);
            this.btnFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pnlFilterBtns.Controls.Add(this.btnFilter);
            this.pnlFilterBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFilterBtns.Name = "pnlFilterBtns";
            this.pnlFilterBtns.Size = new System.Drawing.Size(221, 42);
            this.btnFilter.Location = new System.Drawing.Point(221 - 83, 10);
            this.pnlFilter.Controls.Add(this.tcFilter);
            this.pnlFilter.Controls.Add(this.pnlFilterBtns);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Name = "pnlFilter";
            this.mbFilter.Controls.Add(this.pnlFilter);
            this.pnlFilter.BringToFront();
            this.mbFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.mbFilter.Name = "mbFilter";
            this.mbFilter.Text = "筛选条件";
            this.mbFilter.Size = new System.Drawing.Size(221, 402);
            this.gepsSpliter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.gepsSpliter1.Name = "gepsSpliter1";
            this.gepsSpliter1.Size = new System.Drawing.Size(5, 402);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Name = "pnlResult";
            this.pnlModule.Controls.Add(this.pnlResult);
            this.pnlModule.Controls.Add(this.gepsSpliter1);
            this.pnlModule.Controls.Add(this.mbFilter);
            this.pnlModule.Controls.Add(this.tbFilter);
            this.pnlModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModule.Name = "pnlModule";
            this.Controls.Add(this.pnlModule);
            this.pnlModule.BringToFront();
            this.Name = "GEPSQueryFrame";
            this.pnlFilter.ResumeLayout(false);
            this.mbFilter.ResumeLayout(false);
            this.pnlModule.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel pnlModule;
        public Braletor.GEPS.Controls.GEPSToolBar tbFilter;
        public Braletor.GEPS.ClientFramework.Templates.GEPSHeadPanel mbFilter;
        public System.Windows.Forms.Panel pnlFilter;
        public Braletor.GEPS.Controls.GEPSTabControl tcFilter;
        public DevExpress.XtraTab.XtraTabPage tpFilter;
        public System.Windows.Forms.Panel pnlFilterBtns;
        public System.Windows.Forms.Button btnFilter;
        public System.Windows.Forms.Splitter gepsSpliter1;
        public System.Windows.Forms.Panel pnlResult;
        public C1.Win.C1Command.C1Command c1CommandFilter;
        public C1.Win.C1Command.C1CommandLink clFilter;
        public Braletor.GSP.WinForm.Actions.GSPAction acFilter;
    }
}
