#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Filters
{
    partial class GEPSXMFilterDetailFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RootOrgID
        {
            get
            {
                if (rootOrgID > 0)
                {
                    return rootOrgID;
                }
                return this.Module.ModuleContext.OrgID;
            }
            set
            {
                rootOrgID = value;
            }
        }

        int rootOrgID = -1;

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

        private void acSelectHT_Executing(object sender, EventArgs e)
        {
            Business.Editors.DW.GEPSDWMultiSelectPopupEditor.Execute(this.Module, this, this.tblFilter.TableIntf as IGSPView, "选择项目", "!XMID;MC=Name", Common.GEPSDWSelectType.DWXMXM, new List<int>(), new List<int>(), Common.GEPSDataScope.Private, Common.GEPSOrgSelectScope.Online, Common.GEPSOrgSelectScope.CorpAndCurr, RootOrgID);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.ggGrid.Active = true;
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMFilterDetailFrame));
            this.tbFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolder = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandSelectHT = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectHT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.ggGrid = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsXM = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
            this.acSelectXM = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.adDelete = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
            this.SuspendLayout();
            // 
            // alFilterDetail
            // 
            this.alFilterDetail.Actions.Add(this.acSelectXM);
            this.alFilterDetail.Actions.Add(this.adDelete);
            // 
            // tbFilter
            // 
            this.tbFilter.AccessibleName = "Tool Bar";
            this.tbFilter.AutoSize = false;
            this.tbFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbFilter.CommandHolder = this.c1CommandHolder;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectHT,
            this.c1CommandLinkDelete});
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tbFilter.Movable = false;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(320, 24);
            this.tbFilter.Text = "gepsToolBar1";
            this.tbFilter.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            this.tbFilter.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.Add(this.c1CommandSelectHT);
            this.c1CommandHolder.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder.Owner = this;
            // 
            // c1CommandSelectHT
            // 
            this.alFilterDetail.SetAction(this.c1CommandSelectHT, this.acSelectXM);
            this.c1CommandSelectHT.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectHT.Image")));
            this.c1CommandSelectHT.Name = "c1CommandSelectHT";
            this.c1CommandSelectHT.Text = "选择项目";
            // 
            // c1CommandDelete
            // 
            this.alFilterDetail.SetAction(this.c1CommandDelete, this.adDelete);
            this.c1CommandDelete.Enabled = false;
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1CommandLinkSelectHT
            // 
            this.c1CommandLinkSelectHT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectHT.Command = this.c1CommandSelectHT;
            this.c1CommandLinkSelectHT.OwnerDraw = true;
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.OwnerDraw = true;
            this.c1CommandLinkDelete.SortOrder = 1;
            // 
            // ggGrid
            // 
            this.ggGrid.ConfigPath = null;
            this.ggGrid.DataSource = this.dsXM;
            this.ggGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGrid.EnableExpr = null;
            this.ggGrid.ExtendObject = null;
            this.ggGrid.GridName = null;
            this.ggGrid.imageList = null;
            this.ggGrid.InLoadRowState = false;
            this.ggGrid.Location = new System.Drawing.Point(0, 24);
            this.ggGrid.Name = "ggGrid";
            this.ggGrid.Owner = this;
            this.ggGrid.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.InAppVAR;
            this.ggGrid.PersistentValue = "Filter.GSF";
            this.ggGrid.ReadonlyExpr = null;
            this.ggGrid.Size = new System.Drawing.Size(320, 216);
            this.ggGrid.TabIndex = 1;
            this.ggGrid.Text = "gepsGrid1";
            this.ggGrid.VisibleExpr = null;
            // 
            // dsXM
            // 
            this.dsXM.Name = "dsXM";
            this.dsXM.Owner = this;
            this.dsXM.ViewProviders.Insert(0, this.vpiFilter);
            // 
            // vpiFilter
            // 
            this.vpiFilter.Filter = "";
            this.vpiFilter.ForeignKeyFieldName = "";
            this.vpiFilter.MasterPrimaryKeyFieldName = "";
            this.vpiFilter.Name = "vpiFilter";
            this.vpiFilter.Owner = this.dsXM.ViewProviders;
            this.vpiFilter.ParentKeyFieldName = "";
            this.vpiFilter.PrimaryKeyFieldName = "";
            this.vpiFilter.ViewProvider = this.tblFilter;
            // 
            // tblFilter
            // 
            this.tblFilter.Database = this.dbFilter;
            this.tblFilter.Name = "tblFilter";
            this.tblFilter.Owner = this;
            this.tblFilter.TableName = "SelectXMs";
            // 
            // acSelectXM
            // 
            this.acSelectXM.EnableExpr = null;
            this.acSelectXM.Image = ((System.Drawing.Image)(resources.GetObject("acSelectXM.Image")));
            this.acSelectXM.ImageIndex = 20;
            this.acSelectXM.Name = "acSelectHT";
            this.acSelectXM.Owner = this;
            this.acSelectXM.Text = "选择项目";
            this.acSelectXM.VisibleExpr = null;
            this.acSelectXM.Executing += new System.EventHandler(this.acSelectHT_Executing);
            // 
            // adDelete
            // 
            this.adDelete.CheckExpr = null;
            this.adDelete.ConfirmMsg = null;
            this.adDelete.ConfirmNoneMsg = null;
            this.adDelete.ConfirmPartMsg = null;
            this.adDelete.Enabled = false;
            this.adDelete.EnableExpr = null;
            this.adDelete.Grid = this.ggGrid;
            this.adDelete.Image = ((System.Drawing.Image)(resources.GetObject("adDelete.Image")));
            this.adDelete.ImageIndex = 7;
            this.adDelete.IsTree = false;
            this.adDelete.Name = "adDelete";
            this.adDelete.Owner = this;
            this.adDelete.Text = "删除";
            this.adDelete.VisibleExpr = null;
            // 
            // GEPSXMFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "Filter.XM";
            this.Controls.Add(this.ggGrid);
            this.Controls.Add(this.tbFilter);
            this.Name = "GEPSXMFilterDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Controls.GEPSToolBar tbFilter;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectHT;
        private Braletor.GEPS.Controls.GEPSGrid ggGrid;
        private C1.Win.C1Command.C1Command c1CommandSelectHT;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectXM;
        private Braletor.GEPS.Controls.GEPSGridDeleteAction adDelete;
        private Braletor.GEPS.Data.GEPSDataSource dsXM;
        private Braletor.GSP.WinForm.GSPTable tblFilter;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFilter;
    }
}
