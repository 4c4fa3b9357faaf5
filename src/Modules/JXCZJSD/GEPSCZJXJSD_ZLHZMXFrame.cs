/*
 * Shows a summary grid for the current bill. LoadTempData puts the bill ID into SQL_HZSQL, runs it
 * through BizModel and appends the rows to the temp table tmpHZSQL. The grid reads that table
 * through vwZLHZMX, gspViewProviderItem1 and dsZLHZMX. OnInitialize must build the table's fields
 * before any load, OnLoadData activates the grid and OnDone deactivates the table. The grid's
 * context menu offers an Excel export of its rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JXCZJSD
{
    [GEPSTypeRegister(GEPSType.ModuleDetailFrame, Key = "TGEPSCZJXJSD_ZLHZMXFrame")]
    [ToolboxItem(false)]
    public class GEPSCZJXJSD_ZLHZMXFrame : GEPSBillDetailFrame
    {
        /// <summary>
        /// Every {0} is the bill ID from LoadTempData. Each of the four inner selects fills either
        /// ZLF or PCF and leaves the other as NullFloat. The JBMX rows count only when
        /// ~CZJSDID.~ZLHTID.JSJB holds. Grouping by CZCCDMXID then sums them, so two ZLMX rows with
        /// JE 40 and 60 become one row with ZLF 100. HJJE is ZLF + PCF. A further row, with the
        /// fixed CZCCDMXID 987654321 and GLBH '其他费', carries the JE sum from JX_CZJSD_QTFYMX as
        /// both QTF and HJJE.
        /// </summary>
        private const string SQL_HZSQL = @"select CZCCDMXID, GLBH, BM, MC, GGXH, JLDW, ZLF:[DataType=8;Precision=2;DigitType=JE],
   PCF:[DataType=8;Precision=2;DigitType=JE],
   NULLFloat as QTF:[DataType=8;Precision=2;DigitType=JE], (ZLF + PCF) as HJJE:[DataType=8;Precision=2;DigitType=JE] 
from 
(
        select CZCCDMXID, GLBH, BM, MC, GGXH, JLDW, Sum(ZLF) as ZLF, Sum(PCF) as PCF
        from 
        (  select CZCCDMXID, ~CZCCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF
  from JX_CZJSD_ZLMX   where CZJSDID = {0}
     union all
  select CZCCDMXID, ~CZCCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF
  from JX_CZJSD_TZMX  where CZJSDID = {0}
  union all
  select CZCCDMXID, ~CZCCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF
  from JX_CZJSD_JBMX  where (CZJSDID = {0}) and ~CZJSDID.~ZLHTID.JSJB/*计算加班*/
      union all
     select CZCCDMXID, ~CZCCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, NullFloat as ZLF, PCFY as PCF
     from JX_CZJSD_PCMX
     where CZJSDID = {0}     
     )
  group by CZCCDMXID
)
             
union all
select 987654321 as CZCCDMXID, '其他费' as GLBH, '' as   BM, '' as  MC, '' as  GGXH, '' as  JLDW, NullFloat as ZLF, 
    NULLFloat as PCF,   sum(JE) as QTF, sum(JE) as HJJE
