/*
 * Extends a detail grid frame with a toolbar action that passes the current detail record to
 * GEPSGYSWithLBFrame.AddGYS. It also adds a hidden second grid, ggDetail, which is used for report
 * output. InitializeComponent hooks the action's Executing event to acUpdateHZDWExecute. The
 * action is enabled only while @dsBillList is not null. OnLoadData binds ggDetail to grgDetail's
 * first data source after the base load. OnDefineReport registers ggDetail before the base
 * definition runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.Business.Modules.GYSML;

namespace Braletor.GEPS.Business.Modules.XMBJQKDC
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.UserControl, Key = "TGEPSXMBJQKDCYZQKDetailFrame", DisplayName = "项目背景情况调查 业主基本情况 细表 ")]
    public class GEPSXMBJQKDCYZQKDetailFrame : GEPSBillRecordGridDetailFrame
    {
        public void acUpdateHZDWExecute(object Sender, System.EventArgs e)
        {
            IGSPRecord record = this.grgDetail.GetCurRecord();
            // The module code comes from the HZDWModuleCode config value. The mapping string is
            // passed as is; entries without '=' name a single field.
            GEPSGYSWithLBFrame.AddGYS(record, this.GetConfigStrVal("HZDWModuleCode"),
                "BM=DWBM;MC=DWMC;FZR=FRDB;LXDH;ZCZJ;GM=GSGM;QYXZ=JSDWQYXZ",
                this.ModuleContext);
            // The confirmation appears once AddGYS returns without throwing.
            MsgBox.PromptDlg("已同步到客户名录");
        }

        public GEPSXMBJQKDCYZQKDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            // ggDetail is never visible, so it serves only as the grid the report is built from.
            reportDefine.DefineGrid(ggDetail, null);
            base.OnDefineReport(reportDefine);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // When grgDetail has no data sources, ggDetail keeps a null DataSource and stays
            // inactive.
            if (this.grgDetail.DataSourceList.Count > 0)
            {
                ggDetail.DataSource = this.grgDetail.DataSourceList[0].DataSource;
                ggDetail.PersistentValue = "YZQK.LEF";
                ggDetail.Active = true;
            }
        }

        #region CONTAINER

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "GSP WinForm Designer generated code"

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMBJQKDCYZQKDetailFrame));
            this.c1btnUpdateHZDW = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandUpdateHZDW = new C1.Win.C1Command.C1Command();
            this.acUpdateHZDW = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.ggDetail = new Braletor.GEPS.Controls.GEPSGrid();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnUpdateHZDW});
            this.tbxDetail.Location = new System.Drawing.Point(0, 314);
            this.tbxDetail.Size = new System.Drawing.Size(723, 24);
            this.grgDetail.Size = new System.Drawing.Size(723, 314);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acUpdateHZDW);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1CommandUpdateHZDW});
            // 
            // c1btnUpdateHZDW
            // 
            this.c1btnUpdateHZDW.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnUpdateHZDW.Command = this.c1CommandUpdateHZDW;
            // 
            // c1CommandUpdateHZDW
            // 
            this.alModuleDetail.SetAction(this.c1CommandUpdateHZDW, this.acUpdateHZDW);
            this.c1CommandUpdateHZDW.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnUpdateHZDW.Image")));
            this.c1CommandUpdateHZDW.Name = "c1CommandUpdateHZDW";
            this.c1CommandUpdateHZDW.Text = "同步到客户名录";
            // 
            // acUpdateHZDW
            // 
            this.acUpdateHZDW.EnableExpr = "not IsNull(@dsBillList)";
            this.acUpdateHZDW.Image = ((System.Drawing.Image)(resources.GetObject("acUpdateHZDW.Image")));
            this.acUpdateHZDW.ImageIndex = 69;
            this.acUpdateHZDW.Name = "acUpdateHZDW";
            this.acUpdateHZDW.Owner = this;
            this.acUpdateHZDW.Text = "同步到客户名录";
            this.acUpdateHZDW.VisibleExpr = null;
            this.acUpdateHZDW.Executing += new System.EventHandler(acUpdateHZDWExecute);
            // 
            // ggDetail
            // 
            this.ggDetail.ConfigPath = null;
            this.ggDetail.DataSource = null;
            this.ggDetail.EnableExpr = null;
            this.ggDetail.ExtendObject = null;
            this.ggDetail.GridName = null;
            this.ggDetail.imageList = null;
            this.ggDetail.InLoadRowState = false;
            this.ggDetail.Location = new System.Drawing.Point(335, 193);
            this.ggDetail.Name = "ggDetail";
            this.ggDetail.Owner = this;
            this.ggDetail.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Default;
            this.ggDetail.PersistentValue = null;
            this.ggDetail.ReadonlyExpr = null;
            this.ggDetail.Size = new System.Drawing.Size(360, 100);
            this.ggDetail.TabIndex = 2;
            this.ggDetail.Text = "ggDetail";
            this.ggDetail.Visible = false;
            this.ggDetail.VisibleExpr = null;
            // 
            // GEPSXMBJQKDCYZQKDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ggDetail);
            this.Name = "GEPSXMBJQKDCYZQKDetailFrame";
            this.Size = new System.Drawing.Size(723, 338);
            this.Controls.SetChildIndex(this.ggDetail, 0);
            this.Controls.SetChildIndex(this.tbxDetail, 0);
            this.Controls.SetChildIndex(this.grgDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        C1.Win.C1Command.C1CommandLink c1btnUpdateHZDW;
        C1.Win.C1Command.C1Command c1CommandUpdateHZDW;
    	private Braletor.GSP.WinForm.Actions.GSPAction acUpdateHZDW;
        private Braletor.GEPS.Controls.GEPSGrid ggDetail;
        #endregion
    }
}
