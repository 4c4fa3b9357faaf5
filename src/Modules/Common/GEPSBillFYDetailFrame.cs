/*
 * Adds fee-item handling on top of a bill grid detail frame, mostly for Excel import. During
 * import, DoExecuteUpdateField replaces the CBKMID value with the ID of the CB_CBKMZD record whose
 * MC equals the imported text. acImportExcel_ExecuteInsertRecord copies HTID from the current bill
 * into each inserted record when both have that field. OnAfterLoadData looks up CB_CBKMZD on each
 * load. For module MODULE.LWFBRWD only, it also adds one default-subject trigger over FB_RWD_MX,
 * and a flag keeps repeated loads from adding it again.
 */
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.Common
{
    /// <summary>
    /// 单据细表-费用项明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSBillFYDetailFrame", DisplayName = "单据细表-费用项明细")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSBillFYDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// Refreshed on every OnAfterLoadData. It stays null until then, and GetImportCBKMID
        /// returns null in that case.
        /// </summary>
        private IGSPTable _cbkmTable;
        /// <summary>
        /// Set once the trigger is added, so later loads of this frame instance skip adding it.
        /// </summary>
        private bool _defaultCbkmTriggerAdded;

        private System.ComponentModel.IContainer components;
        private C1Command c1CommandAdd;
        private C1CommandLink c1btnAdd;
        private C1Command c1CommandDelete;
        private C1CommandLink c1btnDelete;

        public GEPSBillFYDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 获取导入时的CBKMID
        /// </summary>
        private object GetImportCBKMID(string AKMMC)
        {
            if (_cbkmTable == null)
            {
                return null;
            }
            // Matching is by exact MC text. No match and more than one match both give null: for
            // example, a name found twice yields null rather than either ID.
            IGSPRecordList lst = _cbkmTable.CreateRecordList(string.Format("MC='{0}'", AKMMC), null);
            if (lst.Count != 1)
            {
                return null;
            }
            else
            {
                return lst[0].ID;
            }
        }

        /// <summary>
        /// 导入过程中修改操作，对于成本科目ID，按导入的科目名称查找对应的ID
        /// </summary>
        private void DoExecuteUpdateField(object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            if (e.Field.FieldName == "CBKMID")
            {
                e.Field.SetAsVariant(this.GetImportCBKMID(e.FieldValue));
                // Marking the event handled tells the import action that this field's value has
                // already been set here. Other fields are not touched by this handler.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 相关初始化
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The update-field handler is subscribed here, while ExecuteInsertRecord is wired in
            // InitializeComponent.
            this.acImportExcel.ExecuteUpdateField += new GSPExecuteUpdateExcelFieldEventHandler(this.DoExecuteUpdateField);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            _cbkmTable = this.BizModel.FindTable("", "CB_CBKMZD");
            // 劳务分包任务单特定添加默认科目勾选
            if (Module.ModuleCode == "MODULE.LWFBRWD" && !_defaultCbkmTriggerAdded)
            {
                GEPSAssignDefaultCBKMTrigger tri = new GEPSAssignDefaultCBKMTrigger(this.BillFrame.MainTable.TableIntf, "",
                                                                                    "");
                tri.AddDetailTable(this.BizDB.TableByName("FB_RWD_MX"), "~BillID", "", "", true);
                this.ModelTriggers.Add(tri);
                _defaultCbkmTriggerAdded = true;
            }
        }


        /// <summary>
        /// 插入记录
        /// </summary>
        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            // Both the bill record and the imported record must have an HTID field. Otherwise the
            // record is left as imported.
            if (this.CurrentBill.DataRecord.FindField("HTID") != null && e.Record.FindField("HTID") != null)
            {
                e.Record.SetAsInteger("HTID", this.CurrentBill.DataRecord.GetAsInteger("HTID"));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSBillFYDetailFrame));
            this.c1btnAdd = new C1CommandLink();
            this.c1CommandAdd = new C1Command();
            this.c1btnDelete = new C1CommandLink();
            this.c1CommandDelete = new C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1btnAdd,
                this.c1btnDelete});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = (System.Drawing.Image)resources.GetObject("c1CommandExportExcel.Image");
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = (System.Drawing.Image)resources.GetObject("c1ImportExcel.Image");
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLinkExportExcel,
                this.c1CommandLinkImportExcel});
            // 
            // acAdd
            // 
            this.acAdd.Text = "增加费用项";
            this.acAdd.ToolTipText = "增加费用项";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = (System.Drawing.Image)resources.GetObject("acExportExcel.Image");
            this.acExportExcel.ImageIndex = 87;
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除费用项";
            this.acDelete.ToolTipText = "删除费用项";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = (System.Drawing.Image)resources.GetObject("acImportExcel.Image");
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.VisibleExpr = "";
            this.acImportExcel.ExecuteInsertRecord += new GSPExecuteInsertExcelRecordEventHandler(this.acImportExcel_ExecuteInsertRecord);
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
            this.c1CommandAdd.Image = (System.Drawing.Image)resources.GetObject("c1Command1.Image");
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.c1CommandAdd.Text = "增加费用项";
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
            this.c1CommandDelete.Image = (System.Drawing.Image)resources.GetObject("c1Command2.Image");
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.c1CommandDelete.Text = "删除费用项";
            // 
            // GEPSBillFYDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSBillFYDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
