/*
 * Grid detail frame for the clause table HT_ZY. It shows the rows whose HTID matches the bill
 * list's HTID and adds clause add and delete buttons plus Excel export and import. When an Excel
 * import inserts a record, the handler copies the current bill's HTID into it, so imported clauses
 * attach to that bill.
 */
namespace Braletor.GEPS.Business.Modules.HT
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.WinForm.Grids;

    /// <summary>
    /// 合同条款详细信息帧
    /// 处理导入导出事件
    /// </summary>
    [ToolboxItem(false), GEPSTypeRegister(GEPSType.Template, Key = "TGEPSHT_TKZYDetailFrame")]
    public class GEPSHT_TKZYDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;
        private C1Command c1CommandAdd;
        private C1CommandLink c1btnAdd;
        private C1Command c1CommandDelete;
        private C1CommandLink c1btnDelete;

        public GEPSHT_TKZYDetailFrame()
        {
            InitializeComponent();
        }

        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            // Copies HTID only when the bill's data record has that field. Otherwise the imported
            // record is left unchanged.
            if (CurrentBill.DataRecord.FindField("HTID") != null)
            {
                e.Record.SetAsInteger("HTID", CurrentBill.DataRecord.GetAsInteger("HTID"));
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSHT_TKZYDetailFrame));
            this.c1btnAdd = new C1CommandLink();
            this.c1CommandAdd = new C1Command();
            this.c1btnDelete = new C1CommandLink();
            this.c1CommandDelete = new C1Command();
            ((ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.ConfigPath = "MODULE.HT";
            this.ggBillDetail.PersistentValue = "tkzy.gsf";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnAdd, this.c1btnDelete });
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = (Image)resources.GetObject("c1CommandExportExcel.Image");
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = (Image)resources.GetObject("c1ImportExcel.Image");
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "HT_ZY";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "HTID = @dsBillList.HTID";
            // 
            // acAdd
            // 
            this.acAdd.Image = (Image)resources.GetObject("acAdd.Image");
            this.acAdd.Text = "增加条款";
            this.acAdd.ToolTipText = "增加条款";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = (Image)resources.GetObject("acExportExcel.Image");
            this.acExportExcel.ImageIndex = 87;
            // 
            // acDelete
            // 
            this.acDelete.Image = (Image)resources.GetObject("acDelete.Image");
            this.acDelete.Text = "删除条款";
            this.acDelete.ToolTipText = "删除条款";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = (Image)resources.GetObject("acImportExcel.Image");
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.VisibleExpr = "";
            this.acImportExcel.ExecuteInsertRecord += new GSPExecuteInsertExcelRecordEventHandler(this.acImportExcel_ExecuteInsertRecord);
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
            this.c1btnAdd.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = (Image)resources.GetObject("c1Command1.Image");
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Shortcut = Shortcut.CtrlI;
            this.c1CommandAdd.Text = "增加条款";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.Delimiter = true;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image)resources.GetObject("c1Command2.Image");
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Shortcut = Shortcut.CtrlD;
            this.c1CommandDelete.Text = "删除条款";
            // 
            // GEPSHT_TKZYDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSHT_TKZYDetailFrame";
            ((ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
