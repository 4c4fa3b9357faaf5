/*
 * Handles Excel import and export for the machinery dictionary. GEPSJXZDExcelExporter feeds the
 * machinery category and machinery table infos into the shared category export.
 * GEPSJXExcelImportHelper collects the distinct name and specification pairs from the sheet,
 * queries JX_JXZD for them, and keeps the rows it finds. It then resolves each imported record
 * against those rows: a found machine is copied into the business model and its JXID is set, while
 * a missing one raises an error. Two GEPSLBExcelImport subclasses configure the category and
 * dictionary imports, and GEPSJXZLJSDExcelImportHelper adds the current rental contract's
 * inspection records after the base import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.C1Excel;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    #region 机械Excel导入

    #region 机械

    public class GEPSJXZDExcelExporter : GEPSLBExcelExporter
    {
        /// <summary>
        /// Follows the same pattern as the material exporter, using the machinery category and
        /// machinery table infos.
        /// </summary>
        public static void Execute(IGSPView ALBView, IGSPView AJXView)
        {
            GEPSExcelTableInfo MLBExcelTableInfo = ExcelZDUtils.CreateJXLBExcelTableInfo(ALBView);
            GEPSExcelTableInfo MJXExcelTableInfo = ExcelZDUtils.CreateJXExcelTableInfo(AJXView);
            GEPSLBExcelExporter.DoExecute(MLBExcelTableInfo, MJXExcelTableInfo);
        }
    }

    [GEPSTypeRegister(GEPSType.ModuleImport, Key = "TGEPSJXExcelImportHelper")]
    class GEPSJXExcelImportHelper : GEPSExcelImportHelper
    {
        /// <summary>
        /// 导入检查的结果
        /// </summary>
        private IGSPRecordList _beforeImportCheckResults;
        /// <summary>
        /// 拼接Sql语句
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        private string BuildMCAndGGXHFilter(List<TGSPExcelRecord> records)
        {
            // With no records, or when the first record has fewer than two fields, the filter
            // stays "true" and the check query reads the whole of JX_JXZD.
            string MResult = "true";
            StringBuilder MBuilder = new StringBuilder();
            if (records.Count > 0 && records[0].list.Count > 1)
            {
                 foreach (TGSPExcelRecord MExcelRecord in records)
                {
                    // Each record adds "(MC='name')AND(GGXH='spec')" followed by OR. SQL gives AND
                    // precedence over OR, so each pair is matched as a unit. For two records, A/X
                    // and B with an empty spec, and values that need no encoding, the result is
                    // (MC='A')AND(GGXH='X')OR(MC='B')AND(GGXH is null).
                    MBuilder = MBuilder.Append("(MC='" + EncodeSqlFieldValue(MExcelRecord.list[0].FieldValue) + "')" +
                                                                "AND" + "(GGXH='" + EncodeSqlFieldValue(MExcelRecord.list[1].FieldValue) + "')" +
                                                                "OR");
                }
            MResult = MBuilder.ToString();
            if (MResult.EndsWith("OR", true, null))
                MResult = MResult.Substring(0, MResult.Length - "OR".Length);//去掉最后的OR
            // Empty values become IS NULL tests, so a blank name or specification in Excel matches
            // a NULL column rather than an empty string.
            MResult = MResult.Replace("=''", " is null");
            }
            return MResult;
        }

        /// <summary>
        /// 生成检测sql
        /// </summary>
        /// <param name="ARecords"></param>
        /// <returns></returns>
        protected override string CheckSql(List<TGSPExcelRecord> ARecords)
        {
            string MSqlWhere = BuildMCAndGGXHFilter(ARecords);
            // These columns are the ones DoCheckImportExcelRecord filters on and copies into the
            // business model.
            return string.Format("SELECT JXID,BM,BCBM,MC,GGXH,JLDW,JXLBID FROM JX_JXZD WHERE {0}", MSqlWhere);
        }

        protected override void AnalyseResult(IGSPRecordList list)
        {
            // DoCheckImportExcelRecord searches the rows stored here, so this method must run
            // before any record is checked. Categories are synced by JXLBID only when the business
            // model contains JX_JXLBZD.
            _beforeImportCheckResults = list;
            if(BizModel.FindTable("Business","JX_JXLBZD")!=null)
                GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("JX_JXLBZD", string.Empty),
                    _beforeImportCheckResults, "JXLBID", true);
        }

        /// <summary>
        /// 获取Excel导入中的材料记录，只包含导入检查中的判断条件，名称与规格型号的记录。
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="firstDataRow"></param>
        /// <returns></returns>
        protected override List<TGSPExcelRecord> GetExcelRecords(List<int> colIndex, int firstDataRow)
        {
            // colIndex is indexed by grid column minus MFixedCols and holds the matching sheet
            // column, or -1 when the column is unmapped.
            int MFixedCols = Grid.FixedCols - Grid.FixedEditCols;
            List<TGSPExcelRecord> MResult = new List<TGSPExcelRecord>();
            //获取名称和规格型号所在的列，这里存在兼容性处理，因为机械字典会多加一列机夹类型
            int MTMCIdx = -1; int MTGGXHIdx = -1; bool MFind = false;

            // Scans the title rows for the name column and for a specification column with either
            // of the two accepted titles. MFind becomes true only when the second of the two is
            // found, which ends both loops. Both titles are expected, because the row loop below
            // indexes colIndex with them.
            for (int j = 0; j < Grid.TitleRowCount; j++)
            {

                for (int k = MFixedCols; k < Grid.ColCount; k++)
                {
                    string MValue = Grid.GetCellValue(k, j);
                    if (MValue == "机械设备名称")
                    {
                        MTMCIdx = k;
                        MFind = (MTGGXHIdx != -1);
                    }
                    const string CGGXH = "规格型号";
                    const string CQDDJ = "强度等级";
                    if (MValue.In(CGGXH, CQDDJ))
                    {
                        MTGGXHIdx = k;
                        MFind = (MTMCIdx != -1);
                    }
                    if (MFind)
                        break;
                }
                if (MFind)
                    break;
            }
            //tmpList存储重复的识别值
            List<string> MTempList = new List<string>();
            for (int i = firstDataRow; i < Sheet.Rows.Count; i++)
            {
                //经判断值都为空，跳过该行
                var MAllEmpty = true;
                // A row is skipped only when every mapped cell is empty. Unmapped columns are not
                // looked at.
                for (int j = MFixedCols; j < Grid.ColCount; j++)
                {
                    int MIdx = colIndex[j - MFixedCols];
                    if (MIdx != -1)
                    {
                        if (!(string.IsNullOrEmpty(Sheet[i, MIdx].Text)))
                        {
                            MAllEmpty = false;
                            break;
                        }
                    }
                }
                if (MAllEmpty)
                    continue;
                //获取识别值，并判断是否需要进行继续处理
                string MMCValue = GetExcelValue(i, colIndex[MTMCIdx - MFixedCols]);
                string MGGXHValue = GetExcelValue(i, colIndex[MTGGXHIdx - MFixedCols]);
                // Pairs are deduplicated on the name and specification joined together, so each
                // distinct pair produces one record and one clause in the check query. Each record
                // holds the name field first and the specification second.
                if (MTempList.Contains(MMCValue + MGGXHValue))
                    continue;
                else
                {
                    MTempList.Add(MMCValue + MGGXHValue);
                    TGSPExcelRecord MRecord = new TGSPExcelRecord();
                    MRecord.list.Add(new TGSPExcelField() { FieldValue = MMCValue });
                    MRecord.list.Add(new TGSPExcelField() { FieldValue = MGGXHValue });
                    MResult.Add(MRecord);
                }
            }
            return MResult;
        }

        /// <summary>
        /// The entry must contain a comma. For example, "Crane, 25t,MC" gives "Crane, 25t" and
        /// "MC". Without a comma, LastIndexOf returns -1 and Substring throws.
        /// </summary>
        private static string[] SplitValueAndField(string entry)
        {
            int pos = entry.LastIndexOf(',');
            return new string[] { entry.Substring(0, pos), entry.Substring(pos + 1) };
        }

        protected override void DoCheckImportExcelRecord(GSPExecuteInsertExcelRecordEventArgs e)
        {
            String[] arrM, arrG;

            // Each field value here is read as "value,fieldname", split at the last comma, so
            // commas inside the value stay part of it. Whichever field names MC is treated as the
            // name, and the other as the specification.
            if (SplitValueAndField(e.ExcelRecord.list[0].FieldValue)[1] == "MC")
            {
                arrM = SplitValueAndField(e.ExcelRecord.list[0].FieldValue);
                arrG = SplitValueAndField(e.ExcelRecord.list[1].FieldValue);
            }
            else
            {
                arrG = SplitValueAndField(e.ExcelRecord.list[0].FieldValue);
                arrM = SplitValueAndField(e.ExcelRecord.list[1].FieldValue);
            }
            // The column names come from the Excel values themselves. For example, Crane with MC
            // and 25t with GGXH give "(MC='Crane') and (GGXH='25t')" when encoding leaves the
            // values unchanged.
            string filter = "(" + arrM[1] + "='" + EncodeSqlFieldValue(arrM[0]) + "') and ("
                        + arrG[1] + "='" + EncodeSqlFieldValue(arrG[0]) + "')";
            //寻找是否在查询到的记录存在记录
            IGSPRecord MFindRecord = null;
            // The first stored check row that satisfies the filter wins.
            foreach (IGSPRecord item in _beforeImportCheckResults)
            {
                if (item.EvalExpr(filter).AsBoolean)
                {
                    MFindRecord = item;
                    break;
                }
            }
            if (MFindRecord != null)
            {
                // The machine is copied only when its JXID is not yet in JX_JXZD, so importing the
                // same machine again does not add a second copy.
                if (BizModel.TableByName("JX_JXZD", string.Empty).Locate("JXID", MFindRecord.GetAsInteger("JXID")) == null)
                {
                    GEPSClientUtils.CopyRecord(MFindRecord, BizModel.TableByName("JX_JXZD", string.Empty)
                        , "JXID;BM;BCBM;MC;GGXH;JLDW;JXLBID", null);
                }//可能分类添加包含了基础入口直接导入，会存在之前导入过的记录被删除，又重新导入，这时JX_JX_JXLBZD表不能Copy，
                 //会引起关联删除问题
                e.Record.SetAsInteger("JXID", MFindRecord.GetAsInteger("JXID"));
                // JXLBID is written only when the target record has that field.
                if (e.Record.FindField("JXLBID") != null)
                    e.Record.SetAsInteger("JXLBID", MFindRecord.GetAsInteger("JXLBID"));//兼容基础入口导入时关不问题
            }
            else
            {
                // Handled is set before the error is raised. The row number in the message is
                // taken from the value of the Excel record's last field, and 14000 is passed along
                // with the message.
                e.Handled = true;
                GSPException.GSPError(string.Format("导入Excel发生错误，位置为第{0}行，详细信息：{1}为{2}，{3}为{4}的机械在机械字典中不存在!",
                    e.ExcelRecord.list[e.ExcelRecord.list.Count - 1].FieldValue, "名称", arrM[0], "规格型号", arrG[0]), 14000);
            }
        }
    
    }
    #endregion
    #region 机械分类

    public class GEPSJXLBZDExcelImport : GEPSLBExcelImport
    {
        public GEPSJXLBZDExcelImport(Form AOwner)
            : base(AOwner)
        {

        }

        protected override void OnInitialize()
        {
            // The category import uses _CJXLBImportFields to fill both FLBImportFields and
            // FImportFields.
            FLBImportFields = new List<string>();
            for (int i = 0; i <= ExcelZDConsts.CJXLBSystemFields.Length - 1; i++)
                FSystemFields.Add(ExcelZDConsts.CJXLBSystemFields[i]);
            for (int i = 0; i <= ExcelZDConsts._CJXLBImportFields.Length - 1; i++)
                FLBImportFields.Add(ExcelZDConsts._CJXLBImportFields[i]);
            for (int i = 0; i <= ExcelZDConsts._CJXLBImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts._CJXLBImportFields[i]);
                // CBKMID is shown through the expression "~CBKMID.MC" instead of its raw value.
                // Every other field is shown as itself.
                if (ExcelZDConsts._CJXLBImportFields[i] == "CBKMID")
                    FDisplayExprs.Add("~CBKMID.MC");
                else
                    FDisplayExprs.Add(ExcelZDConsts._CJXLBImportFields[i]);
            }
            for (int i = 0; i <= ExcelZDConsts._CJXMatchKeys.Length - 1; i++)
                FMatchKeys.Add(ExcelZDConsts._CJXMatchKeys[i]);
            for (int i = 0; i <= ExcelZDConsts._CJXRequiredFields.Length - 1; i++)
                FRequiredFields.Add(ExcelZDConsts._CJXRequiredFields[i]);
            // The category and dictionary imports name the same tables and ID fields. They differ
            // in the constant arrays they load, CurrentZDType, and the flag they set.
            FLBIDFieldName = "JXLBID";
            FLBPIDFieldName = "JXLBPID";
            FLBTableName = "JX_JXLBZD";
            FTableName = "JX_JXZD";
            CurrentZDType = ZDType.JXLBZD;
            FIsJXLBImport = true;
        }
    }

    #endregion

    #region 机械字典
    public class GEPSJXZDExcelImport : GEPSLBExcelImport
    {
        public GEPSJXZDExcelImport(Form AOwner)
            : base(AOwner)
        {

        }

        protected override void OnInitialize()
        {
            FLBImportFields = new List<string>();
            for (int i = 0; i <= ExcelZDConsts.CJXSystemFields.Length - 1; i++)
                FSystemFields.Add(ExcelZDConsts.CJXSystemFields[i]);
            // The dictionary import takes its category fields from CJXLBImportFields, a different
            // array from the _CJXLBImportFields used by the category import.
            for (int i = 0; i <= ExcelZDConsts.CJXLBImportFields.Length - 1; i++)
                FLBImportFields.Add(ExcelZDConsts.CJXLBImportFields[i]);
            for (int i = 0; i <= ExcelZDConsts.CJXImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts.CJXImportFields[i]);
                FDisplayExprs.Add(ExcelZDConsts.CJXImportFields[i]);
            }
            for (int i = 0; i <= ExcelZDConsts.CJXMatchKeys.Length - 1; i++)
                FMatchKeys.Add(ExcelZDConsts.CJXMatchKeys[i]);
            for (int i = 0; i <= ExcelZDConsts.CJXRequiredFields.Length - 1; i++)
                FRequiredFields.Add(ExcelZDConsts.CJXRequiredFields[i]);
            FLBIDFieldName = "JXLBID";
            FLBPIDFieldName = "JXLBPID";
            FLBTableName = "JX_JXLBZD";
            FTableName = "JX_JXZD";
            CurrentZDType = ZDType.JXZD;
            FIsJXZDImport = true;
        }
    }
    #endregion

    #region 机械租赁技术档
    /// <summary>
    /// 机械台账于此相似，但预算机械租赁技术档必须走此扩展，不能走通用导出
    /// 预算选择租赁技术档时，界面上实际上包含主子表所有信息，全部导入明细中去
    /// 主子关系靠机械ID关联
    /// 但独立出租单位选择租赁技术档时，会将租赁技术档主子表所有信息全部导入中台账下面。
    /// 主子关系靠技术档文件编号关联
    /// </summary>
    [GEPSTypeRegister(GEPSType.ModuleImport, Key = "TGEPSJXZLJSDExcelImportHelper")]
    class GEPSJXZLJSDExcelImportHelper : GEPSJXExcelImportHelper
    {
        protected override void DoOnImport()
        {
            // The base import runs first. The sub-model is then filtered by the current bill's
            // ZLHTID and activated before its tables are read.
            base.DoOnImport();
            GEPSSubModel SM = new GEPSSubModel { ModuleCode = "Module.JXZLJSD.EXCELIMPORT", PersistentValue = "Module.JXZLJSD.EXCELIMPORT" };
            GEPSDBUtils.AddIntegerFilterParameter(SM, "ZLHTID", CurrentBill.DataRecord.GetAsInteger("ZLHTID"),true);
            SM.Active();
            IGSPTable MTableJCCMX = SM.TableByName("JCMX", string.Empty);
            IGSPTable MTableJCC = SM.TableByName("JX_JCD", string.Empty);
            // Both lists are created with an empty filter and copied into JX_JCD and JX_JCD_MX of
            // the business model, header records before detail records, each with its own field
            // list.
            IGSPRecordList ListMX = MTableJCCMX.CreateRecordList(string.Empty, null);
            IGSPRecordList ListJCC = MTableJCC.CreateRecordList(string.Empty, null);
            GEPSClientUtils.CopyRecords(ListJCC, BizModel.TableByName("JX_JCD", string.Empty), "!JCDID;JCRQ", null);
            GEPSClientUtils.CopyRecords(ListMX, BizModel.TableByName("JX_JCD_MX", string.Empty), "!JCDMXID;GLBH;JCCF", null);
        }
     
    }
    #endregion

    #endregion
}
