/*
 * Shows the bill detail grid beside a left-docked grid of HSDX rows, with a splitter between them.
 * Selecting an HSDX row narrows the detail grid, because vwBillDetail filters on both the current
 * bill ID and dsHSDX.HSDXID. tblHSDX gets its database in OnInit, and ggHSDX is activated only
 * after data loads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JSTZD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Frame, Key="TGEPSJSTZDWithHSDXDetailFrame", DisplayName="结算调整单有核算对象的细表")]
    public class GEPSJSTZDWithHSDXDetailFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitter1;
        private Braletor.GSP.WinForm.GSPDBDataSource dsHSDX;
        private Braletor.GEPS.Controls.GEPSGrid ggHSDX;
        private Braletor.GSP.WinForm.GSPTable tblHSDX;
        private Braletor.GSP.WinForm.GSPView vwHSDX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiHSDX;

        public GEPSJSTZDWithHSDXDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // This runs after base.OnAfterLoadData, so the base loading finishes before the HSDX
            // grid is switched on.
            ggHSDX.Active = true;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves Database null, so the HSDX table gets its database here.
            tblHSDX.Database = BizDB;
        }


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
        /// vwHSDX keeps HSDX rows with a non-null HSDXID. It keeps null-HSDXID rows only when the
        /// current bill has CB_JSTZD_MX rows whose HSDXID is null.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dsHSDX = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.vpiHSDX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwHSDX = new Braletor.GSP.WinForm.GSPView();
            this.tblHSDX = new Braletor.GSP.WinForm.GSPTable();
            this.ggHSDX = new Braletor.GEPS.Controls.GEPSGrid();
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
            this.tblBillDetail.TableName = "CB_JSTZD_MX";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (HSDXID = @dsHSDX.HSDXID)";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.Location = new System.Drawing.Point(188, 0);
            this.ggBillDetail.Size = new System.Drawing.Size(266, 124);
                        this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
                        this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
                        this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(185, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 124);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // dsHSDX
            // 
            this.dsHSDX.Name = "dsHSDX";
            this.dsHSDX.Owner = this;
            this.dsHSDX.ViewProviders.Insert(0, this.vpiHSDX);
            // 
            // vpiHSDX
            // 
            this.vpiHSDX.Filter = "";
            this.vpiHSDX.ForeignKeyFieldName = "";
            this.vpiHSDX.MasterPrimaryKeyFieldName = "";
            this.vpiHSDX.Name = "vpiHSDX";
            this.vpiHSDX.Owner = this.dsHSDX.ViewProviders;
            this.vpiHSDX.ParentKeyFieldName = "";
            this.vpiHSDX.PrimaryKeyFieldName = "";
            this.vpiHSDX.ViewProvider = this.vwHSDX;
            // 
            // vwHSDX
            // 
            this.vwHSDX.Filter = "(HSDXID is not null) or  ((HSDXID is null) and (CB_JSTZD_MX.ID[(HSDXID is null) and" +
                " (BillID = @dsBillList.ID)].count > 0))";
            this.vwHSDX.Name = "vwHSDX";
            this.vwHSDX.Owner = this;
            this.vwHSDX.Table = this.tblHSDX;
            // 
            // tblHSDX
            // 
            this.tblHSDX.Database = null;
            this.tblHSDX.Name = "tblHSDX";
            this.tblHSDX.Owner = this;
            this.tblHSDX.TableName = "HSDX";
            // 
            // ggHSDX
            // 
            this.ggHSDX.ConfigPath = null;
            this.ggHSDX.DataSource = this.dsHSDX;
            this.ggHSDX.Dock = System.Windows.Forms.DockStyle.Left;
            this.ggHSDX.EnableExpr = null;
            this.ggHSDX.ExtendObject = null;
            this.ggHSDX.GridName = null;
            this.ggHSDX.imageList = null;
            this.ggHSDX.InLoadRowState = false;
            this.ggHSDX.Location = new System.Drawing.Point(0, 0);
            this.ggHSDX.Name = "ggHSDX";
            this.ggHSDX.Owner = this;
            this.ggHSDX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GSFile;
            this.ggHSDX.PersistentValue = "HSDX.GSF";
            this.ggHSDX.ReadonlyExpr = null;
            this.ggHSDX.Size = new System.Drawing.Size(185, 124);
            this.ggHSDX.TabIndex = 5;
            this.ggHSDX.Text = "ggHSDX";
            this.ggHSDX.VisibleExpr = null;
            // 
            // GEPSJSTZDWithHSDXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ggHSDX);
            this.Name = "GEPSJSTZDWithHSDXDetailFrame";
            this.Controls.SetChildIndex(this.tbxDetail, 0);
            this.Controls.SetChildIndex(this.ggHSDX, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.ggBillDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
