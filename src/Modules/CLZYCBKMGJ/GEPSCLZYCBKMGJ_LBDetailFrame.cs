/*
 * Shows the rows of table CL_CLLBZD in a grid with a toolbar for expand-all, collapse-all and
 * reset actions. InitializeComponent links sub-model smCLLBModule to the "Business" database, then
 * to tblLB, vpiLB, dsLB and finally grid ggLB. The command log also targets that model. OnInit
 * then repoints the model's persistent path and filters rows by the module's OrgID. After each
 * load the grid is collapsed to level 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.CLZYCBKMGJ
{
    /// <summary>
    /// 类别明细视图
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSCLZYCBKMGJ_LBDetailFrame : GEPSModuleDetailFrame
    {
        private IContainer components = null;
        protected internal GSPDBStreamCommandLog clCLLBModule;
        protected internal GSPDatabase dbCLLBModule;
        protected internal GEPSDataSource dsLB;
        protected internal GSPViewProviderItem vpiLB;
        protected internal GEPSSubModel smCLLBModule;
        protected internal Panel pnlLB;
        protected internal GSPTable tblLB;
        protected internal Braletor.GEPS.Controls.GEPSToolbarDock tbxdockLB;
        protected internal Braletor.GEPS.Controls.GEPSToolBar gepsToolBar1;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridExpandAction acExpandAll;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridCollapseAction acCollapseAll;
        protected internal C1.Win.C1Command.C1Command c1CommandCollapseAll;
        protected internal C1.Win.C1Command.C1Command c1CommandExpandAll;
        protected internal C1.Win.C1Command.C1CommandLink c1btnExpandAll;
        protected internal C1.Win.C1Command.C1CommandLink c1btnCollapseAll;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggLB;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acLBReset;
        protected internal C1.Win.C1Command.C1CommandLink c1btnLBReset;
        protected internal C1.Win.C1Command.C1Command c1CommandLBReset;

        public GEPSCLZYCBKMGJ_LBDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据模型
        /// </summary>
        public override GSPModelProvider BizModel
        {
            get
            {
                // The database, table and command log are all bound to this sub-model.
                return smCLLBModule;
            }
        }

        protected override void OnInit()
        {
            // A ConfigPath of "X" gives "X.CLLBData". This replaces the "CLLBData.sml" set in
            // InitializeComponent, so it must run after construction.
            smCLLBModule.PersistentValue = string.Format("{0}.{1}", ((Braletor.GEPS.ClientFramework.Core.IGEPSFrame)Module).ConfigPath, "CLLBData");
            // Clearing first stops repeated init calls from stacking duplicate OrgID parameters.
            smCLLBModule.Parameters.Clear();
            GEPSDBUtils.AddIntegerFilterParameter(smCLLBModule, "OrgID", ModuleContext.OrgID, true);          
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // This runs after the base load, so the grid already holds rows to collapse.
            ggLB.CollapseAll(1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void acLBReset_Updating(object sender, EventArgs e)
        {
            // Runs on every Updating event, so the button follows the frame's current edit state.
            acLBReset.Enabled = ModuleFrame.CanModify();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSCLZYCBKMGJ_LBDetailFrame));
            clCLLBModule = new GSPDBStreamCommandLog();
            smCLLBModule = new GEPSSubModel();
            dbCLLBModule = new GSPDatabase();
            dsLB = new GEPSDataSource();
            vpiLB = new GSPViewProviderItem();
            tblLB = new GSPTable();
            pnlLB = new Panel();
            ggLB = new Braletor.GEPS.Controls.GEPSGrid();
            tbxdockLB = new Braletor.GEPS.Controls.GEPSToolbarDock();
            gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            c1btnExpandAll = new C1.Win.C1Command.C1CommandLink();
            c1CommandExpandAll = new C1.Win.C1Command.C1Command();
            c1btnCollapseAll = new C1.Win.C1Command.C1CommandLink();
            c1CommandCollapseAll = new C1.Win.C1Command.C1Command();
            c1btnLBReset = new C1.Win.C1Command.C1CommandLink();
            c1CommandLBReset = new C1.Win.C1Command.C1Command();
            acExpandAll = new Braletor.GSP.WinForm.Actions.GSPGridExpandAction();
            acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
            acLBReset = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((ISupportInitialize)alModuleDetail).BeginInit();
            ((ISupportInitialize)c1chModuleDetail).BeginInit();
            pnlLB.SuspendLayout();
            ((ISupportInitialize)tbxdockLB).BeginInit();
            tbxdockLB.SuspendLayout();
            SuspendLayout();
            // 
            // alModuleDetail
            // 
            alModuleDetail.Actions.Add(acExpandAll);
            alModuleDetail.Actions.Add(acCollapseAll);
            alModuleDetail.Actions.Add(acLBReset);
            // 
            // c1chModuleDetail
            // 
            c1chModuleDetail.Commands.Add(c1CommandCollapseAll);
            c1chModuleDetail.Commands.Add(c1CommandExpandAll);
            c1chModuleDetail.Commands.Add(c1CommandLBReset);
            // 
            // clCLLBModule
            // 
            clCLLBModule.Name = "clCLLBModule";
            clCLLBModule.Owner = this;
            clCLLBModule.TargetModel = smCLLBModule;
            // 
            // smCLLBModule
            // 
            smCLLBModule.ModuleCode = null;
            smCLLBModule.Name = "6a8d0174-1918-42ad-bc21-5ffe1ab89ee1";
            smCLLBModule.Owner = this;
            smCLLBModule.PersistentValue = "CLLBData.sml";
            // 
            // dbCLLBModule
            // 
            dbCLLBModule.DatabaseName = "Business";
            dbCLLBModule.Model = smCLLBModule;
            dbCLLBModule.Name = "dbCLLBModule";
            dbCLLBModule.Owner = this;
            // 
            // dsLB
            // 
            dsLB.Name = "dsLB";
            dsLB.Owner = this;
            dsLB.ViewProviders.Insert(0, vpiLB);
            // 
            // vpiLB
            // 
            vpiLB.Filter = "";
            vpiLB.ForeignKeyFieldName = "";
            vpiLB.MasterPrimaryKeyFieldName = "";
            vpiLB.Name = "vpiLB";
            vpiLB.Owner = dsLB.ViewProviders;
            vpiLB.ParentKeyFieldName = "";
            vpiLB.PrimaryKeyFieldName = "";
            vpiLB.ViewProvider = tblLB;
            // 
            // tblLB
            // 
            tblLB.Database = dbCLLBModule;
            tblLB.Name = "tblLB";
            tblLB.Owner = this;
            tblLB.TableName = "CL_CLLBZD";
            // 
            // pnlLB
            // 
            pnlLB.Controls.Add(ggLB);
            pnlLB.Controls.Add(tbxdockLB);
            pnlLB.Dock = DockStyle.Fill;
            pnlLB.Location = new System.Drawing.Point(0, 0);
            pnlLB.Name = "pnlLB";
            pnlLB.Size = new System.Drawing.Size(319, 497);
            pnlLB.TabIndex = 0;
            // 
            // ggLB
            // 
            ggLB.ConfigPath = null;
            ggLB.DataSource = dsLB;
            ggLB.Dock = DockStyle.Fill;
            ggLB.EnableExpr = null;
            ggLB.ExtendObject = null;
            ggLB.GridName = null;
            ggLB.imageList = null;
            ggLB.InLoadRowState = false;
            ggLB.Location = new System.Drawing.Point(0, 32);
            ggLB.Name = "ggLB";
            ggLB.Owner = this;
            ggLB.PersistentStyle = (PersistentStyle)1;
            ggLB.PersistentValue = "LB.GSF";
            ggLB.ReadonlyExpr = null;
            ggLB.Size = new System.Drawing.Size(319, 465);
            ggLB.TabIndex = 1;
            ggLB.Text = "ggLB";
            ggLB.VisibleExpr = null;
            // 
            // tbxdockLB
            // 
            tbxdockLB.AllowFloat = false;
            tbxdockLB.AutoDockBottom = false;
            tbxdockLB.AutoDockRight = false;
            tbxdockLB.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tbxdockLB.BackColor = System.Drawing.Color.Transparent;
            tbxdockLB.BackgroundImage = (System.Drawing.Image)resources.GetObject("tbxdockLB.BackgroundImage");
            tbxdockLB.Controls.Add(gepsToolBar1);
            tbxdockLB.Id = 1;
            tbxdockLB.Location = new System.Drawing.Point(0, 0);
            tbxdockLB.Name = "tbxdockLB";
            tbxdockLB.Size = new System.Drawing.Size(319, 32);
            // 
            // gepsToolBar1
            // 
            gepsToolBar1.AccessibleName = "Tool Bar";
            gepsToolBar1.BackgroundImage = (System.Drawing.Image)resources.GetObject("gepsToolBar1.BackgroundImage");
            gepsToolBar1.BackgroundImageLayout = ImageLayout.Stretch;
            gepsToolBar1.Border.BottomEdge = false;
            gepsToolBar1.Border.LeftEdge = false;
            gepsToolBar1.Border.RightEdge = false;
            gepsToolBar1.Border.TopEdge = false;
            gepsToolBar1.Border.Width = 0;
            gepsToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
            gepsToolBar1.CommandHolder = c1chModuleDetail;
            gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { c1btnExpandAll, c1btnCollapseAll, c1btnLBReset });
            gepsToolBar1.Location = new System.Drawing.Point(0, 0);
            gepsToolBar1.Margin = new Padding(0);
            gepsToolBar1.Movable = false;
            gepsToolBar1.Name = "gepsToolBar1";
            gepsToolBar1.Size = new System.Drawing.Size(286, 24);
            gepsToolBar1.Text = "tbxLB";
            gepsToolBar1.VisualStyle = (C1.Win.C1Command.VisualStyle)0;
            gepsToolBar1.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1btnExpandAll
            // 
            c1btnExpandAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            c1btnExpandAll.Command = c1CommandExpandAll;
            c1btnExpandAll.OwnerDraw = true;
            // 
            // c1CommandExpandAll
            // 
            alModuleDetail.SetAction(c1CommandExpandAll, acExpandAll);
            c1CommandExpandAll.Image = (System.Drawing.Image)resources.GetObject("c1CommandExpandAll.Image");
            c1CommandExpandAll.Name = "c1CommandExpandAll";
            c1CommandExpandAll.Text = "全部展开";
            // 
            // c1btnCollapseAll
            // 
            c1btnCollapseAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            c1btnCollapseAll.Command = c1CommandCollapseAll;
            c1btnCollapseAll.OwnerDraw = true;
            c1btnCollapseAll.SortOrder = 1;
            // 
            // c1CommandCollapseAll
            // 
            alModuleDetail.SetAction(c1CommandCollapseAll, acCollapseAll);
            c1CommandCollapseAll.Image = (System.Drawing.Image)resources.GetObject("c1CommandCollapseAll.Image");
            c1CommandCollapseAll.Name = "c1CommandCollapseAll";
            c1CommandCollapseAll.Text = "全部折叠";
            // 
            // c1btnLBReset
            // 
            c1btnLBReset.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            c1btnLBReset.Command = c1CommandLBReset;
            c1btnLBReset.OwnerDraw = true;
            c1btnLBReset.SortOrder = 2;
            // 
            // c1CommandLBReset
            // 
            alModuleDetail.SetAction(c1CommandLBReset, acLBReset);
            c1CommandLBReset.Image = (System.Drawing.Image)resources.GetObject("c1CommandLBReset.Image");
            c1CommandLBReset.Name = "c1CommandLBReset";
            c1CommandLBReset.Text = "恢复类别默认值";
            // 
            // acExpandAll
            // 
            acExpandAll.EnableExpr = null;
            acExpandAll.ExpandType = (Braletor.GSP.WinForm.Actions.GSPExpandType)1;
            acExpandAll.Grid = ggLB;
            acExpandAll.Image = (System.Drawing.Image)resources.GetObject("acExpandAll.Image");
            acExpandAll.ImageIndex = 31;
            acExpandAll.Name = "acExpandAll";
            acExpandAll.Owner = this;
            acExpandAll.Text = "全部展开";
            acExpandAll.VisibleExpr = null;
            // 
            // acCollapseAll
            // 
            acCollapseAll.CollapseType = (Braletor.GSP.WinForm.Actions.GSPCollapseType)1;
            acCollapseAll.EnableExpr = null;
            acCollapseAll.Grid = ggLB;
            acCollapseAll.Image = (System.Drawing.Image)resources.GetObject("acCollapseAll.Image");
            acCollapseAll.ImageIndex = 30;
            acCollapseAll.Name = "acCollapseAll";
            acCollapseAll.Owner = this;
            acCollapseAll.Text = "全部折叠";
            acCollapseAll.VisibleExpr = null;
            // 
            // acLBReset
            // 
            acLBReset.EnableExpr = "@dsModule.CanModify";
            acLBReset.Image = (System.Drawing.Image)resources.GetObject("acLBReset.Image");
            acLBReset.ImageIndex = 35;
            acLBReset.Name = "acLBReset";
            acLBReset.Owner = this;
            acLBReset.Text = "恢复类别默认值";
            acLBReset.VisibleExpr = "not @dsModule.EntGroup";
            acLBReset.Updating += new EventHandler(acLBReset_Updating);
            // 
            // GEPSCLZYCBKMGJ_LBDetailFrame
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlLB);
            Name = "GEPSCLZYCBKMGJ_LBDetailFrame";
            Size = new System.Drawing.Size(319, 497);
            ((ISupportInitialize)alModuleDetail).EndInit();
            ((ISupportInitialize)c1chModuleDetail).EndInit();
            pnlLB.ResumeLayout(false);
            ((ISupportInitialize)tbxdockLB).EndInit();
            tbxdockLB.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
