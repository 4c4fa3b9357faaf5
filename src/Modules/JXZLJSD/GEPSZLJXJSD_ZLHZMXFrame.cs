/*
 * Builds and shows a per-item cost summary for the current bill in a grid. OnInitialize creates
 * the column schema of the in-memory table tblHZSQL. LoadTempData then fills that table by running
 * FHZSQL for the current bill's ID and copying the result rows in, so it depends on that schema
 * already being in place. The grid reads the table through dsZLHZMX and vwZLHZMX, is activated
 * after data loads, serves as the report's detail grid, and can be exported to Excel from its
 * context menu.
 */
using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    [GEPSTypeRegister(GEPSType.BillDetail, Key = "TGEPSZLJXJSD_ZLHZMXFrame")]
    [ToolboxItem(false)]
    public partial class GEPSZLJXJSD_ZLHZMXFrame : GEPSBillDetailFrame
    {
        /// <summary>
        /// These components are set up in InitializeComponent: the grid's data source dsZLHZMX
        /// reads vwZLHZMX, which is bound to tblHZSQL.
        /// </summary>
        private GEPSDataSource dsZLHZMX;
        protected internal GSPView vwZLHZMX;
        private GSPViewProviderItem gspViewProviderItem1;
        protected internal GSPTempTable tblHZSQL;
        
        public GEPSZLJXJSD_ZLHZMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every {0} receives the same bill ID. In the inner union, each detail table fills only
        /// one of ZLF, PCF or JCCF, and the NullFloat placeholders fill the other two. The JBMX
        /// rows count only when ~ZLJSDID.~ZLHTID.JSJB holds. Rows are then summed per JCDMXID, and
        /// HJJE is ZLF + PCF + JCCF. The last two branches add rows with fixed JCDMXID and GLBH
        /// values. They carry sums of the JCCQTFMX and QTFYMX tables in JCCQTF or QTF, and copy the
        /// same sum into HJJE.
        /// </summary>
        private string FHZSQL = "select JCDMXID, GLBH, BM, MC, GGXH, JLDW, ZLF:[DataType=8;Precision=2;DigitType=JE], PCF:[DataType=8;Precision=2;DigitType=JE], JCCF:[DataType=8;Precision=2;DigitType=JE], NULLFloat as JCCQTF:[DataType=8;Precision=2;DigitType=JE], NULLFloat as QTF:[DataType=8;Precision=2;DigitType=JE], (ZLF + PCF + JCCF) as HJJE:[DataType=8;Precision=2;DigitType=JE] from ( select JCDMXID, GLBH, BM, MC, GGXH, JLDW, Sum(ZLF) as ZLF, Sum(PCF) as PCF, Sum(JCCF) as JCCF from ( select JCDMXID, ~JCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF, NullFloat as JCCF from JX_ZLJSD_ZLMX where ZLJSDID = {0} union all select JCDMXID, ~JCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF, NullFloat as JCCF from JX_ZLJSD_TZMX where ZLJSDID = {0} union all select JCDMXID, ~JCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF, NullFloat as JCCF from JX_ZLJSD_JBMX where (ZLJSDID = {0}) and ~ZLJSDID.~ZLHTID.JSJB union all select JCDMXID, ~JCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, NullFloat as ZLF, PCFY as PCF, NullFloat as JCCF from JX_ZLJSD_PCMX where ZLJSDID = {0} union all select JCDMXID, ~JCDMXID.GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, NullFloat as ZLF, NullFloat as PCF, JSJE as JCCF from JX_ZLJSD_JCCFMX where ZLJSDID = {0} ) group by JCDMXID ) union all select 123456789 as  JCDMXID, '进场费其他费' as  GLBH, '' as   BM, '' as  MC, '' as  GGXH, '' as  JLDW, NullFloat as ZLF, NULLFloat as PCF,  NULLFloat as JCCF, sum(JSJE) as JCCQTF, NULLFloat as QTF, sum(JSJE) as HJJE From  JX_ZLJSD_JCCQTFMX where ZLJSDID = {0} Group by JCDMXID union all select 987654321 as JCDMXID, '其他费' as GLBH, '' as   BM, '' as  MC, '' as  GGXH, '' as  JLDW, NullFloat as ZLF, NULLFloat as PCF,  NULLFloat as JCCF, NULLFloat as JCCQTF, sum(JE) as QTF, sum(JE) as HJJE from JX_ZLJSD_QTFYMX where ZLJSDID = {0} Group by JCDMXID";
        private GEPSGrid ggBillDetail;
        private Braletor.C1Extension.C1ContextMenuPlus c1ContextMenuPlus;
        private GSPGridExportExcelAction acExportExcel;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1CommandExportExcel;

        /// <summary>
        /// Adds a DBField to the table schema. The table must already be in Design mode, so call
        /// this only from CreateTempTableSchema.
        /// </summary>
        private static void AddHZStateField(GSPTempTable tmpTable, string fieldName, string defaultExpr, TGSPDataType dataType)
        {
            IGSPFieldSchema newField = tmpTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.DBField);
            newField.FieldName = fieldName;
            newField.DataType = dataType;
            newField.DefaultExpr = defaultExpr;
            // Float fields get two decimal places, so every money column here is rounded to 2
            // digits.
            if (newField.DataType == TGSPDataType.dtFloat)
                newField.Precision = 2;
        }

        /// <summary>
        /// The field names and types must match the columns returned by FHZSQL, because
        /// LoadTempData copies rows into this table.
        /// </summary>
        private void CreateTempTableSchema(GSPTempTable tmpTable)
        {
            tmpTable.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.DesignTime;
            tmpTable.Active();
            // Fields and ext props are added in Design mode; the table is put into Normal mode
            // only once all of them are set.
            tmpTable.TableIntf.Mode = TGSPMode.Design;
            // JCDMXID is added as a CalcField with no type set, unlike the other columns, which
            // are DBFields.
            tmpTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.CalcField).FieldName = "JCDMXID";
            AddHZStateField(tmpTable, "GLBH", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "BM", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "MC", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "GGXH", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "JLDW", string.Empty, TGSPDataType.dtString);
            AddHZStateField(tmpTable, "ZLF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "PCF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "JCCF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "JCCQTF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "QTF", string.Empty, TGSPDataType.dtFloat);
            AddHZStateField(tmpTable, "HJJE", string.Empty, TGSPDataType.dtFloat);
            // These calls run after all fields exist, because SetJEExtPropDef looks each field up
            // by name.
            SetJEExtPropDef(tmpTable, "HJJE");
            SetJEExtPropDef(tmpTable, "ZLF");
            SetJEExtPropDef(tmpTable, "PCF");
            SetJEExtPropDef(tmpTable, "JCCF");
            SetJEExtPropDef(tmpTable, "JCCQTF");
            SetJEExtPropDef(tmpTable, "QTF");
            tmpTable.TableIntf.Mode = TGSPMode.Normal;
        }

        /// <summary>
        /// Appends the money display props to any existing ext-prop string. For example, "A=1"
        /// becomes "A=1 | DigitType=JE | Precision=2". Calling it twice on one field appends the
        /// props twice.
        /// </summary>
        private static void SetJEExtPropDef(GSPTempTable tmpTable, string filedName)
        {
            if (String.IsNullOrEmpty(tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString))
            {
                tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString = "DigitType=JE | Precision=2";
            }
            else
            {
                tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString = tmpTable.TableSchema.FieldSchemas.Find(filedName).ExtPropDefs.AsString + " | DigitType=JE | Precision=2";
            }
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);

            // Makes the report use this grid as its detail section.
            reportDefine.DefineDetailGrid(ggBillDetail);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is turned on only after the base load has run.
            this.ggBillDetail.Active = true;
        }

        internal void LoadTempData()
        {
            // If no bill is loaded, or the bill is empty, the query runs with ID -1.
            int id = -1;
            if (  CurrentBill != null && !CurrentBill.IsEmpty)
            {
                id = CurrentBill.ID;
            }
            // The table is cleared first so that rows from an earlier load don't pile up with the
            // new ones.
            tblHZSQL.Clear();
            IGSPTable tempTable =   BizModel.ExecuteSQL(String.Format(FHZSQL, id));
            // Rows are copied with all fields, and they land in the schema that
            // CreateTempTableSchema built.
            GEPSClientUtils.CopyRecords(tempTable.CreateRecordList("", null), tblHZSQL.TableIntf, "*", null);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Builds the temp table schema once, during initialization, before any LoadTempData
            // call fills it.
            CreateTempTableSchema(tblHZSQL);
        }
    }
}
