/*
 * Shows per-project cost figures in a pivot grid, with up to five levels of accounting subject
 * down the rows, projects across the columns, and four per-square-metre amounts in the data area.
 * InitializeComponent builds the pivot fields and six query parameters. The constructor then
 * registers those parameters with smData and adds the fields to the grid. Each parameter's value
 * is an "@" expression that points at a dataset in another filter frame. The public setters only
 * change Visible and AreaIndex, so callers can choose how deep the subject hierarchy goes and
 * which amounts show.
 */
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace Braletor.GEPS.Business.Modules.GSCBZBFX
{
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSGSCBZBFX_XMDBDetailFrame : GEPSQueryPivotGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM1;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM2;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM3;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM4;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM5;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldSRYS;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldMBZRCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldJHCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldSJCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldXMMC;
        private Braletor.GSP.WinForm.GSPDBParam KSNF;
        private Braletor.GSP.WinForm.GSPDBParam KSYF;
        private Braletor.GSP.WinForm.GSPDBParam JSNF;
        private Braletor.GSP.WinForm.GSPDBParam JSYF;
        private Braletor.GSP.WinForm.GSPDBParam SelectXMIDs;
        private Braletor.GSP.WinForm.GSPDBParam OrgID;

        public GEPSGSCBZBFX_XMDBDetailFrame()
        {
            InitializeComponent();

            // The parameters are attached only when smData already has a Parameters collection;
            // otherwise this step is skipped.
            if (this.smData.Parameters != null)
            {
                this.smData.Parameters.Add(this.KSNF);
                this.smData.Parameters.Add(this.KSYF);
                this.smData.Parameters.Add(this.JSNF);
                this.smData.Parameters.Add(this.JSYF);
                this.smData.Parameters.Add(this.SelectXMIDs);
                this.smData.Parameters.Add(this.OrgID);
            }

            this.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
                this.pivotGridFieldKM1,
                this.pivotGridFieldKM2,
                this.pivotGridFieldKM3,
                this.pivotGridFieldKM4,
                this.pivotGridFieldKM5,
                this.pivotGridFieldSRYS,
                this.pivotGridFieldMBZRCB,
                this.pivotGridFieldJHCB,
                this.pivotGridFieldSJCB,
                pivotGridFieldXMMC});

            // This loop covers every field in the grid's Fields collection, not only the ten added
            // just above, and enables filtering and sorting on each.
            foreach (PivotGridField aField in this.Fields)
            {
                aField.Options.AllowFilter = DefaultBoolean.True;
                aField.Options.AllowSort = DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Shows the subject levels 1 through AValue and re-anchors each shown level right after
        /// the one before it, so the levels stay in order. For example, AValue = 3 shows KM1 to KM3
        /// and gives KM2 and KM3 the indexes KM1+1 and KM1+2, while KM4 and KM5 are hidden. A value
        /// of 0 or less hides all five levels, and 5 or more shows all five.
        /// </summary>
        public void SetCBKMDisplayLevel(int AValue)
        {
            this.pivotGridFieldKM1.Visible = AValue >= 1;
            this.pivotGridFieldKM2.Visible = AValue >= 2;
            if (this.pivotGridFieldKM2.Visible)
            {
                this.pivotGridFieldKM2.AreaIndex = this.pivotGridFieldKM1.AreaIndex + 1;
            }
            this.pivotGridFieldKM3.Visible = AValue >= 3;
            if (this.pivotGridFieldKM3.Visible)
            {
                this.pivotGridFieldKM3.AreaIndex = this.pivotGridFieldKM2.AreaIndex + 1;
            }
            this.pivotGridFieldKM4.Visible = AValue >= 4;
            if (this.pivotGridFieldKM4.Visible)
            {
                this.pivotGridFieldKM4.AreaIndex = this.pivotGridFieldKM3.AreaIndex + 1;
            }
            this.pivotGridFieldKM5.Visible = AValue >= 5;
            if (this.pivotGridFieldKM5.Visible)
            {
                this.pivotGridFieldKM5.AreaIndex = this.pivotGridFieldKM4.AreaIndex + 1;
            }
        }

        public void SetSRYSVisible(bool AValue)
        {
            this.pivotGridFieldSRYS.Visible = AValue;
        }

        public void SetJHCBVisible(bool AValue)
        {
            this.pivotGridFieldJHCB.Visible = AValue;
        }

        public void SetMBZRCBVisible(bool AValue)
        {
            this.pivotGridFieldMBZRCB.Visible = AValue;
        }

        public void SetSJCBVisible(bool AValue)
        {
            this.pivotGridFieldSJCB.Visible = AValue;
        }

        /// <summary>
        /// The components container owns the six parameter objects, because they were created with
        /// it, so disposing it disposes them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The data fields use the format "#,0.00", so 12345.6 shows as 12,345.60. SelectXMIDs is
        /// read as an integer array of the XMID values of the selected projects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pivotGridFieldKM1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM2 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM3 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM4 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM5 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldSRYS = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldMBZRCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldJHCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldSJCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldXMMC = new DevExpress.XtraPivotGrid.PivotGridField();
            this.KSNF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.KSYF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.JSNF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.JSYF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.SelectXMIDs = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.OrgID = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gdsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tblData
            // 
            this.tblData.TableName = "CBMX";
            // 
            // smData
            // 
            this.smData.PersistentValue = "XMDBData.sml";
            // 
            // pivotGridFieldKM1
            // 
            this.pivotGridFieldKM1.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridFieldKM1.AreaIndex = 0;
            this.pivotGridFieldKM1.Caption = "第一级科目";
            this.pivotGridFieldKM1.FieldName = "KM1";
            this.pivotGridFieldKM1.Name = "pivotGridFieldKM1";
            // 
            // pivotGridFieldKM2
            // 
            this.pivotGridFieldKM2.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridFieldKM2.AreaIndex = 1;
            this.pivotGridFieldKM2.Caption = "第二级科目";
            this.pivotGridFieldKM2.FieldName = "KM2";
            this.pivotGridFieldKM2.Name = "pivotGridFieldKM2";
            // 
            // pivotGridFieldKM3
            // 
            this.pivotGridFieldKM3.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridFieldKM3.AreaIndex = 2;
            this.pivotGridFieldKM3.Caption = "第三级科目";
            this.pivotGridFieldKM3.FieldName = "KM3";
            this.pivotGridFieldKM3.Name = "pivotGridFieldKM3";
            // 
            // pivotGridFieldKM4
            // 
            this.pivotGridFieldKM4.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridFieldKM4.AreaIndex = 3;
            this.pivotGridFieldKM4.Caption = "第四级科目";
            this.pivotGridFieldKM4.FieldName = "KM4";
            this.pivotGridFieldKM4.Name = "pivotGridFieldKM4";
            // 
            // pivotGridFieldKM5
            // 
            this.pivotGridFieldKM5.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridFieldKM5.AreaIndex = 4;
            this.pivotGridFieldKM5.Caption = "第五级科目";
            this.pivotGridFieldKM5.FieldName = "KM5";
            this.pivotGridFieldKM5.Name = "pivotGridFieldKM5";
            // 
            // pivotGridFieldSRYS
            // 
            this.pivotGridFieldSRYS.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridFieldSRYS.AreaIndex = 0;
            this.pivotGridFieldSRYS.Caption = "收入预算(元/平米)";
            this.pivotGridFieldSRYS.CellFormat.FormatString = "#,0.00";
            this.pivotGridFieldSRYS.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridFieldSRYS.FieldName = "SRYS";
            this.pivotGridFieldSRYS.Name = "pivotGridFieldSRYS";
            this.pivotGridFieldSRYS.Width = 140;
            // 
            // pivotGridFieldMBZRCB
            // 
            this.pivotGridFieldMBZRCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridFieldMBZRCB.AreaIndex = 1;
            this.pivotGridFieldMBZRCB.Caption = "目标责任成本(元/平米)";
            this.pivotGridFieldMBZRCB.CellFormat.FormatString = "#,0.00";
            this.pivotGridFieldMBZRCB.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridFieldMBZRCB.FieldName = "MBZRCB";
            this.pivotGridFieldMBZRCB.Name = "pivotGridFieldMBZRCB";
            this.pivotGridFieldMBZRCB.Width = 160;
            // 
            // pivotGridFieldJHCB
            // 
            this.pivotGridFieldJHCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridFieldJHCB.AreaIndex = 2;
            this.pivotGridFieldJHCB.Caption = "计划成本(元/平米)";
            this.pivotGridFieldJHCB.CellFormat.FormatString = "#,0.00";
            this.pivotGridFieldJHCB.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridFieldJHCB.FieldName = "JHCB";
            this.pivotGridFieldJHCB.Name = "pivotGridFieldJHCB";
            this.pivotGridFieldJHCB.Width = 140;
            // 
            // pivotGridFieldSJCB
            // 
            this.pivotGridFieldSJCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridFieldSJCB.AreaIndex = 3;
            this.pivotGridFieldSJCB.Caption = "实际成本(元/平米)";
            this.pivotGridFieldSJCB.CellFormat.FormatString = "#,0.00";
            this.pivotGridFieldSJCB.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridFieldSJCB.FieldName = "SJCB";
            this.pivotGridFieldSJCB.Name = "pivotGridFieldSJCB";
            this.pivotGridFieldSJCB.Width = 140;
            // 
            // pivotGridFieldXMMC
            // 
            this.pivotGridFieldXMMC.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.pivotGridFieldXMMC.AreaIndex = 0;
            this.pivotGridFieldXMMC.Caption = "项目";
            this.pivotGridFieldXMMC.FieldName = "XMMC";
            this.pivotGridFieldXMMC.Name = "pivotGridFieldXMMC";
            // 
            // KSNF
            // 
            this.KSNF.Code = "KSNF";
            this.KSNF.GEPDataType = Braletor.GSP.Core.GEPDataType.Integer;
            this.KSNF.Name = "KSNF";
            this.KSNF.Owner = this;
            this.KSNF.Value = "@FXQJFilterFrame.dsFilter.KSNF";
            // 
            // KSYF
            // 
            this.KSYF.Code = "KSYF";
            this.KSYF.GEPDataType = Braletor.GSP.Core.GEPDataType.Integer;
            this.KSYF.Name = "KSYF";
            this.KSYF.Owner = this;
            this.KSYF.Value = "@FXQJFilterFrame.dsFilter.KSYF";
            // 
            // JSNF
            // 
            this.JSNF.Code = "JSNF";
            this.JSNF.GEPDataType = Braletor.GSP.Core.GEPDataType.Integer;
            this.JSNF.Name = "JSNF";
            this.JSNF.Owner = this;
            this.JSNF.Value = "@FXQJFilterFrame.dsFilter.JSNF";
            // 
            // JSYF
            // 
            this.JSYF.Code = "JSYF";
            this.JSYF.GEPDataType = Braletor.GSP.Core.GEPDataType.Integer;
            this.JSYF.Name = "JSYF";
            this.JSYF.Owner = this;
            this.JSYF.Value = "@FXQJFilterFrame.dsFilter.JSYF";
            // 
            // SelectXMIDs
            // 
            this.SelectXMIDs.Code = "SelectXMIDs";
            this.SelectXMIDs.GEPDataType = Braletor.GSP.Core.GEPDataType.IntegerArray;
            this.SelectXMIDs.Name = "SelectXMIDs";
            this.SelectXMIDs.Owner = this;
            this.SelectXMIDs.Value = "@CXWDFilterFrame.XMFilterFrame.dsXM.SelectXMs.XMID[]";
            // 
            // OrgID
            // 
            this.OrgID.Code = "OrgID";
            this.OrgID.GEPDataType = Braletor.GSP.Core.GEPDataType.Integer;
            this.OrgID.Name = "KSNF";
            this.OrgID.Owner = this;
            this.OrgID.Value = "@CXWDFilterFrame.dsFilter.OrgID";
            // 
            // GEPSGSCBZBFX_XMDBDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGSCBZBFX_XMDBDetailFrame";
            this.Size = new System.Drawing.Size(707, 439);
            ((System.ComponentModel.ISupportInitialize)(this.gdsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
