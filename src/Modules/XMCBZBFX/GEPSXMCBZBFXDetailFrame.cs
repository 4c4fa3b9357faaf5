/*
 * A pivot-grid detail frame over table CB_CBKMZD, with five levels of row fields and eight numeric
 * data fields: four amounts and four ratios. The constructor builds the fields and seven query
 * parameters, registers the parameters with smData, and adds the fields to Fields with filtering
 * and sorting enabled. The public setters show or hide row levels or pairs of data fields. After
 * each data-field change, SetAreaIndex renumbers the visible data fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;

namespace Braletor.GEPS.Business.Modules.XMCBZBFX
{
    [ToolboxItem(false)]
    // class name should be same as its file name
    public class GEPSXMCBZBFXDetailFrame : GEPSQueryPivotGridDetailFrame
    {
        // Initialization
        public GEPSXMCBZBFXDetailFrame()
        {
            InitializeComponent();
            // The parameters are registered only when smData exposes a Parameters collection;
            // otherwise the query carries none of the filter values.
            if (smData.Parameters != null)
            {
                smData.Parameters.Add(KSNF);
                smData.Parameters.Add(KSYF);
                smData.Parameters.Add(JSNF);
                smData.Parameters.Add(JSYF);
                smData.Parameters.Add(SelectOrgID);
                smData.Parameters.Add(IncludeZXM);
                smData.Parameters.Add(SelectHTIDs);
            }
            // The order of this array fixes the order SetAreaIndex numbers in: the four amounts
            // first, then the four ratios.
            Fields.AddRange(new PivotGridField[] { gfKM1, gfKM2, gfKM3, gfKM4, gfKM5, gfSRYS, gfMBZRCB, gfJHCB, gfSJCB, gfSRYSBL, gfMBZRCBBL, gfJHCBBL, gfSJCBBL });
            foreach (PivotGridField item in this.Fields)
            {
                item.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.True;
                item.Options.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Each GSPDBParam's Value is an @-prefixed path into another frame's data, not a literal
        /// value. All data fields share the "#,0.00" numeric format.
        /// </summary>
        private void InitializeComponent()
        {
            this.gfKM1 = new PivotGridField();
            this.gfKM2 = new PivotGridField();
            this.gfKM3 = new PivotGridField();
            this.gfKM4 = new PivotGridField();
            this.gfKM5 = new PivotGridField();
            this.gfSRYS = new PivotGridField();
            this.gfMBZRCB = new PivotGridField();
            this.gfJHCB = new PivotGridField();
            this.gfSJCB = new PivotGridField();
            this.gfSRYSBL = new PivotGridField();
            this.gfMBZRCBBL = new PivotGridField();
            this.gfJHCBBL = new PivotGridField();
            this.gfSJCBBL = new PivotGridField();
            this.KSNF = new GSPDBParam();
            this.KSYF = new GSPDBParam();
            this.JSNF = new GSPDBParam();
            this.JSYF = new GSPDBParam();
            this.SelectOrgID = new GSPDBParam();
            this.IncludeZXM = new GSPDBParam();
            this.SelectHTIDs = new GSPDBParam();
            ((System.ComponentModel.ISupportInitialize)(this.gdsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_CBKMZD";
            // 
            // gfKM1
            // 
            this.gfKM1.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.gfKM1.AreaIndex = 0;
            this.gfKM1.Caption = "第一级科目";
            this.gfKM1.FieldName = "KM1";
            this.gfKM1.Name = "gfKM1";
            // 
            // gfKM2
            // 
            this.gfKM2.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.gfKM2.AreaIndex = 1;
            this.gfKM2.Caption = "第二级科目";
            this.gfKM2.FieldName = "KM2";
            this.gfKM2.Name = "gfKM2";
            // 
            // gfKM3
            // 
            this.gfKM3.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.gfKM3.AreaIndex = 2;
            this.gfKM3.Caption = "第三级科目";
            this.gfKM3.FieldName = "KM3";
            this.gfKM3.Name = "gfKM3";
            // 
            // gfKM4
            // 
            this.gfKM4.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.gfKM4.AreaIndex = 3;
            this.gfKM4.Caption = "第四级科目";
            this.gfKM4.FieldName = "KM4";
            this.gfKM4.Name = "gfKM4";
            // 
            // gfKM5
            // 
            this.gfKM5.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.gfKM5.AreaIndex = 4;
            this.gfKM5.Caption = "第五级科目";
            this.gfKM5.FieldName = "KM5";
            this.gfKM5.Name = "gfKM5";
            // 
            // gfSRYS
            // 
            this.gfSRYS.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfSRYS.AreaIndex = 0;
            this.gfSRYS.Caption = "收入预算(元/平米)";
            this.gfSRYS.FieldName = "SRYS";
            this.gfSRYS.Name = "gfSRYS";
            this.gfSRYS.CellFormat.FormatString = "#,0.00";
            this.gfSRYS.CellFormat.FormatType = FormatType.Numeric;
            this.gfSRYS.Width = 140;
            // 
            // gfMBZRCB
            // 
            this.gfMBZRCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfMBZRCB.AreaIndex = 1;
            this.gfMBZRCB.Caption = "目标责任成本(元/平米)";
            this.gfMBZRCB.FieldName = "MBZRCB";
            this.gfMBZRCB.Name = "gfMBZRCB";
            this.gfMBZRCB.CellFormat.FormatString = "#,0.00";
            this.gfMBZRCB.CellFormat.FormatType = FormatType.Numeric;
            this.gfMBZRCB.Width = 160;
            // 
            // gfJHCB
            // 
            this.gfJHCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfJHCB.AreaIndex = 2;
            this.gfJHCB.Caption = "计划成本(元/平米)";
            this.gfJHCB.FieldName = "JHCB";
            this.gfJHCB.Name = "gfJHCB";
            this.gfJHCB.CellFormat.FormatString = "#,0.00";
            this.gfJHCB.CellFormat.FormatType = FormatType.Numeric;
            this.gfJHCB.Width = 140;
            // 
            // gfSJCB
            // 
            this.gfSJCB.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfSJCB.AreaIndex = 3;
            this.gfSJCB.Caption = "实际成本(元/平米)";
            this.gfSJCB.FieldName = "SJCB";
            this.gfSJCB.Name = "gfSJCB";
            this.gfSJCB.CellFormat.FormatString = "#,0.00";
            this.gfSJCB.CellFormat.FormatType = FormatType.Numeric;
            this.gfSJCB.Width = 140;
            // 
            // gfSRYSBL
            // 
            this.gfSRYSBL.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfSRYSBL.AreaIndex = 4;
            this.gfSRYSBL.Caption = "收入预算比例(%)";
            this.gfSRYSBL.FieldName = "SRYSBL";
            this.gfSRYSBL.Name = "gfSRYSBL";
            this.gfSRYSBL.CellFormat.FormatString = "#,0.00";
            this.gfSRYSBL.CellFormat.FormatType = FormatType.Numeric;
            this.gfSRYSBL.Width = 140;
            // 
            // gfMBZRCBBL
            // 
            this.gfMBZRCBBL.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfMBZRCBBL.AreaIndex = 5;
            this.gfMBZRCBBL.Caption = "目标责任成本比例(%)";
            this.gfMBZRCBBL.FieldName = "MBZRCBBL";
            this.gfMBZRCBBL.Name = "gfMBZRCBBL";
            this.gfMBZRCBBL.CellFormat.FormatString = "#,0.00";
            this.gfMBZRCBBL.CellFormat.FormatType = FormatType.Numeric;
            this.gfMBZRCBBL.Width = 160;
            // 
            // gfJHCBBL
            // 
            this.gfJHCBBL.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfJHCBBL.AreaIndex = 6;
            this.gfJHCBBL.Caption = "计划成本比例(%)";
            this.gfJHCBBL.FieldName = "JHCBBL";
            this.gfJHCBBL.Name = "gfJHCBBL";
            this.gfJHCBBL.CellFormat.FormatString = "#,0.00";
            this.gfJHCBBL.CellFormat.FormatType = FormatType.Numeric;
            this.gfJHCBBL.Width = 140;
            // 
            // gfSJCBBL
            // 
            this.gfSJCBBL.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.gfSJCBBL.AreaIndex = 7;
            this.gfSJCBBL.Caption = "实际成本比例(%)";
            this.gfSJCBBL.FieldName = "SJCBBL";
            this.gfSJCBBL.Name = "gfSJCBBL";
            this.gfSJCBBL.CellFormat.FormatString = "#,0.00";
            this.gfSJCBBL.CellFormat.FormatType = FormatType.Numeric;
            this.gfSJCBBL.Width = 140;
            // 
            // dbpParams
            // 
            this.KSNF.Code = "KSNF";
            this.KSNF.GEPDataType = GEPDataType.INTEGER;
            this.KSNF.Name = "KSNF";
            this.KSNF.Owner = this;
            this.KSNF.Value = "@FXQJFilterFrame.dsFilter.KSNF";
            this.KSYF.Code = "KSYF";
            this.KSYF.GEPDataType = GEPDataType.INTEGER;
            this.KSYF.Name = "KSYF";
            this.KSYF.Owner = this;
            this.KSYF.Value = "@FXQJFilterFrame.dsFilter.KSYF";
            this.JSNF.Code = "JSNF";
            this.JSNF.GEPDataType = GEPDataType.INTEGER;
            this.JSNF.Name = "JSNF";
            this.JSNF.Owner = this;
            this.JSNF.Value = "@FXQJFilterFrame.dsFilter.JSNF";
            this.JSYF.Code = "JSYF";
            this.JSYF.GEPDataType = GEPDataType.INTEGER;
            this.JSYF.Name = "JSYF";
            this.JSYF.Owner = this;
            this.JSYF.Value = "@FXQJFilterFrame.dsFilter.JSYF";
            this.SelectOrgID.Code = "SelectOrgID";
            this.SelectOrgID.GEPDataType = GEPDataType.INTEGER;
            this.SelectOrgID.Name = "SelectOrgID";
            this.SelectOrgID.Owner = this;
            this.SelectOrgID.Value = "@CXWDFilterFrame.dsFilter.OrgID";
            this.IncludeZXM.Code = "IncludeZXM";
            this.IncludeZXM.GEPDataType = GEPDataType.LOGICAL;
            this.IncludeZXM.Name = "IncludeZXM";
            this.IncludeZXM.Owner = this;
            this.IncludeZXM.Value = "@CXWDFilterFrame.dsFilter.IncludeZXM";
            this.SelectHTIDs.Code = "SelectHTIDs";
            this.SelectHTIDs.GEPDataType = GEPDataType.VARCHAR;
            this.SelectHTIDs.Name = "SelectHTIDs";
            this.SelectHTIDs.Owner = this;
            this.SelectHTIDs.Value = "@CXWDFilterFrame.HTFilterFrame.dsHT.SelectHTs.HTID[]";
            // 
            // GEPSXMCBZBFXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXMCBZBFXDetailFrame";
            this.Size = new System.Drawing.Size(619, 439);
            ((System.ComponentModel.ISupportInitialize)(this.gdsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// A value n shows the first n levels, so 0 or less hides them all and anything above 5
        /// shows all five. For example, with 3, KM1 to KM3 stay visible, and KM3 gets KM2's index
        /// plus one, which is 2 with the designer indexes 0 and 1. Hidden levels keep their old
        /// index.
        /// </summary>
        public void SetCBKMDisplayLevel(int value)
        {
            this.gfKM1.Visible = value >= 1;
            this.gfKM2.Visible = value >= 2;
            if (this.gfKM2.Visible)
            {
                this.gfKM2.AreaIndex = this.gfKM1.AreaIndex + 1;
            }
            this.gfKM3.Visible = value >= 3;
            if (this.gfKM3.Visible)
            {
                this.gfKM3.AreaIndex = this.gfKM2.AreaIndex + 1;
            }
            this.gfKM4.Visible = value >= 4;
            if (this.gfKM4.Visible)
            {
                this.gfKM4.AreaIndex = this.gfKM3.AreaIndex + 1;
            }
            this.gfKM5.Visible = value >= 5;
            if (this.gfKM5.Visible)
            {
                this.gfKM5.AreaIndex = this.gfKM4.AreaIndex + 1;
            }
        }

        public void SetSRYSVisible(bool value)
        {
            // Each setter toggles an amount together with its ratio field, so the two columns
            // never diverge.
            this.gfSRYS.Visible = value;
            this.gfSRYSBL.Visible = value;
            SetAreaIndex();
        }

        public void SetJHCBVisible(bool value)
        {
            this.gfJHCB.Visible = value;
            this.gfJHCBBL.Visible = value;
            SetAreaIndex();
        }

        public void SetMBZRCBVisible(bool value)
        {
            this.gfMBZRCB.Visible = value;
            this.gfMBZRCBBL.Visible = value;
            SetAreaIndex();
        }

        public void SetSJCBVisible(bool value)
        {
            this.gfSJCB.Visible = value;
            this.gfSJCBBL.Visible = value;
            SetAreaIndex();
        }

        /// <summary>
        /// The loop walks Fields in order and gives consecutive indexes from 0 to the visible
        /// data-area fields only; row fields and hidden fields are skipped. For example, with the
        /// SRYS pair hidden, MBZRCB gets 0, JHCB 1, SJCB 2 and MBZRCBBL 3.
        /// </summary>
        public void SetAreaIndex()
        {
            int areaIndex = 0;
            for (int i = 0; i < this.Fields.Count; i++)
            {
                if (this.Fields[i].Area == PivotArea.DataArea && this.Fields[i].Visible)
                {
                    this.Fields[i].AreaIndex = areaIndex++;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose runs last, after this frame's own container.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private PivotGridField gfKM1;
        private PivotGridField gfKM2;
        private PivotGridField gfKM3;
        private PivotGridField gfKM4;
        private PivotGridField gfKM5;
        private PivotGridField gfSRYS;
        private PivotGridField gfMBZRCB;
        private PivotGridField gfJHCB;
        private PivotGridField gfSJCB;
        private PivotGridField gfSRYSBL;
        private PivotGridField gfMBZRCBBL;
        private PivotGridField gfJHCBBL;
        private PivotGridField gfSJCBBL;
        private GSPDBParam KSNF;
        private GSPDBParam KSYF;
        private GSPDBParam JSNF;
        private GSPDBParam JSYF;
        private GSPDBParam SelectOrgID;
        private GSPDBParam IncludeZXM;
        private GSPDBParam SelectHTIDs;
    }
}
