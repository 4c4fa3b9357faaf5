/*
 * Shows the CB_FYXM table as a checkbox grid in a popup and returns the rows the user has ticked.
 * InitializeComponent binds tblFYXM to dbModule and puts a view over it into the inherited
 * dataset's view providers at index 1. GetSelectedRecords then reads the check state from tblFYXM,
 * while OnLoadConfig turns on automatic parent checking only when the configuration asks for it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Editors.FYXM
{
    /// <summary>
    /// 多选费用项目弹出Frame
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSEditor, Key = "TGEPSFYXMMultiCheckPopupFrame", DisplayName = "多选费用项目弹出Frame")]
    public class GEPSFYXMMultiCheckPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private IContainer components;

        /// <summary>
        /// Holds the CB_FYXM rows whose check field GetSelectedRecords tests.
        /// </summary>
        public GSPTable tblFYXM;
        private GSPViewProviderItem vpiFYXM;
        public GSPView vwFYXM;

        public GEPSFYXMMultiCheckPopupFrame()
            : base()
        {
            InitializeComponent();
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList rsSelected = GEPSUtils.CreateRecordList();
            // Visits every row in table order, so the result keeps that order; an empty table
            // gives an empty list.
            for (int i = 0;i < tblFYXM.RecordCount;i++)
            {
                if (tblFYXM[i].GetAsBoolean(this.CheckFieldName))
                {
                    rsSelected.Add(tblFYXM[i]);
                }
            }
            return rsSelected;
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // Defaults to false when AutoCheckParent is absent, and is read after the base
            // configuration has loaded.
            AutoCheckParentCheckBoxPopup = GetConfigBoolVal("AutoCheckParent", false);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFYXMMultiCheckPopupFrame));
            this.tblFYXM = new GSPTable();
            this.vpiFYXM = new GSPViewProviderItem();
            this.vwFYXM = new GSPView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).BeginInit();
            this.tbxToolDock.SuspendLayout();
            this.tbxToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandSelectAll, this.acSelectAll);
            this.c1CommandSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectAll.Image")));
            this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
            this.c1CommandDeSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeSelectAll.Image")));
            // 
            // ggData
            // 
            this.ggData.Size = new System.Drawing.Size(480, 292);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOK
            // 
            this.alModule.SetAction(this.btnOK, this.acOK);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 24);
            this.panel3.Size = new System.Drawing.Size(480, 292);
            // 
            // tbxToolDock
            // 
            this.tbxToolDock.Size = new System.Drawing.Size(480, 24);
            // 
            // tblData
            // 
            this.tblData.TableName = "";
            // 
            // dsData
            // 
            this.dsData.ViewProviders.Insert(1, this.vpiFYXM);
            // 
            // tbxToolBar
            // 
            this.tbxToolBar.Border.BottomEdge = false;
            this.tbxToolBar.Border.LeftEdge = false;
            this.tbxToolBar.Border.RightEdge = false;
            this.tbxToolBar.Border.TopEdge = false;
            this.tbxToolBar.Border.Width = 0;
            this.tbxToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1edtFocus,
            this.c1CLFocus,
            this.c1CLSelectAll,
            this.c1CLDeSelectAll});
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.Add(this.c1CommandControlFocus);
            this.c1CommandHolder.Commands.Add(this.clCommandFocus);
            this.c1CommandHolder.Commands.Add(this.c1CommandSelectAll);
            this.c1CommandHolder.Commands.Add(this.c1CommandDeSelectAll);
            // 
            // clCommandFocus
            // 
            this.alModule.SetAction(this.clCommandFocus, this.acFocus);
            this.clCommandFocus.Image = ((System.Drawing.Image)(resources.GetObject("clCommandFocus.Image")));
            this.clCommandFocus.ImageIndex = -1;
            // 
            // tblFYXM
            // 
            this.tblFYXM.Database = this.dbModule;
            this.tblFYXM.Name = "tblData";
            this.tblFYXM.Owner = this;
            this.tblFYXM.TableName = "CB_FYXM";
            // 
            // vpiFYXM
            // 
            this.vpiFYXM.Filter = "";
            this.vpiFYXM.ForeignKeyFieldName = "";
            this.vpiFYXM.MasterPrimaryKeyFieldName = "";
            this.vpiFYXM.Name = "vpiFYXM";
            this.vpiFYXM.Owner = this.dsData.ViewProviders;
            this.vpiFYXM.ParentKeyFieldName = "";
            this.vpiFYXM.PrimaryKeyFieldName = "";
            this.vpiFYXM.ViewProvider = this.vwFYXM;
            // 
            // vwFYXM
            // 
            this.vwFYXM.Filter = "";
            this.vwFYXM.Name = "vwBillDetail";
            this.vwFYXM.Owner = this;
            this.vwFYXM.Table = this.tblFYXM;
            // 
            // GEPSFYXMMultiCheckPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSFYXMMultiCheckPopupFrame";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).EndInit();
            this.tbxToolDock.ResumeLayout(false);
            this.tbxToolBar.ResumeLayout(false);
            this.tbxToolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
