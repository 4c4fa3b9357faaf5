/*
 * Detail grid of a material requirement plan's CL_XYJH_MX rows, with add, delete and select
 * actions hidden for enterprise groups. Its extra action, acBrowseDYD, collects the substitution
 * bills linked to the selected detail row and opens them for viewing.
 */
namespace Braletor.GEPS.Business.Modules.JH.CLXY
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Braletor.GEPS.Business.Modules.CL;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data.Model.BillSnapshot;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSCLXYJH_CLMXDetailFrame", DisplayName = "材料需用计划 - 材料明细")]
    public class GEPSCLXYJH_CLMXDetailFrame : GEPSBillCLDetailFrame
    {
        private System.ComponentModel.IContainer components = null;
        protected GSPAction acBrowseDYD;
        public GEPSCLXYJH_CLMXDetailFrame()
            : base()
        {
            InitializeComponent();
        }
        private void acBrowseDYDExecute(object Sender, EventArgs e)
        {
            // Finds the substitution-bill rows whose XYJHMXID matches the current detail row,
            // grouped by DYDID, and fetches each one's bill ID through ~DYDID.DJID.
            IGSPTable tblDYD = tblBillDetail.TableIntf.ExecuteSQL(
                string.Format(@" Select DYDID, ~DYDID.DJID from CL_DYD_XYMX where XYJHMXID in [{0}] group by DYDID",
                dsBillDetail.CurrentRecord.GetAsString("XYJHMXID")), false);
            // When nothing is linked, or the query returns null, no window opens.
            if (tblDYD != null && tblDYD.RecordCount > 0)
            {
                List<int> djIDs = new List<int>();
                for (int i = 0; i < tblDYD.RecordCount; i++)
                {
                    djIDs.Add(tblDYD.GetRecords(i).GetAsInteger("DJID"));
                }
                // Opens every collected bill at once as DJ_CLDYD in reference-object view mode.
                GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_CLDYD, djIDs.ToArray(), ModuleContext, null, "MODULE*", false, true, "", false, true, ViewMode.RefObject, false, "", false, null);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLXYJH_CLMXDetailFrame));
            this.acBrowseDYD = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelect
            // 
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.VisibleExpr = "Not @dsModule.EntGroup";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd2.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "CLMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_XYJH_MX";
            // 
            // acAdd
            // 
            this.acAdd.FieldValues.Add(this.gspFieldValueItem1);
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.VisibleExpr = "Not @dsModule.EntGroup";
            // 
            // acDelete
            // 
            this.acDelete.VisibleExpr = "Not @dsModule.EntGroup";
            // 
            // acBrowseDYD
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseDYD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // acBrowseDYD
            // 
            this.acBrowseDYD.EnableExpr = null;
            this.acBrowseDYD.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseDYD.Image")));
            this.acBrowseDYD.ImageIndex = 74;
            this.acBrowseDYD.Name = "acBrowseDYD";
            this.acBrowseDYD.Owner = this;
            this.acBrowseDYD.Text = "查看代用单";
            this.acBrowseDYD.VisibleExpr = null;
            this.acBrowseDYD.Executing += new System.EventHandler(this.acBrowseDYDExecute);
            // 
            // GEPSCLXYJH_CLMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLXYJH_CLMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
