using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework.Controls;


namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    public partial class GEPSJGZLZJMLZLDetailFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        //控件
        protected internal System.Windows.Forms.Panel pnlGCZL;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ZLMLDetailFrame = new GEPSJGZLZJMLDetailFrame();
            this.pnlGCZL = new System.Windows.Forms.Panel();
            this.sccJGZLZJMLZL = new DevExpress.XtraEditors.SplitContainerControl();
            this.tcML = new DevExpress.XtraTab.XtraTabControl();
            this.tpML = new DevExpress.XtraTab.XtraTabPage();
            this.tcZL = new DevExpress.XtraTab.XtraTabControl();
            this.tpZL = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccJGZLZJMLZL)).BeginInit();
            this.sccJGZLZJMLZL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcML)).BeginInit();
            this.tcML.SuspendLayout();
            this.tpML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcZL)).BeginInit();
            this.tcZL.SuspendLayout();
            this.tpZL.SuspendLayout();
            this.SuspendLayout();
            // 
            // ZLMLDetailFrame
            // 
            this.ZLMLDetailFrame.Caption = "卷内目录";
            this.ZLMLDetailFrame.ConfigPath = null;
            this.ZLMLDetailFrame.CurrentAJRecord = null;
            this.ZLMLDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZLMLDetailFrame.Instructions = null;
            this.ZLMLDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.ZLMLDetailFrame.Name = "ZLMLDetailFrame";
            this.ZLMLDetailFrame.Owner = this;
            this.ZLMLDetailFrame.Size = new System.Drawing.Size(794, 422);
            this.ZLMLDetailFrame.TabIndex = 0;
            // 
            // pnlGCZL
            // 
            this.pnlGCZL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGCZL.Location = new System.Drawing.Point(0, 0);
            this.pnlGCZL.Name = "pnlGCZL";
            this.pnlGCZL.Size = new System.Drawing.Size(144, 422);
            this.pnlGCZL.TabIndex = 2;
            this.pnlGCZL.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGCZL_Paint);
            // 
            // sccJGZLZJMLZL
            // 
            this.sccJGZLZJMLZL.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.sccJGZLZJMLZL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccJGZLZJMLZL.Location = new System.Drawing.Point(0, 0);
            this.sccJGZLZJMLZL.Name = "sccJGZLZJMLZL";
            this.sccJGZLZJMLZL.Panel1.Controls.Add(this.tcML);
            this.sccJGZLZJMLZL.Panel1.Text = "Panel1";
            this.sccJGZLZJMLZL.Panel2.Controls.Add(this.tcZL);
            this.sccJGZLZJMLZL.Panel2.Text = "Panel2";
            this.sccJGZLZJMLZL.Size = new System.Drawing.Size(955, 449);
            this.sccJGZLZJMLZL.SplitterPosition = 800;
            this.sccJGZLZJMLZL.TabIndex = 3;
            this.sccJGZLZJMLZL.Text = "splitContainerControl1";
            // 
            // tcML
            // 
            this.tcML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcML.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tcML.Location = new System.Drawing.Point(0, 0);
            this.tcML.Name = "tcML";
            this.tcML.SelectedTabPage = this.tpML;
            this.tcML.Size = new System.Drawing.Size(800, 449);
            this.tcML.TabIndex = 1;
            this.tcML.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpML});
            // 
            // tpML
            // 
            this.tpML.Controls.Add(this.ZLMLDetailFrame);
            this.tpML.Name = "tpML";
            this.tpML.Size = new System.Drawing.Size(794, 422);
            this.tpML.Text = "卷内目录";
            // 
            // tcZL
            // 
            this.tcZL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZL.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tcZL.Location = new System.Drawing.Point(0, 0);
            this.tcZL.Name = "tcZL";
            this.tcZL.SelectedTabPage = this.tpZL;
            this.tcZL.Size = new System.Drawing.Size(150, 449);
            this.tcZL.TabIndex = 0;
            this.tcZL.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpZL});
            // 
            // tpZL
            // 
            this.tpZL.Controls.Add(this.pnlGCZL);
            this.tpZL.Name = "tpZL";
            this.tpZL.Size = new System.Drawing.Size(144, 422);
            this.tpZL.Text = "资料明细";
            // 
            // GEPSJGZLZJMLZLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.sccJGZLZJMLZL);
            this.Name = "GEPSJGZLZJMLZLDetailFrame";
            this.Size = new System.Drawing.Size(955, 449);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccJGZLZJMLZL)).EndInit();
            this.sccJGZLZJMLZL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcML)).EndInit();
            this.tcML.ResumeLayout(false);
            this.tpML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcZL)).EndInit();
            this.tcZL.ResumeLayout(false);
            this.tpZL.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        protected internal GEPSJGZLZJMLDetailFrame ZLMLDetailFrame;
        private DevExpress.XtraEditors.SplitContainerControl sccJGZLZJMLZL;
        private DevExpress.XtraTab.XtraTabControl tcML;
        private DevExpress.XtraTab.XtraTabPage tpML;
        private DevExpress.XtraTab.XtraTabControl tcZL;
        private DevExpress.XtraTab.XtraTabPage tpZL;
    }
}
