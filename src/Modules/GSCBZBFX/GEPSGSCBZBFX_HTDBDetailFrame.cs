/*
 * Shows a contract comparison pivot grid: one to five subject levels as rows, contract names as
 * columns, and four per-square-metre amounts (income budget, target responsibility cost, planned
 * cost, actual cost) as data cells. The constructor runs InitializeComponent first, because the
 * query parameters and pivot fields it then adds to smData and Fields are only created there. The
 * public setters hide or show row levels and data fields; they do not change the query.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module;
using Braletor.GSP.WinForm;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;

namespace Braletor.GEPS.Business.Modules.GSCBZBFX
{
    /// <summary>
    /// 合同对比模块
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSGSCBZBFX_HTDBDetailFrame : GEPSQueryPivotGridDetailFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSGSCBZBFX_HTDBDetailFrame()
            : base()
        {
            InitializeComponent();
            // If Parameters is null, none of the six parameters is added, and the query gets no
            // period, contract or organisation values.
            if (this.smData.Parameters != null)
            {
                this.smData.Parameters.Add(KSNF);
                this.smData.Parameters.Add(KSYF);
                this.smData.Parameters.Add(JSNF);
                this.smData.Parameters.Add(JSYF);
                this.smData.Parameters.Add(SelectHTIDs);
                this.smData.Parameters.Add(OrgID);
            }
            // Fields only holds these ten after this call, so the loop below must follow it.
            Fields.AddRange(new PivotGridField[] {
            this.pivotGridFieldKM1,
            this.pivotGridFieldKM2,
            this.pivotGridFieldKM3,
            this.pivotGridFieldKM4,
            this.pivotGridFieldKM5,
            this.pivotGridFieldSRYS,
            this.pivotGridFieldMBZRCB,
            this.pivotGridFieldJHCB,
            this.pivotGridFieldSJCB,
            this.pivotGridFieldHTMC});
            // Runs over the whole Fields collection at this point, so any field already in it also
            // gets filter and sort enabled.
            foreach (PivotGridField field in Fields)
            {
                field.Options.AllowFilter = DefaultBoolean.True;
                field.Options.AllowSort = DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Each level shows when AValue reaches it. For example, 3 shows KM1 to KM3 and hides KM4
        /// and KM5; 0 or a negative value hides all five; 6 or more shows all.
        /// </summary>
        public void SetCBKMDisplayLevel(int AValue)
        {
            //科目显示级次控制
            this.pivotGridFieldKM1.Visible = AValue >= 1;
            this.pivotGridFieldKM2.Visible = AValue >= 2;
            this.pivotGridFieldKM3.Visible = AValue >= 3;
            this.pivotGridFieldKM4.Visible = AValue >= 4;
            this.pivotGridFieldKM5.Visible = AValue >= 5;
        }
        
        /// <summary>
        /// Only toggles visibility; the SRYS column is still loaded with the data.
        /// </summary>
        public void SetSRYSVisible(bool AValue)
        {
            //控制收入预算字段的显示
            this.pivotGridFieldSRYS.Visible = AValue;
        }
        public void SetJHCBVisible(bool AValue)
        {
            //控制计划成本字段的显示
            this.pivotGridFieldJHCB.Visible = AValue;
        }
        public void SetMBZRCBVisible(bool AValue)
        {
            //控制目标责任成本字段的显示
            this.pivotGridFieldMBZRCB.Visible = AValue;
        }
        public void SetSJCBVisible(bool AValue)
        {
            //控制实际成本字段的显示
            this.pivotGridFieldSJCB.Visible = AValue;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the six GSPDBParam objects created with it, so they are disposed
            // here.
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
            this.components = new System.ComponentModel.Container();
            this.KSNF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.KSYF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.JSNF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.JSYF = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.SelectHTIDs = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.pivotGridFieldKM1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM2 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM3 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM4 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldKM5 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldSRYS = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldMBZRCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldJHCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldSJCB = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldHTMC = new DevExpress.XtraPivotGrid.PivotGridField();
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
            this.smData.PersistentValue = "HTDBData.sml";
            // 
            // KSNF
            // 
            this.KSNF.Code = "KSNF";
            this.KSNF.GEPDataType = Braletor.GSP.Core.GEPDataType.Int;
            this.KSNF.Name = "KSNF";
            this.KSNF.Owner = this;
            this.KSNF.Value = "@FXQJFilterFrame.dsFilter.KSNF";
            // 
            // KSYF
            // 
            this.KSYF.Code = "KSYF";
            this.KSYF.GEPDataType = Braletor.GSP.Core.GEPDataType.Int;
            this.KSYF.Name = "KSYF";
            this.KSYF.Owner = this;
            this.KSYF.Value = "@FXQJFilterFrame.dsFilter.KSYF";
            // 
            // JSNF
            // 
            this.JSNF.Code = "JSNF";
            this.JSNF.GEPDataType = Braletor.GSP.Core.GEPDataType.Int;
            this.JSNF.Name = "JSNF";
            this.JSNF.Owner = this;
            this.JSNF.Value = "@FXQJFilterFrame.dsFilter.JSNF";
            // 
            // JSYF
            // 
            this.JSYF.Code = "JSYF";
            this.JSYF.GEPDataType = Braletor.GSP.Core.GEPDataType.Int;
            this.JSYF.Name = "JSYF";
            this.JSYF.Owner = this;
            this.JSYF.Value = "@FXQJFilterFrame.dsFilter.JSYF";
            // 
            // SelectHTIDs
            // 
            this.SelectHTIDs.Code = "SelectHTIDs";
            this.SelectHTIDs.GEPDataType = Braletor.GSP.Core.GEPDataType.String;
            this.SelectHTIDs.Name = "SelectHTIDs";
            this.SelectHTIDs.Owner = this;
            this.SelectHTIDs.Value = "@CXWDFilterFrame.HTFilterFrame.dsHT.SelectHTs.HTID[]";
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
            // pivotGridFieldHTMC
            // 
            this.pivotGridFieldHTMC.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.pivotGridFieldHTMC.AreaIndex = 0;
            this.pivotGridFieldHTMC.Caption = "施工合同";
            this.pivotGridFieldHTMC.FieldName = "HTMC";
            this.pivotGridFieldHTMC.Name = "pivotGridFieldHTMC";
            // 
            // OrgID
            // 
            this.OrgID.Code = "OrgID";
            this.OrgID.GEPDataType = Braletor.GSP.Core.GEPDataType.String;
            this.OrgID.Name = "KSNF";
            this.OrgID.Owner = this;
            this.OrgID.Value = "@CXWDFilterFrame.dsFilter.OrgID";
            // 
            // GEPSGSCBZBFX_HTDBDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGSCBZBFX_HTDBDetailFrame";
            this.Size = new System.Drawing.Size(707, 439);
            ((System.ComponentModel.ISupportInitialize)(this.gdsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM1;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM2;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM3;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM4;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldKM5;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldSRYS;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldMBZRCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldJHCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldSJCB;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridFieldHTMC;
        /// <summary>
        /// Each parameter's Value, set in InitializeComponent, is an @-prefixed path to a filter
        /// frame dataset field; SelectHTIDs uses an HTID[] array path.
        /// </summary>
        private GSPDBParam KSNF;
        private GSPDBParam KSYF;
        private GSPDBParam JSNF;
        private GSPDBParam JSYF;
        private GSPDBParam SelectHTIDs;
        private GSPDBParam OrgID;
    }
}
