/*
 * Configures a bill detail grid frame for machinery rows with add, delete and dictionary-select
 * commands. OnLoadConfig reads which fields accept direct input, and the grid's BeginBindEvents
 * handler binds an editor for those fields to the select action. InitializeComponent builds the
 * toolbar and context-menu commands and links each one to its action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.Common {

    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSBillJXDetailFrame", DisplayName = "单据细表-机械明细")]
	[ToolboxItem(false)]
    public class GEPSBillJXDetailFrame : GEPSBillGridDetailFrame {
        /// <summary>
        /// Field list taken from the DirectInputFields setting, with "JXBM; GLBH" used when it is
        /// missing.
        /// </summary>
        protected String directInputFieldsJX;

        public GEPSBillJXDetailFrame() {
            this.InitializeComponent();
        }

        protected override void OnLoadConfig() {
            base.OnLoadConfig();

            directInputFieldsJX = this.GetConfigStrVal("DirectInputFields", "JXBM; GLBH"); 
        }
        #region 字段选择器相关

        /// <summary>
        /// The handler is attached in InitializeComponent and reads directInputFieldsJX, so it
        /// depends on OnLoadConfig having already filled that field.
        /// </summary>
        protected virtual void ggBillDetail_BeginBindEvents(object sender, EventArgs e) {

            BindFieldEditor(directInputFieldsJX, acSelect);
        }
        #endregion


        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        protected Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        protected C1.Win.C1Command.C1Command c1CommandAdd;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkAdd;
        protected C1.Win.C1Command.C1Command c1CommandDelete;
        protected C1.Win.C1Command.C1Command c1CommandSelect;
        protected C1.Win.C1Command.C1Command c1CommandSpliter;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkSelect;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkSpliter;

        #region 组件设计器生成的代码

        private void InitializeComponent() {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSBillJXDetailFrame));
          this.c1CommandLinkAdd = new C1.Win.C1Command.C1CommandLink();
          this.c1CommandAdd = new C1.Win.C1Command.C1Command();
          this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
          this.c1CommandDelete = new C1.Win.C1Command.C1Command();
          this.c1CommandLinkSelect = new C1.Win.C1Command.C1CommandLink();
          this.c1CommandSelect = new C1.Win.C1Command.C1Command();
          this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
          this.c1CommandLinkSpliter = new C1.Win.C1Command.C1CommandLink();
          this.c1CommandSpliter = new C1.Win.C1Command.C1Command();
          ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
          this.SuspendLayout();
          // 
          // c1chModuleDetail
          // 
          this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
          this.ggBillDetail.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillDetail_BeginBindEvents);
          // 
          // tbxDetail
          // 
          this.tbxDetail.Border.BottomEdge = false;
          this.tbxDetail.Border.LeftEdge = false;
          this.tbxDetail.Border.RightEdge = false;
          this.tbxDetail.Border.TopEdge = false;
          this.tbxDetail.Border.Width = 0;
          this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAdd,
            this.c1CommandLinkDelete,
            this.c1CommandLinkSpliter,
            this.c1CommandLinkSelect});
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
          // acAdd
          // 
          this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
          this.acAdd.Text = "增加机械设备";
          this.acAdd.ToolTipText = "增加机械设备";
          // 
          // acExportExcel
          // 
          this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
          // 
          // acDelete
          // 
          this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
          this.acDelete.Text = "删除机械设备";
          this.acDelete.ToolTipText = "删除机械设备";
          // 
          // acImportExcel
          // 
          this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
          // 
          // alModuleDetail
          // 
          this.alModuleDetail.Actions.Add(this.acSelect);
          // 
          // c1chModuleDetail
          // 
          this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
          this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
          this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
          this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
          this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
          this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
          this.c1chModuleDetail.Commands.Add(this.c1CommandSpliter);
          // 
          // c1CommandLinkAdd
          // 
          this.c1CommandLinkAdd.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
          this.c1CommandLinkAdd.Command = this.c1CommandAdd;
          // 
          // c1CommandAdd
          // 
          this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
          this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
          this.c1CommandAdd.Name = "c1CommandAdd";
          this.c1CommandAdd.Text = "增加机械设备";
          // 
          // c1CommandLinkDelete
          // 
          this.c1CommandLinkDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
          this.c1CommandLinkDelete.Command = this.c1CommandDelete;
          this.c1CommandLinkDelete.SortOrder = 1;
          // 
          // c1CommandDelete
          // 
          this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
          this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
          this.c1CommandDelete.Name = "c1CommandDelete";
          this.c1CommandDelete.Text = "删除机械设备";
          // 
          // c1CommandLinkSelect
          // 
          this.c1CommandLinkSelect.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
          this.c1CommandLinkSelect.Command = this.c1CommandSelect;
          this.c1CommandLinkSelect.SortOrder = 3;
          // 
          // c1CommandSelect
          // 
          this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
          this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect.Image")));
          this.c1CommandSelect.Name = "c1CommandSelect";
          this.c1CommandSelect.Text = "选择字典机械设备";
          // 
          // acSelect
          // 
          this.acSelect.EnableExpr = "@dsModule.CanModify";
          this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
          this.acSelect.ImageIndex = 20;
          this.acSelect.Name = "acSelect";
          this.acSelect.Owner = this;
          this.acSelect.Text = "选择字典机械设备";
          this.acSelect.ToolTipText = "选择字典机械设备";
          this.acSelect.VisibleExpr = null;
          // 
          // c1CommandLinkSpliter
          // 
          this.c1CommandLinkSpliter.Command = this.c1CommandSpliter;
          this.c1CommandLinkSpliter.SortOrder = 2;
          // 
          // c1CommandSpliter
          // 
          this.c1CommandSpliter.Name = "c1CommandSpliter";
          this.c1CommandSpliter.Text = "-";
          // 
          // GEPSBillJXDetailFrame
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Name = "GEPSBillJXDetailFrame";
          ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
          this.ResumeLayout(false);

        }
        #endregion
      }
}
