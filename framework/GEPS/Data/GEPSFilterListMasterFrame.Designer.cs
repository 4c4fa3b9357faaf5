namespace Braletor.GEPS.Data
{
    public partial class GEPSFilterListMasterFrame
    {
        /// <summary>The layout subclasses reach into: the side toolbar, the filter panel (tree, filter frame, filter
        /// button), the filter toolbar, the list's context menu.</summary>
        private void InitializeComponent()
        {
            this.c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
            this.c1SideToolBar = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1Commandbtn_MB = new C1.Win.C1Command.C1Command();
            this.c1btn_MB = new C1.Win.C1Command.C1CommandLink();
            this.mbPanel1 = new Braletor.GEPS.ClientFramework.Templates.GEPSHeadPanel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.tvFilterOrg = new System.Windows.Forms.TreeView();
            this.chkIncludeChild = new System.Windows.Forms.CheckBox();
            this.FilterFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFilter_MB = new System.Windows.Forms.Button();
            this.tbFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.acFilter = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandFilter = new C1.Win.C1Command.C1Command();
            this.btnFilter = new C1.Win.C1Command.C1CommandLink();
            this.pmList = new Braletor.C1Extension.C1ContextMenuPlus();
            this.mbPanel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.acFilter.Name = "acFilter";
            this.acFilter.Owner = this;
            this.acFilter.Text = "查询";
            this.acFilter.Executing += new System.EventHandler(this.acFilter_Executing);
            this.c1CommandFilter.Name = "c1CommandFilter";
            this.c1CommandFilter.Text = "查询";
            this.alModule.SetAction(this.c1CommandFilter, this.acFilter);
            this.alModule.SetAction(this.btnFilter_MB, this.acFilter);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFilter);
            this.c1Commandbtn_MB.Name = "c1Commandbtn_MB";
            this.c1Commandbtn_MB.Text = "筛选";
            this.c1Commandbtn_MB.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Commandbtn_MB_Click);
            this.c1btn_MB.Command = this.c1Commandbtn_MB;
            this.c1SideToolBar.CommandHolder = this.c1CommandHolder1;
            this.c1SideToolBar.Horizontal = false;
            this.c1SideToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SideToolBar.Name = "c1SideToolBar";
            this.c1CommandDock1.Controls.Add(this.c1SideToolBar);
            this.c1CommandDock1.Dock = System.Windows.Forms.DockStyle.Left;
            this.c1CommandDock1.Name = "c1CommandDock1";
            this.c1CommandDock1.Size = new System.Drawing.Size(29, 406);
            this.tvFilterOrg.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvFilterOrg.Height = 160;
            this.tvFilterOrg.HideSelection = false;
            this.tvFilterOrg.Name = "tvFilterOrg";
            this.tvFilterOrg.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFilterOrg_AfterSelect);
            this.chkIncludeChild.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIncludeChild.Name = "chkIncludeChild";
            this.chkIncludeChild.Text = "包含下级";
            this.chkIncludeChild.CheckedChanged += new System.EventHandler(this.chkIncludeChild_CheckedChanged);
            this.FilterFrame.Name = "FilterFrame";
            this.FilterFrame.Owner = this;
            this.FilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFilter_MB.Name = "btnFilter_MB";
            this.btnFilter_MB.Text = "查询";
            this.btnFilter_MB.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter_MB.Width = 75;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnFilter_MB);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 30;
            this.panel1.Name = "panel1";
            this.pnlFilter.Controls.Add(this.FilterFrame);
            this.pnlFilter.Controls.Add(this.panel1);
            this.pnlFilter.Controls.Add(this.chkIncludeChild);
            this.pnlFilter.Controls.Add(this.tvFilterOrg);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Name = "pnlFilter";
            this.mbPanel1.Controls.Add(this.pnlFilter);
            this.pnlFilter.BringToFront();
            this.mbPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.mbPanel1.Name = "mbPanel1";
            this.mbPanel1.Text = "筛选";
            this.mbPanel1.Size = new System.Drawing.Size(218, 406);
            this.tbFilter.CommandHolder = this.c1CommandHolder1;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Visible = false;
            this.tbFilter.Location = new System.Drawing.Point(0, 48);
            this.tbFilter.Size = new System.Drawing.Size(766, 24);
            this.dkModule.Controls.Add(this.tbFilter);
            this.btnFilter.Command = null;
            this.pmList.Name = "pmList";
            this.Controls.Add(this.mbPanel1);
            this.Controls.Add(this.c1CommandDock1);
            this.spStrech.BringToFront();
            this.Controls.SetChildIndex(this.dkModule, this.Controls.Count - 1);
            this.Name = "GEPSFilterListMasterFrame";
            this.panel1.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.mbPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public C1.Win.C1Command.C1CommandDock c1CommandDock1;
        public Braletor.GEPS.Controls.GEPSToolBar c1SideToolBar;
        public C1.Win.C1Command.C1Command c1Commandbtn_MB;
        public C1.Win.C1Command.C1CommandLink c1btn_MB;
        public Braletor.GEPS.ClientFramework.Templates.GEPSHeadPanel mbPanel1;
        public System.Windows.Forms.Panel pnlFilter;
        public System.Windows.Forms.TreeView tvFilterOrg;
        public System.Windows.Forms.CheckBox chkIncludeChild;
        public Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame FilterFrame;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnFilter_MB;
        public Braletor.GEPS.Controls.GEPSToolBar tbFilter;
        public Braletor.GSP.WinForm.Actions.GSPAction acFilter;
        public C1.Win.C1Command.C1Command c1CommandFilter;
        public C1.Win.C1Command.C1CommandLink btnFilter;
        public Braletor.C1Extension.C1ContextMenuPlus pmList;
    }
}
