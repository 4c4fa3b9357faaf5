namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    partial class GEPSSCJHTJDetailFrames
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbxDetail;
        protected internal Braletor.GEPS.Controls.GEPSTabControl pcDetail;
        protected internal DevExpress.XtraTab.XtraTabPage tsDetail;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acGenerateYSData;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acHZSelectedYSData;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acGenerateHZData;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acHZSelectedData;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acAddDWGC;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acDeleteDWGC;
        protected internal C1.Win.C1Command.C1Command c1commandGenerateYSData;
        protected internal C1.Win.C1Command.C1CommandLink tbnGenerateYSData;
        protected internal C1.Win.C1Command.C1Command c1commandHZSelectedYSData;
        protected internal C1.Win.C1Command.C1CommandLink tbnHZSelectedYSData;
        protected internal C1.Win.C1Command.C1Command c1commandGenerateHZData;
        protected internal C1.Win.C1Command.C1Command c1commandHZSelectedData;
        protected internal C1.Win.C1Command.C1CommandLink tbnGenerateHZData;
        protected internal C1.Win.C1Command.C1CommandLink tbnHZSelectedData;
        protected internal C1.Win.C1Command.C1Command c1commandAddDWGC;
        protected internal C1.Win.C1Command.C1CommandLink tbnAddDWGC;
        protected internal C1.Win.C1Command.C1Command c1commandDeleteDWGC;
        protected internal C1.Win.C1Command.C1CommandLink tbnDeleteDWGC;
        private Braletor.GEPS.Data.GEPSSubModel smHZData;
        private Braletor.GEPS.Data.GEPSSubModel smYSData;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSCJHTJDetailFrames));
            this.tbxDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.tbnGenerateYSData = new C1.Win.C1Command.C1CommandLink();
            this.c1commandGenerateYSData = new C1.Win.C1Command.C1Command();
            this.tbnHZSelectedYSData = new C1.Win.C1Command.C1CommandLink();
            this.c1commandHZSelectedYSData = new C1.Win.C1Command.C1Command();
            this.tbnGenerateHZData = new C1.Win.C1Command.C1CommandLink();
            this.c1commandGenerateHZData = new C1.Win.C1Command.C1Command();
            this.tbnHZSelectedData = new C1.Win.C1Command.C1CommandLink();
            this.c1commandHZSelectedData = new C1.Win.C1Command.C1Command();
            this.tbnAddDWGC = new C1.Win.C1Command.C1CommandLink();
            this.c1commandAddDWGC = new C1.Win.C1Command.C1Command();
            this.tbnDeleteDWGC = new C1.Win.C1Command.C1CommandLink();
            this.c1commandDeleteDWGC = new C1.Win.C1Command.C1Command();
            this.pcDetail = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tsDetail = new DevExpress.XtraTab.XtraTabPage();
            this.acGenerateYSData = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acHZSelectedYSData = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acGenerateHZData = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acHZSelectedData = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAddDWGC = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeleteDWGC = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smHZData = new Braletor.GEPS.Data.GEPSSubModel();
            this.smYSData = new Braletor.GEPS.Data.GEPSSubModel();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.pcDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acGenerateYSData);
            this.alModuleDetail.Actions.Add(this.acHZSelectedYSData);
            this.alModuleDetail.Actions.Add(this.acGenerateHZData);
            this.alModuleDetail.Actions.Add(this.acHZSelectedData);
            this.alModuleDetail.Actions.Add(this.acAddDWGC);
            this.alModuleDetail.Actions.Add(this.acDeleteDWGC);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1commandGenerateYSData);
            this.c1chModuleDetail.Commands.Add(this.c1commandHZSelectedYSData);
            this.c1chModuleDetail.Commands.Add(this.c1commandGenerateHZData);
            this.c1chModuleDetail.Commands.Add(this.c1commandHZSelectedData);
            this.c1chModuleDetail.Commands.Add(this.c1commandAddDWGC);
            this.c1chModuleDetail.Commands.Add(this.c1commandDeleteDWGC);
            // 
            // tbxDetail
            // 
            this.tbxDetail.AccessibleName = "Tool Bar";
            this.tbxDetail.AutoSize = false;
            this.tbxDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxDetail.BackgroundImage")));
            this.tbxDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxDetail.CommandHolder = this.c1chModuleDetail;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnGenerateYSData,
            this.tbnHZSelectedYSData,
            this.tbnGenerateHZData,
            this.tbnHZSelectedData,
            this.tbnAddDWGC,
            this.tbnDeleteDWGC});
            this.tbxDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbxDetail.Location = new System.Drawing.Point(0, 351);
            this.tbxDetail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbxDetail.Movable = false;
            this.tbxDetail.Name = "tbxDetail";
            this.tbxDetail.Size = new System.Drawing.Size(839, 24);
            this.tbxDetail.Text = "c1ToolBar1";
            this.tbxDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // tbnGenerateYSData
            // 
            this.tbnGenerateYSData.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnGenerateYSData.Command = this.c1commandGenerateYSData;
            this.alModuleDetail.SetAction(this.c1commandGenerateYSData, this.acGenerateYSData);
            this.c1commandGenerateYSData.Image = ((System.Drawing.Image)(resources.GetObject("c1commandGenerateYSData.Image")));
            this.c1commandGenerateYSData.Name = "c1commandGenerateYSData";
            this.c1commandGenerateYSData.Text = "汇总预算数据";
            // 
            // tbnHZSelectedYSData
            // 
            this.tbnHZSelectedYSData.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnHZSelectedYSData.Command = this.c1commandHZSelectedYSData;
            this.tbnHZSelectedYSData.SortOrder = 1;
            this.alModuleDetail.SetAction(this.c1commandHZSelectedYSData, this.acHZSelectedYSData);
            this.c1commandHZSelectedYSData.Image = ((System.Drawing.Image)(resources.GetObject("c1commandHZSelectedYSData.Image")));
            this.c1commandHZSelectedYSData.Name = "c1commandHZSelectedYSData";
            this.c1commandHZSelectedYSData.Text = "汇总选中节点预算数据";
            // 
            // tbnGenerateHZData
            // 
            this.tbnGenerateHZData.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnGenerateHZData.Command = this.c1commandGenerateHZData;
            this.tbnGenerateHZData.SortOrder = 2;
            this.alModuleDetail.SetAction(this.c1commandGenerateHZData, this.acGenerateHZData);
            this.c1commandGenerateHZData.Image = ((System.Drawing.Image)(resources.GetObject("c1commandGenerateHZData.Image")));
            this.c1commandGenerateHZData.Name = "c1commandGenerateHZData";
            this.c1commandGenerateHZData.Text = "汇总下级上报数据";
            // 
            // tbnHZSelectedData
            // 
            this.tbnHZSelectedData.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnHZSelectedData.Command = this.c1commandHZSelectedData;
            this.tbnHZSelectedData.SortOrder = 3;
            this.alModuleDetail.SetAction(this.c1commandHZSelectedData, this.acHZSelectedData);
            this.c1commandHZSelectedData.Image = ((System.Drawing.Image)(resources.GetObject("c1commandHZSelectedData.Image")));
            this.c1commandHZSelectedData.Name = "c1commandHZSelectedData";
            this.c1commandHZSelectedData.Text = "汇总选中机构上报数据";
            // 
            // tbnAddDWGC
            // 
            this.tbnAddDWGC.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnAddDWGC.Command = this.c1commandAddDWGC;
            this.tbnAddDWGC.Delimiter = true;
            this.tbnAddDWGC.SortOrder = 4;
            this.alModuleDetail.SetAction(this.c1commandAddDWGC, this.acAddDWGC);
            this.c1commandAddDWGC.Image = ((System.Drawing.Image)(resources.GetObject("c1commandAddDWGC.Image")));
            this.c1commandAddDWGC.Name = "c1commandAddDWGC";
            this.c1commandAddDWGC.Text = "选择项目/单位工程";
            // 
            // tbnDeleteDWGC
            // 
            this.tbnDeleteDWGC.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnDeleteDWGC.Command = this.c1commandDeleteDWGC;
            this.tbnDeleteDWGC.SortOrder = 5;
            this.alModuleDetail.SetAction(this.c1commandDeleteDWGC, this.acDeleteDWGC);
            this.c1commandDeleteDWGC.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDeleteDWGC.Image")));
            this.c1commandDeleteDWGC.Name = "c1commandDeleteDWGC";
            this.c1commandDeleteDWGC.Text = "删除项目/单位工程";
            // 
            // pcDetail
            // 
            this.pcDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcDetail.Appearance.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcDetail.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcDetail.Cursor = System.Windows.Forms.Cursors.Default;
            this.pcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcDetail.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.pcDetail.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.pcDetail.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.pcDetail.Location = new System.Drawing.Point(0, 0);
            this.pcDetail.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.pcDetail.Name = "pcDetail";
            this.pcDetail.PaintStyleName = "Flat";
            this.pcDetail.SelectedTabPage = this.tsDetail;
            this.pcDetail.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.pcDetail.Size = new System.Drawing.Size(839, 351);
            this.pcDetail.TabIndex = 2;
            this.pcDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsDetail});
            // 
            // tsDetail
            // 
            this.tsDetail.Name = "tsDetail";
            this.tsDetail.Size = new System.Drawing.Size(839, 327);
            this.tsDetail.Text = "产值规模明细";
            // 
            // acGenerateYSData
            // 
            this.acGenerateYSData.EnableExpr = null;
            this.acGenerateYSData.Image = ((System.Drawing.Image)(resources.GetObject("acGenerateYSData.Image")));
            this.acGenerateYSData.ImageIndex = 15;
            this.acGenerateYSData.Name = "acGenerateYSData";
            this.acGenerateYSData.Owner = this;
            this.acGenerateYSData.Text = "汇总预算数据";
            this.acGenerateYSData.VisibleExpr = null;
            this.acGenerateYSData.Executing += new System.EventHandler(this.acGenerateYSDataExecut);
            this.acGenerateYSData.EnableExpr = "@dsModule.Canmodify";
            // 
            // acHZSelectedYSData
            // 
            this.acHZSelectedYSData.EnableExpr = null;
            this.acHZSelectedYSData.Image = ((System.Drawing.Image)(resources.GetObject("acHZSelectedYSData.Image")));
            this.acHZSelectedYSData.ImageIndex = 15;
            this.acHZSelectedYSData.Name = "acHZSelectedYSData";
            this.acHZSelectedYSData.Owner = this;
            this.acHZSelectedYSData.Text = "汇总选中节点预算数据";
            this.acHZSelectedYSData.VisibleExpr = null;
            this.acHZSelectedYSData.Executing += new System.EventHandler(this.acHZSelectedYSDataExecut);
            this.acHZSelectedYSData.EnableExpr = "@dsModule.Canmodify";
            // 
            // acGenerateHZData
            // 
            this.acGenerateHZData.EnableExpr = null;
            this.acGenerateHZData.Image = ((System.Drawing.Image)(resources.GetObject("acGenerateHZData.Image")));
            this.acGenerateHZData.ImageIndex = 15;
            this.acGenerateHZData.Name = "acGenerateHZData";
            this.acGenerateHZData.Owner = this;
            this.acGenerateHZData.Text = "汇总下级上报数据";
            this.acGenerateHZData.VisibleExpr = null;
            this.acGenerateHZData.Executing += new System.EventHandler(this.acGenerateHZDataExecut);
            this.acGenerateHZData.EnableExpr = "@dsModule.Canmodify";
            // 
            // acHZSelectedData
            // 
            this.acHZSelectedData.EnableExpr = null;
            this.acHZSelectedData.Image = ((System.Drawing.Image)(resources.GetObject("acHZSelectedData.Image")));
            this.acHZSelectedData.ImageIndex = 15;
            this.acHZSelectedData.Name = "acHZSelectedData";
            this.acHZSelectedData.Owner = this;
            this.acHZSelectedData.Text = "汇总选中机构上报数据";
            this.acHZSelectedData.VisibleExpr = null;
            this.acHZSelectedData.Executing += new System.EventHandler(this.acHZSelectedDataExecut);
            this.acHZSelectedData.EnableExpr = "@dsModule.Canmodify";
            // 
            // acAddDWGC
            // 
            this.acAddDWGC.EnableExpr = null;
            this.acAddDWGC.Image = ((System.Drawing.Image)(resources.GetObject("acAddDWGC.Image")));
            this.acAddDWGC.ImageIndex = 6;
            this.acAddDWGC.Name = "acAddDWGC";
            this.acAddDWGC.Owner = this;
            this.acAddDWGC.Text = "选择项目/单位工程";
            this.acAddDWGC.VisibleExpr = null;
            this.acAddDWGC.Executing += new System.EventHandler(this.acAddDWGCExecut);
            this.acAddDWGC.EnableExpr = "@dsModule.Canmodify";
            // 
            // acDeleteDWGC
            // 
            this.acDeleteDWGC.EnableExpr = null;
            this.acDeleteDWGC.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteDWGC.Image")));
            this.acDeleteDWGC.ImageIndex = 7;
            this.acDeleteDWGC.Name = "acDeleteDWGC";
            this.acDeleteDWGC.Owner = this;
            this.acDeleteDWGC.Text = "删除项目/单位工程";
            this.acDeleteDWGC.VisibleExpr = null;
            this.acDeleteDWGC.Executing += new System.EventHandler(this.acDeleteDWGCExecut);
            this.acDeleteDWGC.EnableExpr = "@dsModule.Canmodify";
            // 
            // smHZData
            // 
            this.smHZData.ModuleCode = null;
            this.smHZData.Name = "smHZData";
            this.smHZData.Owner = this;
            this.smHZData.PersistentValue = "HZData.sml";
            // 
            // smYSData
            // 
            this.smYSData.ModuleCode = null;
            this.smYSData.Name = "smYSData";
            this.smYSData.Owner = this;
            this.smYSData.PersistentValue = "YSData.sml";
            // 
            // GEPSSCJHTJDetailFrames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pcDetail);
            this.Controls.Add(this.tbxDetail);
            this.Name = "GEPSSCJHTJDetailFrames";
            this.Size = new System.Drawing.Size(839, 375);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.pcDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
