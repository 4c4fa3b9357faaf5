/*
 * A detail frame for a bill-detail grid that adds one "查看评价信息" action. InitializeComponent places
 * the action on the detail toolbar and in the grid's context menu. When it runs, it opens the bill
 * whose ID is in the current detail row's XJHZDWPJDJID field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Helpers;
namespace Braletor.GEPS.Business.Modules.FBGYSPJ
{
    [GEPSTypeRegister(GEPSType.ManageFrame, Key = "GEPSGYSPJHZDetailFrame", DisplayName = "供应商评价汇总明细")]
    public class GEPSGYSPJHZDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        /// <summary>
        /// The C1 command that alModuleDetail binds to acBrowseBill; both c1CommandLink1 (context
        /// menu, SortOrder 2) and c1CommandLink2 (toolbar) point to it, so the two entries share
        /// one action.
        /// </summary>
        private C1.Win.C1Command.C1Command c1acBrowseBill;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private Braletor.GSP.WinForm.Actions.GSPAction acBrowseBill;

        public GEPSGYSPJHZDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles acBrowseBill.Executing; the action's EnableExpr ties its enabled state to
        /// dsBillDetail not being null, so the handler reads the detail dataset's current row.
        /// </summary>
        private void acBrowseBill_Executing(object sender, EventArgs e)
        {
            GEPSModuleUtils.BrowseBill(dsBillDetail.GetAsInteger("XJHZDWPJDJID"), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGYSPJHZDetailFrame));
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1acBrowseBill = new C1.Win.C1Command.C1Command();
            this.acBrowseBill = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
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
            this.c1CommandLink2});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel,
            this.c1CommandLink1});
            this.pmBillDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseBill);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1acBrowseBill;
            this.c1CommandLink1.SortOrder = 2;
            // 
            // c1acBrowseBill
            // 
            this.c1acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("c1acBrowseBill.Image")));
            this.c1acBrowseBill.Name = "c1acBrowseBill";
            this.c1acBrowseBill.Text = "查看评价信息";
            // 
            // acBrowseBill
            // 
            this.acBrowseBill.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBill.Image")));
            this.acBrowseBill.ImageIndex = 36;
            this.acBrowseBill.Name = "acBrowseBill";
            this.acBrowseBill.Owner = this;
            this.acBrowseBill.Text = "查看评价信息";
            this.acBrowseBill.VisibleExpr = null;
            this.acBrowseBill.Executing += new System.EventHandler(this.acBrowseBill_Executing);
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLink2.Command = this.c1acBrowseBill;
            // 
            // GEPSGYSPJHZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGYSPJHZDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
