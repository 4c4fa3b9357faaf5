using Braletor.GEPS.ClientFramework.Templates;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.AQPXJL
{
    partial class GEPSAQPXJLDetailFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQPXJLDetailFrame));
            this.acSelectRY = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1acSelectRY = new C1.Win.C1Command.C1Command();
            this.c1acDelete = new C1.Win.C1Command.C1Command();
            this.c1btnSelectRY = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "RY.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectRY,
            this.c1btnDelete});
            // 
            // alModuleDetail
            // 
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
            this.tblBillDetail.TableName = "AQ_PXJL_RYMX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectRY);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectRY);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            // 
            // acSelectRY
            // 
            this.acSelectRY.EnableExpr = "@dsModule.CanModify";
            this.acSelectRY.Image = ((System.Drawing.Image)(resources.GetObject("acSelectRY.Image")));
            this.acSelectRY.ImageIndex = 6;
            this.acSelectRY.Name = "acSelectRY";
            this.acSelectRY.Owner = this;
            this.acSelectRY.Text = "选择人员";
            this.acSelectRY.VisibleExpr = null;
            // 
            // c1acSelectRY
            // 
            this.alModuleDetail.SetAction(this.c1acSelectRY, this.acSelectRY);
            this.c1acSelectRY.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelectRY.Image")));
            this.c1acSelectRY.Name = "c1acSelectRY";
            this.c1acSelectRY.Text = "选择人员";
            // 
            // c1acDelete
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            this.c1acDelete.Name = "c1acDelete";
            this.c1acDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.c1acDelete.Text = "删除";
            // 
            // c1btnSelectRY
            // 
            this.c1btnSelectRY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectRY.Command = this.c1acSelectRY;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1acDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // GEPSAQPXJLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSAQPXJLDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GSP.WinForm.Actions.GSPAction acSelectRY;
        private C1.Win.C1Command.C1Command c1acSelectRY;
        private C1.Win.C1Command.C1Command c1acDelete;
        private C1.Win.C1Command.C1CommandLink c1btnSelectRY;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;

    }
}