from JX_CZJSD_QTFYMX
where CZJSDID = {0}
Group by CZCCDMXID

    ";

        public GEPSCZJXJSD_ZLHZMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds one Normal field to the temp table's schema. Only dtFloat fields (JE, ZLF, PCF,
        /// QTF, HJJE) get Precision 2; dtDouble fields keep their default precision.
        /// </summary>
        private static void AddHZStateField(GSPTempTable tmpTable, string fieldName, string defaultExpr, TGSPDataType dataType)
        {
            IGSPFieldSchema field = tmpTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
            field.FieldName = fieldName;
            field.DataType = dataType;
            field.DefaultExpr = defaultExpr;
            
            if (field.DataType == TGSPDataType.dtFloat)
	            field.Precision = 2;
        }

        /// <summary>
        /// 建立临时表的字段
        /// </summary>
        private static void CreateTempTableSchema(GSPTempTable tmpTable)
        {
            // Not persisted, and activated and put in View mode before any fields are added. Mode
            // returns to Edit only after every field and extended property is set.
            tmpTable.PersistentStyle = PersistentStyle.None;
            tmpTable.Active();
            tmpTable.TableIntf.Mode = TGSPMode.View;

            // base field
            IGSPFieldSchema field = tmpTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Base);
            // The single Base-kind field. The summary query returns no column of this name.
            field.FieldName = "CZJSDZLMXID";

            // 主表
            AddHZStateField(tmpTable, "CZJSDID", string.Empty, TGSPDataType.dtInt);
            // CZCCDMXID, and GLBH through HJJE, carry the same names as the summary query's output
            // columns. The other fields here are not in that result.
            AddHZStateField(tmpTable, "CZCCDMXID", string.Empty, TGSPDataType.dtInt);
            AddHZStateField(tmpTable, "JXID", string.Empty, TGSPDataType.dtInt);
            AddHZStateField(tmpTable, "CBKMID", string.Empty, TGSPDataType.dtInt);
            AddHZStateField(tmpTable, "KSRQ", string.Empty, TGSPDataType.dtDateTime);
            AddHZStateField(tmpTable, "JSRQ", string.Empty, TGSPDataType.dtDateTime);
            AddHZStateField(tmpTable, "TJGZL", string.Empty, TGSPDataType.dtDouble);
            AddHZStateField(tmpTable, "JFDW", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "HTDJ", string.Empty, TGSPDataType.dtDouble);
            AddHZStateField(tmpTable, "JSGZL", string.Empty, TGSPDataType.dtDouble);
            AddHZStateField(tmpTable, "JSDJ", string.Empty, TGSPDataType.dtDouble);
            AddHZStateField(tmpTable, "JE", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "XZ", string.Empty, TGSPDataType.dtBoolean);
            AddHZStateField(tmpTable, "BZ", string.Empty, TGSPDataType.dtMemo);
            AddHZStateField(tmpTable, "GLBH", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "BM", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "MC", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "GGXH", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "JLDW", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "ZLF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "PCF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "QTF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "HJJE", string.Empty, TGSPDataType.dtFloat);

            // Must run after the fields are added, since SetJEExtPropDef looks each one up by
            // name.
            SetJEExtPropDef(tmpTable, "JE");
            SetJEExtPropDef(tmpTable, "ZLF");
            SetJEExtPropDef(tmpTable, "PCF");
            SetJEExtPropDef(tmpTable, "QTF");
            SetJEExtPropDef(tmpTable, "HJJE");

            tmpTable.TableIntf.Mode = TGSPMode.Edit;
        }

        /// <summary>
        /// Sets or appends the money format: an empty value becomes "DigitType=JE | Precision=2",
        /// and an existing "X" becomes "X | DigitType=JE | Precision=2". Each call appends again,
        /// so calling it twice for a field repeats the text.
        /// </summary>
        private static void SetJEExtPropDef(GSPTempTable tmpTable , string filedName)
        {
            if (string.IsNullOrEmpty(tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString))
                tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString = "DigitType=JE | Precision=2";
            else
                tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString += " | DigitType=JE | Precision=2";
            
        }

        #region 报表

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // The report's detail section is defined from the same grid the user sees.
            reportDefine.DefineDetailGrid(ggBillDetail);
        }

        #endregion

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is activated only after the base load has finished.
            ggBillDetail.Active = true;
        }

        protected override void OnDone()
        {
            base.OnDone();
            // Runs after the base class finishes and releases the temp table that OnInitialize
            // activated.
            tmpHZSQL.Deactive();
        }

        internal void LoadTempData()
        {
            // If there is no bill, or it is empty, -1 is formatted into the SQL instead of an ID.
            int billId = -1;//获取当前ID
            if (CurrentBill != null && !CurrentBill.IsEmpty)
            {
                billId = CurrentBill.ID;
            }

            // Clearing first keeps a repeated load from stacking a second copy of the rows.
            tmpHZSQL.Clear();

            //读取数据
            IGSPTable resultData = BizModel.ExecuteSQL(string.Format(SQL_HZSQL, billId));

            //将数据导入临时表
            tmpHZSQL.TableIntf.AppendFrom(resultData);
        }

        #region 初始化操作

        /// <summary>
        /// 主模块初始化
        /// </summary>
        protected override void OnInitialize()
        {
            // The temp table schema is built once here, after base initialization. LoadTempData
            // and the grid binding depend on these fields existing.
            base.OnInitialize();
            // tmpHZSQL用于存放汇总查询的结果，格式参考单据模型

            CreateTempTableSchema(tmpHZSQL);
        }

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it is set; the base
            // class always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCZJXJSD_ZLHZMXFrame));
            ggBillDetail = new GEPSGrid();
            vwZLHZMX = new GSPView();
            dsZLHZMX = new GEPSDataSource();
            tmpHZSQL = new GSPTempTable();
            gspViewProviderItem1 = new GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1chModuleDetail)).BeginInit();
            pmBillDetail = new Braletor.C1Extension.C1ContextMenuPlus();
            c1ExportCommandLink = new C1.Win.C1Command.C1CommandLink();
            c1ExportExcel = new C1.Win.C1Command.C1Command();
            acExportExcel = new GSPGridExportExcelAction();
            SuspendLayout();
            // 
            // ggBillDetail
            //             
            c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);
            ggBillDetail.AutoClipbrd = true;
            ggBillDetail.ConfigPath = null;
            ggBillDetail.DataSource = dsZLHZMX;
            ggBillDetail.Dock = DockStyle.Fill;
            ggBillDetail.EnableExpr = null;
            ggBillDetail.GridName = null;
            ggBillDetail.imageList = null;
            ggBillDetail.InLoadRowState = false;
            ggBillDetail.Location = new System.Drawing.Point(0, 0);
            ggBillDetail.Name = "ggBillDetail";
            ggBillDetail.Owner = this;
            ggBillDetail.PersistentStyle = PersistentStyle.DiskFile;
            ggBillDetail.PersistentValue = "ZLHZ.GSF";
            ggBillDetail.ReadonlyExpr = null;
            ggBillDetail.Size = new System.Drawing.Size(548, 390);
            ggBillDetail.TabIndex = 0;
            ggBillDetail.Text = "gepsGrid1";
            ggBillDetail.VisibleExpr = null;
            // 
            // vwZLHZMX
            //             
            vwZLHZMX.Filter = "";
            vwZLHZMX.Name = "vwZLHZMX";
            vwZLHZMX.Owner = this;
            vwZLHZMX.Table = tmpHZSQL;
            // 
            // dsZLHZMX
            //             
            dsZLHZMX.Name = "dsZLHZMX";
            dsZLHZMX.Owner = this;
            dsZLHZMX.ViewProviders.Add(gspViewProviderItem1);
            // 
            // tmpHZSQL
            //             
            tmpHZSQL.Name = "tmpHZSQL";
            tmpHZSQL.Owner = this;
            tmpHZSQL.PersistentValue = "";
            // 
            // gspViewProviderItem1
            //             
            gspViewProviderItem1.Filter = "";
            gspViewProviderItem1.ForeignKeyFieldName = "";
            gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            gspViewProviderItem1.Name = "gspViewProviderItem1";
            gspViewProviderItem1.Owner = dsZLHZMX.ViewProviders;
            gspViewProviderItem1.ParentKeyFieldName = "";
            gspViewProviderItem1.PrimaryKeyFieldName = "";
            gspViewProviderItem1.ViewProvider = vwZLHZMX;
            // 
            // pmBillDetail
            //             
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            this.pmBillDetail.Name = "pmBillDetail";
            this.pmBillDetail.Tag = null;
            this.pmBillDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1ExportCommandLink
            //             
            this.c1ExportCommandLink.Command = this.c1ExportExcel;
            // 
            // alModuleDetail
            //             
            alModuleDetail.Actions.Add(acExportExcel);
            // 
            // c1chModuleDetail
            //             
            c1chModuleDetail.Commands.Add(pmBillDetail);
            c1chModuleDetail.Commands.Add(c1ExportExcel);
            // 
            // c1ExportExcel
            // 
            alModuleDetail.SetAction(this.c1ExportExcel, acExportExcel);
            this.c1ExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ExportExcel.Image")));
            this.c1ExportExcel.Name = "c1ExportExcel";
            this.c1ExportExcel.Text = "导出Excel";
            // 
            // acExportExcel
            //             
            acExportExcel.EnableExpr = "not IsNull(@dsZLHZMX)";
            acExportExcel.Grid = ggBillDetail;
            acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            acExportExcel.ImageIndex = 87;
            acExportExcel.Name = "acExportExcel";
            acExportExcel.Owner = this;
            acExportExcel.Text = "导出Excel";
            acExportExcel.ToolTipText = "导出Excel";
            acExportExcel.VisibleExpr = null;
            // 
            // GEPSCZJXJSD_ZLHZMXFrame
            //             
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ggBillDetail);
            Name = "GEPSCZJXJSD_ZLHZMXFrame";
            Size = new System.Drawing.Size(548, 390);
            ((System.ComponentModel.ISupportInitialize)(alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1chModuleDetail)).EndInit();
            ResumeLayout(false);

        }
        protected internal GEPSGrid ggBillDetail;
        protected internal GSPView vwZLHZMX;
        protected internal GEPSDataSource dsZLHZMX;
        /// <summary>
        /// Holds the summary rows. It is filled only by LoadTempData, built by OnInitialize and
        /// deactivated in OnDone.
        /// </summary>
        protected internal GSPTempTable tmpHZSQL;
        /// <summary>
        /// Links vwZLHZMX into dsZLHZMX with no key or filter, so the grid lists every row in
        /// tmpHZSQL.
        /// </summary>
        protected internal GSPViewProviderItem gspViewProviderItem1;
        private Braletor.C1Extension.C1ContextMenuPlus pmBillDetail;
        private C1.Win.C1Command.C1CommandLink c1ExportCommandLink;
        /// <summary>
        /// Exports ggBillDetail to Excel. It is reached through the c1ExportExcel command in the
        /// grid's context menu.
        /// </summary>
        private GSPGridExportExcelAction acExportExcel;
        private C1.Win.C1Command.C1Command c1ExportExcel;

        #endregion
    }
}
