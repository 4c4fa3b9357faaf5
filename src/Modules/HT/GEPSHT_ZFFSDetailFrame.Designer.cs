using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.HT 
{
    public partial class GEPSHT_ZFFSDetailFrame
    {
        private IContainer components;
		private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHT_ZFFSDetailFrame));
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.ConfigPath = "MODULE.HT";
            this.ggBillDetail.PersistentValue = "ZFFS.gsf";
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
            this.c1btnDelete});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ImportExcel.Image")));
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "HT_ZFFS";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "HTID = @dsBillList.HTID";
            // 
            // acAdd
            // 
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.Text = "增加条款";
            this.acAdd.ToolTipText = "增加条款";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            // 
            // acDelete
            // 
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.Text = "删除条款";
            this.acDelete.ToolTipText = "删除条款";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.ImportTableName = "HT.HT_ZFFS_INPUT";
            this.acImportExcel.IndexFieldNames = "PTXL;ZKXL";
            this.acImportExcel.MasterKeyFields = "HTID";
            this.acImportExcel.MasterLinkFields = "HTID";
            this.acImportExcel.VisibleExpr = "";
            this.acImportExcel.ExecuteInsertRecord += new Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventHandler(this.acImportExcel_ExecuteInsertRecord);
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "HTID";
            this.gspFieldValueItem1.FieldVal = "@dsBillList.HTID";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.c1CommandAdd.Text = "增加条款";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.Delimiter = true;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.c1CommandDelete.Text = "删除条款";
            // 
            // GEPSHT_ZFFSDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHT_ZFFSDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
