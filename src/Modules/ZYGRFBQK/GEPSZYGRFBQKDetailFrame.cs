/*
 * Defines a pivot-grid detail view that counts people (RS) per unit and project name in rows, by
 * work type (GZ) in columns. InitializeComponent creates five fields and sets their captions and
 * areas. The constructor then adds them to the inherited Fields collection. Data loading is left
 * entirely to the base query frame.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates.Module;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.ZYGRFBQK
{
    [ToolboxItem(false)]
    public class GEPSZYGRFBQKDetailFrame : GEPSQueryPivotGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
		private DevExpress.XtraPivotGrid.PivotGridField fldDD;
		private DevExpress.XtraPivotGrid.PivotGridField fldGZ;
		private DevExpress.XtraPivotGrid.PivotGridField fldRS;
		private DevExpress.XtraPivotGrid.PivotGridField fldDWMC;
		private DevExpress.XtraPivotGrid.PivotGridField fldXMMC;
        public GEPSZYGRFBQKDetailFrame()
            : base()
        {
            InitializeComponent();

            // The fields exist only once InitializeComponent has run, so they are added here,
            // after it.
            this.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] { this.fldDD, this.fldDWMC, this.fldGZ, this.fldRS, this.fldXMMC });
        }



        /// <summary>
        /// Does nothing beyond the base class, which performs the actual query.
        /// </summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
        }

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

		/// <summary>
		/// DD has no Area set, so it keeps the field's default area. DWMC and XMMC share the row
		/// area in that order, with XMMC nested under DWMC.
		/// </summary>
		private void InitializeComponent()
		{
			this.fldDD = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fldGZ = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fldRS = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fldDWMC = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fldXMMC = new DevExpress.XtraPivotGrid.PivotGridField();
			((System.ComponentModel.ISupportInitialize)(this.gdsData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// fldDD
			// 
			this.fldDD.AreaIndex = 0;
			this.fldDD.Caption = "地点";
			this.fldDD.FieldName = "DD";
			this.fldDD.Name = "fldDD";
			// 
			// fldGZ
			// 
			this.fldGZ.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
			this.fldGZ.AreaIndex = 0;
			this.fldGZ.Caption = "工种";
			this.fldGZ.FieldName = "GZ";
			this.fldGZ.Name = "fldGZ";
			// 
			// fldRS
			// 
			this.fldRS.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
			this.fldRS.AreaIndex = 0;
			this.fldRS.Caption = "人数";
			this.fldRS.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.fldRS.FieldName = "RS";
			this.fldRS.Name = "fldRS";
			// 
			// fldDWMC
			// 
			this.fldDWMC.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
			this.fldDWMC.AreaIndex = 0;
			this.fldDWMC.Caption = "单位名称";
			this.fldDWMC.FieldName = "DWMC";
			this.fldDWMC.Name = "fldDWMC";
			// 
			// fldXMMC
			// 
			this.fldXMMC.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
			this.fldXMMC.AreaIndex = 1;
			this.fldXMMC.Caption = "项目名称";
			this.fldXMMC.FieldName = "XMMC";
			this.fldXMMC.Name = "fldXMMC";
			// 
			// GEPSZYGRFBQKDetailFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSZYGRFBQKDetailFrame";
			((System.ComponentModel.ISupportInitialize)(this.gdsData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
