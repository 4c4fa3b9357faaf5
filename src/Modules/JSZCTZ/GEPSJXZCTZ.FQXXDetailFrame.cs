/*
 * Edits JX_FQXX rows linked to the current dsList.TZID. Adding and deleting are enabled only when
 * the frame can modify and the module frame's SYZT equals JX_TZ_XZ or JX_TZ_FC. New rows alternate
 * their FQZT value, and deletion is limited to the last row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JSZCTZ
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSJXZCTZFQXXDetailFrame")]
    [ToolboxItem(false)]
    public class GEPSJXZCTZFQXXDetailFrame : GEPSModuleGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem1;

        protected int SYZT
        {
            get
            {
                // This is read on every access from the module frame's current record, so it
                // follows whichever record is current there.
                int syzt = ((GEPSJXZCTZFrame)ModuleFrame).DataSource.CurrentRecord.GetAsInteger("SYZT");
                return syzt;
            }
        }
        public GEPSJXZCTZFQXXDetailFrame()
        {
            InitializeComponent();
            // The import action gets the same TZID field value as acAdd.
            acImportExcel.FieldValues.Add(gspFieldValueItem1);
        }

        public void acAddUpdate(Object Sender, System.EventArgs e)
        {
            // Short-circuiting means SYZT is read only once the module frame has a current record.
            acAdd.Enabled = CanModify && ((GEPSJXZCTZFrame)ModuleFrame).DataSource.CurrentRecord != null && (SYZT == GEPSModelTypes.JX_TZ_XZ || SYZT == GEPSModelTypes.JX_TZ_FC);
        }

        public void acDeleteUpdate(Object Sender, System.EventArgs e)
        {
            acDelete.Enabled = CanModify && dsModuleDetail.CurrentRecord != null && (SYZT == GEPSModelTypes.JX_TZ_XZ || SYZT == GEPSModelTypes.JX_TZ_FC);
            // Deletion is further limited to when the detail cursor is on the last row.
            acDelete.Enabled = acDelete.Enabled && dsModuleDetail.IsLast;

        }

        protected override void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // The parity of the existing row count picks FQZT. With 0 rows it is 1, with 1 row it
            // is 2, and with 2 rows it is 1 again, and so on. ACanInsert is never changed.
            int count = (vwModuleDetail.RecordCount) % 2;
            switch (count)
            {
                case 0:
                    ARecord.SetAsInteger("FQZT", 1);
                    break;
                case 1:
                    ARecord.SetAsInteger("FQZT", 2);
                    break;
            }

        }

        #region 组件设计器生成的代码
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXZCTZFQXXDetailFrame));
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "TZID=@dsList.TZID";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Text = "新增封存/启封信息";
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Text = "删除封存/启封信息";
            // 
            // tbxDetailPopupMenu
            // 
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.Border.BottomEdge = false;
            this.tbxDetailToolbar.Border.LeftEdge = false;
            this.tbxDetailToolbar.Border.RightEdge = false;
            this.tbxDetailToolbar.Border.TopEdge = false;
            this.tbxDetailToolbar.Border.Width = 0;
            this.tbxDetailToolbar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete});
            // 
            // acAdd
            // 
            this.acAdd.AutoUpdateTarget = false;
            this.acAdd.FieldValues.Add(this.gspFieldValueItem1);
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.Text = "新增封存/启封信息";
            this.acAdd.ToolTipText = "新增封存/启封信息";
            this.acAdd.Updating += new System.EventHandler(this.acAddUpdate);
            // 
            // acDelete
            // 
            this.acDelete.AutoUpdateTarget = false;
            this.acDelete.EnableExpr = null;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.Text = "删除封存/启封信息";
            this.acDelete.ToolTipText = "删除封存/启封信息";
            this.acDelete.Updating += new System.EventHandler(this.acDeleteUpdate);
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "JX_FQXX";
                                    this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
                                    this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
                                    this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
                                    this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
                                    this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "TZID";
            this.gspFieldValueItem1.FieldVal = "@dsList.TZID";
            // 
            // GEPSJXZCTZFQXXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXZCTZFQXXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
