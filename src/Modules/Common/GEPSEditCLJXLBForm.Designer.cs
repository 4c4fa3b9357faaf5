using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.C1Extension;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System;
using System.Windows.Forms;
using Braletor.GEPS.Data;
namespace Braletor.GEPS.Business.Modules.Common {
    public partial class GEPSEditCLJXLBForm : GEPSSubForm {
        private System.ComponentModel.IContainer components = null;
        protected internal GEPSGrid ggDataResource;
        protected internal GEPSDataSource dsDataLocalCLJXLB;
        protected internal System.Windows.Forms.Panel panel1;
        protected internal System.Windows.Forms.Button btnCancel;
        protected internal System.Windows.Forms.Button btnConfirm;
        protected internal GSPDatabase dbLocalCLJXLB;
        protected internal GSPView vwLocalTableCLJXLB;
        protected internal GSPTable tblLocalTableCLJXLB;
        protected internal GSPViewProviderItem vpiDataLocalCLJX;
        protected internal ActionList alLocate;
        protected internal GSPAction acOk;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private void InitializeComponent() {
            this.ggDataResource = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsDataLocalCLJXLB = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiDataLocalCLJX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwLocalTableCLJXLB = new Braletor.GSP.WinForm.GSPView();
            this.tblLocalTableCLJXLB = new Braletor.GSP.WinForm.GSPTable();
            this.dbLocalCLJXLB = new Braletor.GSP.WinForm.GSPDatabase();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.alLocate = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acOk = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alLocate)).BeginInit();
            this.SuspendLayout();
            // 
            // ggDataResource
            // 
            this.ggDataResource.ConfigPath = null;
            this.ggDataResource.DataSource = this.dsDataLocalCLJXLB;
            this.ggDataResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDataResource.EnableExpr = null;
            this.ggDataResource.ExtendObject = null;
            this.ggDataResource.GridName = null;
            this.ggDataResource.imageList = null;
            this.ggDataResource.InLoadRowState = false;
            this.ggDataResource.Location = new System.Drawing.Point(0, 0);
            this.ggDataResource.Name = "ggDataResource";
            this.ggDataResource.Owner = this;
            this.ggDataResource.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.SSF;
            this.ggDataResource.PersistentValue = "DataYD.GSF";
            this.ggDataResource.ReadonlyExpr = null;
            this.ggDataResource.Size = new System.Drawing.Size(574, 284);
            this.ggDataResource.TabIndex = 0;
            this.ggDataResource.Text = "gepsGrid1";
            this.ggDataResource.VisibleExpr = null;
            this.ggDataResource.DoubleClick += new System.EventHandler(this.ggDataResource_DoubleClick);
            // 
            // dsDataLocalCLJXLB
            // 
            this.dsDataLocalCLJXLB.Name = "dsDataLocalCLJXLB";
            this.dsDataLocalCLJXLB.Owner = this;
            this.dsDataLocalCLJXLB.ViewProviders.Insert(0, this.vpiDataLocalCLJX);
            // 
            // vpiDataLocalCLJX
            // 
            this.vpiDataLocalCLJX.Filter = "";
            this.vpiDataLocalCLJX.ForeignKeyFieldName = "";
            this.vpiDataLocalCLJX.MasterPrimaryKeyFieldName = "";
            this.vpiDataLocalCLJX.Name = "vpiDataLocalCLJX";
            this.vpiDataLocalCLJX.Owner = this.dsDataLocalCLJXLB.ViewProviders;
            this.vpiDataLocalCLJX.ParentKeyFieldName = "";
            this.vpiDataLocalCLJX.PrimaryKeyFieldName = "";
            this.vpiDataLocalCLJX.ViewProvider = this.vwLocalTableCLJXLB;
            // 
            // vwLocalTableCLJXLB
            // 
            this.vwLocalTableCLJXLB.Filter = "";
            this.vwLocalTableCLJXLB.Name = "vwLocalTableCLJXLB";
            this.vwLocalTableCLJXLB.Owner = this;
            this.vwLocalTableCLJXLB.Table = this.tblLocalTableCLJXLB;
            // 
            // tblLocalTableCLJXLB
            // 
            this.tblLocalTableCLJXLB.Database = this.dbLocalCLJXLB;
            this.tblLocalTableCLJXLB.Name = "tblLocalTableCLJXLB";
            this.tblLocalTableCLJXLB.Owner = this;
            this.tblLocalTableCLJXLB.TableName = null;
            // 
            // dbLocalCLJXLB
            // 
            this.dbLocalCLJXLB.DatabaseName = "Business";
            this.dbLocalCLJXLB.Model = null;
            this.dbLocalCLJXLB.Name = "dbLocalCLJXLB";
            this.dbLocalCLJXLB.Owner = this;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnConfirm);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 284);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(574, 57);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(487, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.alLocate.SetAction(this.btnConfirm, this.acOk);
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.Location = new System.Drawing.Point(406, 14);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // alLocate
            // 
            this.alLocate.Actions.Add(this.acOk);
            this.alLocate.ContainerControl = this;
            this.alLocate.ImageList = null;
            this.alLocate.Name = "alLocate";
            this.alLocate.Owner = this;
            // 
            // acOk
            // 
            this.acOk.EnableExpr = "not IsNull(@dsDataLocalCLJXLB)";
            this.acOk.Name = "acOk";
            this.acOk.Owner = this;
            this.acOk.Text = "确定";
            this.acOk.VisibleExpr = null;
            this.acOk.Executing += new System.EventHandler(this.acOk_Executing);
            // 
            // GEPSEditCLJXLBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 341);
            this.Controls.Add(this.ggDataResource);
            this.Controls.Add(this.panel1);
            this.Name = "GEPSEditCLJXLBForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "移动到新类别下";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alLocate)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
