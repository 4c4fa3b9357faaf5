/*
 * A detail frame for a bill grid that adds Excel export and import commands to the grid's context
 * menu and guards deletion. Only the last record in the detail view may be deleted.
 * InitializeComponent turns off the delete action's automatic execution and hooks
 * acDelete_Executing, which calls the delete target itself once the check passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.JYSYSBGL
{
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSJYSYSBGL_FCQFDetailFrame", DisplayName = "检验试验设备管理-封存/启封信息明细")]
    [ToolboxItem(false)]
    public class GEPSJYSYSBGL_FCQFDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run here, because it is what attaches the delete guard to
        /// acDelete.
        /// </summary>
        public GEPSJYSYSBGL_FCQFDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the bill's last record may be deleted. AutoExecuteTarget is off, so the delete
        /// runs only through ExecuteTarget below, after the check passes.
        /// </summary>
        private void acDelete_Executing(object sender, EventArgs e)
        {
            IGSPView view = this.vwBillDetail.ViewIntf;
            // This is a reference comparison against the record at the bill's last index.
            if (view.GetRecords(view.RecordCount-1)!=dsBillDetail.CurrentRecord)
            {
                // Returning without calling ExecuteTarget cancels the delete, so the record stays
                // in place.
                MsgBox.PromptDlg("存在后期数据，不能删除！"); 
                return;
            }
            acDelete.ExecuteTarget(sender);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The border, command and menu settings apply to controls the base frame provides. Here
        /// they are only configured and linked.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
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
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.Executing += new EventHandler(this.acDelete_Executing);
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // GEPSJYSYSBGL_FCQFDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSJYSYSBGL_FCQFDetailFrame";
            ((ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
