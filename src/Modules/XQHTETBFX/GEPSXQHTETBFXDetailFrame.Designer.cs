namespace Braletor.GEPS.Business.Modules.XQHTETBFX
{
    partial class GEPSXQHTETBFXDetailFrame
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
            this.tblTBFX = new Braletor.GSP.WinForm.GSPTable();
            this.tp2 = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tp1 = new DevExpress.XtraTab.XtraTabPage();
            this.pgDetail = new Braletor.GEPS.Controls.GEPSPivotGrid();
            this.dsTBFX = new Braletor.GSP.WinForm.GSPDataSet();
            this.cpGridQYDW = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridLastYear = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridCurrentYear = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridJD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridGCLX = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridDQ = new DevExpress.XtraPivotGrid.PivotGridField();
            this.cpGridDW = new DevExpress.XtraPivotGrid.PivotGridField();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.wbDetail = new Braletor.GEPS.Controls.GEPSWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp2)).BeginInit();
            this.tp2.SuspendLayout();
            this.tp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTBFX)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblTBFX
            // 
            this.tblTBFX.Database = this.dbData;
            this.tblTBFX.Name = "tblTBFX";
            this.tblTBFX.Owner = this;
            this.tblTBFX.TableName = "QueryResult";
            // 
            // tp2
            // 
            this.tp2.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tp2.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tp2.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tp2.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tp2.AppearancePage.Header.Options.UseBackColor = true;
            this.tp2.AppearancePage.Header.Options.UseForeColor = true;
            this.tp2.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tp2.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tp2.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tp2.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tp2.Location = new System.Drawing.Point(0, 0);
            this.tp2.Name = "tp2";
            this.tp2.PaintStyleName = "Flat";
            this.tp2.SelectedTabPage = this.tp1;
            this.tp2.Size = new System.Drawing.Size(732, 485);
            this.tp2.TabIndex = 0;
            this.tp2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tp1,
            this.xtraTabPage2});
            // 
            // tp1
            // 
            this.tp1.Controls.Add(this.pgDetail);
            this.tp1.Name = "tp1";
            this.tp1.Size = new System.Drawing.Size(728, 458);
            this.tp1.Text = "新增合同额同比分析表";
            // 
            // pgDetail
            // 
            this.pgDetail.Appearance.FieldValue.Options.UseTextOptions = true;
            this.pgDetail.Appearance.FieldValue.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pgDetail.Appearance.FieldValueGrandTotal.Options.UseTextOptions = true;
            this.pgDetail.Appearance.FieldValueGrandTotal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pgDetail.Appearance.FieldValueTotal.Options.UseTextOptions = true;
            this.pgDetail.Appearance.FieldValueTotal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pgDetail.DataSource = this.dsTBFX;
            this.pgDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDetail.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.cpGridQYDW,
            this.cpGridLastYear,
            this.cpGridCurrentYear,
            this.cpGridJD,
            this.cpGridGCLX,
            this.cpGridDQ,
            this.cpGridDW});
            this.pgDetail.Location = new System.Drawing.Point(0, 0);
            this.pgDetail.Name = "pgDetail";
            this.pgDetail.OptionsCustomization.AllowPrefilter = false;
            this.pgDetail.OptionsCustomization.AllowSortBySummary = false;
            this.pgDetail.Size = new System.Drawing.Size(728, 458);
            this.pgDetail.TabIndex = 0;
            // 
            // dsTBFX
            // 
            this.dsTBFX.DataSetName = "NewDataSet";
            this.dsTBFX.Name = "NewDataSet";
            this.dsTBFX.Owner = this;
            this.dsTBFX.ViewProvider = this.tblTBFX;
            // 
            // cpGridQYDW
            // 
            this.cpGridQYDW.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.cpGridQYDW.AreaIndex = 0;
            this.cpGridQYDW.Caption = "签约单位";
            this.cpGridQYDW.FieldName = "QYDW";
            this.cpGridQYDW.Name = "cpGridQYDW";
            // 
            // cpGridLastYear
            // 
            this.cpGridLastYear.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.cpGridLastYear.AreaIndex = 0;
            this.cpGridLastYear.Caption = "去年";
            this.cpGridLastYear.CellFormat.FormatString = "#,0.0000";
            this.cpGridLastYear.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cpGridLastYear.FieldName = "LastYear";
            this.cpGridLastYear.Name = "cpGridLastYear";
            // 
            // cpGridCurrentYear
            // 
            this.cpGridCurrentYear.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.cpGridCurrentYear.AreaIndex = 1;
            this.cpGridCurrentYear.Caption = "今年";
            this.cpGridCurrentYear.CellFormat.FormatString = "#,0.0000";
            this.cpGridCurrentYear.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cpGridCurrentYear.FieldName = "CurrentYear";
            this.cpGridCurrentYear.Name = "cpGridCurrentYear";
            // 
            // cpGridJD
            // 
            this.cpGridJD.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.cpGridJD.AreaIndex = 0;
            this.cpGridJD.Caption = "季度";
            this.cpGridJD.FieldName = "DisplayJD";
            this.cpGridJD.Name = "cpGridJD";
            // 
            // cpGridGCLX
            // 
            this.cpGridGCLX.AreaIndex = 0;
            this.cpGridGCLX.Caption = "工程类别";
            this.cpGridGCLX.FieldName = "GCLB";
            this.cpGridGCLX.Name = "cpGridGCLX";
            // 
            // cpGridDQ
            // 
            this.cpGridDQ.AreaIndex = 1;
            this.cpGridDQ.Caption = "地区";
            this.cpGridDQ.FieldName = "DQ";
            this.cpGridDQ.Name = "cpGridDQ";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.wbDetail);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(728, 458);
            this.xtraTabPage2.Text = "新增合同额同比分析图";
            // 
            // wbDetail
            // 
            this.wbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbDetail.Location = new System.Drawing.Point(0, 0);
            this.wbDetail.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbDetail.Name = "wbDetail";
            this.wbDetail.Size = new System.Drawing.Size(728, 458);
            this.wbDetail.TabIndex = 0;
            // 
            // cpGridDW
            // 
            this.cpGridDW.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
            this.cpGridDW.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.cpGridDW.AreaIndex = 1;
            this.cpGridDW.Caption = "单位:万元";
            this.cpGridDW.ExpandedInFieldsGroup = false;
            this.cpGridDW.KPIGraphic = DevExpress.XtraPivotGrid.PivotKPIGraphic.None;
            this.cpGridDW.Name = "cpGridDW";
            this.cpGridDW.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.AllowDragInCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.AllowEdit = false;
            this.cpGridDW.Options.AllowExpand = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.IsFilterRadioMode = DevExpress.Utils.DefaultBoolean.False;
            this.cpGridDW.Options.ReadOnly = true;
            this.cpGridDW.Options.ShowCustomTotals = false;
            this.cpGridDW.Options.ShowGrandTotal = false;
            this.cpGridDW.Options.ShowInCustomizationForm = false;
            this.cpGridDW.Options.ShowInPrefilter = false;
            this.cpGridDW.Options.ShowTotals = false;
            this.cpGridDW.Options.ShowValues = false;
            this.cpGridDW.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
            // 
            // GEPSXQHTETBFXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tp2);
            this.Name = "GEPSXQHTETBFXDetailFrame";
            this.Size = new System.Drawing.Size(732, 485);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp2)).EndInit();
            this.tp2.ResumeLayout(false);
            this.tp1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsTBFX)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Braletor.GSP.WinForm.GSPTable tblTBFX;
        private Braletor.GEPS.Controls.GEPSTabControl tp2;
        private DevExpress.XtraTab.XtraTabPage tp1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Braletor.GEPS.Controls.GEPSPivotGrid pgDetail;
        private Braletor.GEPS.Controls.GEPSWebBrowser wbDetail;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridQYDW;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridLastYear;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridCurrentYear;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridJD;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridGCLX;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridDQ;
        private Braletor.GSP.WinForm.GSPDataSet dsTBFX;
        private DevExpress.XtraPivotGrid.PivotGridField cpGridDW;

        #endregion

    }
}
