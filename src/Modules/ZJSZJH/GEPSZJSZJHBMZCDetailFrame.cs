/*
 * Builds a bill detail frame whose grid shows ZJ_SZJH_BM rows. A second view over ZJ_SZJH_BMZC,
 * filtered by the bill list's current ID, is inserted as provider index 1 of dsBillDetail. Three
 * toolbar buttons link to the base add and delete actions and to acAddFYX, which inserts child
 * rows through that view. An update handler keeps the child insert available only under a detail
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Security;

namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
    [GEPSTypeRegister(GEPSType.BillGridDetailFrame, Key = "TGEPSZJSZJHBMZCDetailFrame", DisplayName = "资金收支计划部门支出计划")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSZJSZJHBMZCDetailFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private GSPTable tblFYX;
        private GSPInsertAction acAddFYX;
        private GSPView vwFYX;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1Command c1CommandAddFYX;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1CommandLink c1btnAddFYX;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private GSPViewProviderItem vpiFYX;

        public GEPSZJSZJHBMZCDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The action is disabled when there is no current record, or when the current record comes
        /// from the ZJ_SZJH_BMZC view. Child rows can therefore be added only beneath a ZJ_SZJH_BM
        /// row, and only while EnableState also allows it.
        /// </summary>
        private void acAddFYX_Updating(object sender, EventArgs e)
        {
            acAddFYX.Enabled = acAddFYX.EnableState && (this.dsBillDetail.CurrentRecord != null &&
                                                        this.dsBillDetail.CurrentRecord.Table == this.tblBillDetail.TableIntf);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZJSZJHBMZCDetailFrame));
            this.tblFYX = new GSPTable();
            this.vwFYX = new GSPView();
            this.vpiFYX = new GSPViewProviderItem();
            this.acAddFYX = new GSPInsertAction();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandAddFYX = new C1.Win.C1Command.C1Command();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnAddFYX = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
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
            this.c1btnAdd,
            this.c1btnAddFYX,
            this.c1btnDelete});
            this.tbxDetail.Location = new System.Drawing.Point(0, 266);
            this.tbxDetail.Size = new System.Drawing.Size(420, 24);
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
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "ZJ_SZJH_BM";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.vpiFYX);
            // 
            // acAdd
            // 
            this.acAdd.Text = "新增部门";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除部门/费用项";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(420, 227);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAddFYX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFYX);
            // 
            // tblFYX
            // 
            this.tblFYX.Database = null;
            this.tblFYX.Name = "tblFYX";
            this.tblFYX.Owner = this;
            this.tblFYX.TableName = "ZJ_SZJH_BMZC";
            // 
            // vwFYX
            // 
            this.vwFYX.Filter = "BillID = @dsBillList.ID";
            this.vwFYX.Name = "vwFYX";
            this.vwFYX.Owner = this;
            this.vwFYX.Table = this.tblFYX;
            // 
            // vpiFYX
            // 
            this.vpiFYX.Filter = "";
            this.vpiFYX.ForeignKeyFieldName = "";
            this.vpiFYX.MasterPrimaryKeyFieldName = "";
            this.vpiFYX.Name = "vpiFYX";
            this.vpiFYX.Owner = this.dsBillDetail.ViewProviders;
            this.vpiFYX.ParentKeyFieldName = "";
            this.vpiFYX.PrimaryKeyFieldName = "";
            this.vpiFYX.ViewProvider = this.vwFYX;
            // 
            // acAddFYX
            // 
            this.acAddFYX.Before = false;
            this.acAddFYX.DataSource = this.dsBillDetail;
            this.acAddFYX.EnableExpr = "@dsModule.CanModify";
            this.acAddFYX.Image = ((System.Drawing.Image)(resources.GetObject("acAddFYX.Image")));
            this.acAddFYX.ImageIndex = 6;
            this.acAddFYX.Kind = GSPInsertKind.Child;
            this.acAddFYX.Name = "acAddFYX";
            this.acAddFYX.OrderFieldName = null;
            this.acAddFYX.Owner = this;
            this.acAddFYX.Text = "新增费用项";
            this.acAddFYX.ViewProvider = this.vwFYX;
            this.acAddFYX.VisibleExpr = null;
            this.acAddFYX.Updating += new System.EventHandler(this.acAddFYX_Updating);
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增部门";
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除部门/费用项";
            // 
            // c1CommandAddFYX
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFYX, this.acAddFYX);
            this.c1CommandAddFYX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFYX.Image")));
            this.c1CommandAddFYX.Name = "c1CommandAddFYX";
            this.c1CommandAddFYX.Text = "新增费用项";
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1btnAddFYX
            // 
            this.c1btnAddFYX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAddFYX.Command = this.c1CommandAddFYX;
            this.c1btnAddFYX.SortOrder = 1;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 2;
            // 
            // GEPSZJSZJHBMZCDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZJSZJHBMZCDetailFrame";
            this.Size = new System.Drawing.Size(420, 290);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
