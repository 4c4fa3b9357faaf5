/*
 * Imports Excel rows as material records by matching each row's MC and GGXH text against the
 * CL_CLZD material dictionary. GetExcelRecords finds the MC and GGXH columns from the grid titles
 * and collects distinct non-empty rows. CheckSql turns those rows into a single dictionary query,
 * and AnalyseResult caches the returned rows in _beforeImportCheckResults.
 * DoCheckImportExcelRecord then looks up each imported record in that cache. On a match it copies
 * the dictionary row locally if absent and fills CLID and CLLBID; otherwise it reports an error.
 * The cache must be set before any per-record check runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
	[GEPSTypeRegister(GEPSType.gtGEPSExcel, Key = "TGEPSCLExcelImportHelper")]
	public class GEPSCLExcelImportHelper : GEPSExcelImportHelper
	{
        /// <summary>
        /// Header texts for the MC and GGXH columns, with one pair for each of two sheet layouts;
        /// either pair is accepted.
        /// </summary>
        private const string LISTCOL_MC_NORMAL = "材料名称";
        private const string LISTCOL_GGXH_NORMAL = "规格型号";
        private const string LISTCOL_MC_STC = "商砼名称";
        private const string LISTCOL_GGXH_STC = "强度等级";

		/// <summary>
		/// Dictionary rows returned by the CheckSql query, shared by AnalyseResult and
		/// DoCheckImportExcelRecord.
		/// </summary>
		IGSPRecordList _beforeImportCheckResults;

		private string BuildMCAndGGXHFilter(List<TGSPExcelRecord> records)
		{
			// With no records, or records of fewer than two fields, the filter stays "true", so
			// the query is unfiltered.
			string sqlFilter = "true";

			StringBuilder filter = new StringBuilder();
            if (records.Count > 0 && records[0].list.Count > 1)
			{
				foreach (TGSPExcelRecord ExcelRecord in records)
				{
					// Each record adds one term. For example, ("Steel","10mm") and ("Pipe","")
					// give "(MC='Steel')AND(GGXH='10mm')OR(MC='Pipe')AND(GGXH='')OR". SQL's AND
					// binds tighter than OR, so each pair stays one condition.
					filter = filter.Append("(MC='" + base.EncodeSqlFieldValue(ExcelRecord.list[0].FieldValue) 
						+ "')AND(GGXH='" + base.EncodeSqlFieldValue(ExcelRecord.list[1].FieldValue) + "')OR");
				}

				sqlFilter = filter.ToString();

                if (sqlFilter.EndsWith("OR", true, null))
				{
					sqlFilter = sqlFilter.Substring(0, sqlFilter.Length - "OR".Length);
				}

				// Blank values become null tests, so the example above ends in "(GGXH is null)".
				sqlFilter = sqlFilter.Replace("=''", " is null");

			}

			return sqlFilter;
		}

		protected override string CheckSql(List<TGSPExcelRecord> ARecords)
		{
            
			string filter = BuildMCAndGGXHFilter(ARecords);

			return string.Format("SELECT CLID,BM,MC,BCBM,GG,XH,GGXH,CZ,JLDW,CLLBID,BZ FROM CL_CLZD WHERE {0}", filter);
        }

		protected override void AnalyseResult(IGSPRecordList list)
		{
			_beforeImportCheckResults = list;  // 缓存查询结果集
			// The category table is synced only when the business model contains CL_CLLBZD, with
			// the cached rows keyed on CLLBID.
			if (BizModel.FindTable("Business", "CL_CLLBZD") != null )
			{
				GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("CL_CLLBZD", ""), _beforeImportCheckResults, "CLLBID", true);
			}
		}



        /**
         * 某行记录的导入列全为空时，才把整行记录定义为无效记录，
         * 否则会混入大量空白记录，影响效率
        * */
        protected override List<TGSPExcelRecord> GetExcelRecords(List<int> colIndex, int firstDataRow)
        {
            // colIndex is indexed from this column on. For example, FixedCols 5 and FixedEditCols
            // 2 start at grid column 3, so grid column 4 reads colIndex[1].
            int stdLevelFieldNo = this.Grid.FixedCols - this.Grid.FixedEditCols;

            List<TGSPExcelRecord> results = new List<TGSPExcelRecord>();

            //匹配名称和规格型号的位置
            int indexForMc = -1, indexForGgxh = -1;
            bool findMatchCol = false;

            // Both headers may lie in different title rows, because found indexes persist across
            // rows; the scan stops once both are known.
            for (int row = 0; row < this.Grid.TitleRowCount; row++)
            {
                for (int col = stdLevelFieldNo; col < this.Grid.ColCount; col++)
                {
                    string cellValue = this.Grid.GetCellValue(col, row);
                    if (cellValue == LISTCOL_MC_NORMAL || cellValue == LISTCOL_MC_STC)
                    {
                        indexForMc = col;
                        findMatchCol = (indexForGgxh != -1);
                    }
                    else if (cellValue == LISTCOL_GGXH_NORMAL || cellValue == LISTCOL_GGXH_STC)
                    {
                        indexForGgxh = col;
                        findMatchCol = (indexForMc != -1);
                    }
                    if (findMatchCol)
                        break;
                }
                if (findMatchCol)
                    break;
            }
            List<string> records = new List<string>();
            for (int row = firstDataRow; row < this.Sheet.Rows.Count; row++)
            {
                //先判断该行是否为有效记录，即导入列不全为空
                bool validRecord = true;
                for (int col = stdLevelFieldNo; col < this.Grid.ColCount; col++)
                {
                    int newCol = colIndex[col - stdLevelFieldNo];

                    // A -1 entry in colIndex means the grid column has no sheet column and is
                    // skipped.
                    if (newCol != -1 && !string.IsNullOrEmpty(Sheet[row, newCol].Text))
                    {
                        validRecord = false;
                        break;
                    }
                }

                if (validRecord == false)//只添加有效记录
                {
                    TGSPExcelRecord record = new TGSPExcelRecord();
                    string mc = GetExcelValue(row, colIndex[indexForMc - stdLevelFieldNo]);
                    string checkguige = GetExcelValue(row, colIndex[indexForGgxh - stdLevelFieldNo]);
                    //导入只检查名称和规格型号


                    if (!records.Contains(mc + checkguige))
                    {
                        records.Add(mc + checkguige);

                        // Name goes first and specification second, the order BuildMCAndGGXHFilter
                        // reads as MC and GGXH.
                        record.list.Add(new TGSPExcelField
                        {
                            FieldValue = mc
                        });
                        record.list.Add(new TGSPExcelField
                        {
                            FieldValue = checkguige
                        });


                        results.Add(record);
                    }
                }
            }

            return results;
        }

		private static string[] SplitValueAndField(string entry)
		{
			// For example, "A,B,MC" splits into "A,B" and "MC".
			int pos = entry.LastIndexOf(',');
			return new string[] { entry.Substring(0, pos), entry.Substring(pos + 1) };
		}

		protected override void DoCheckImportExcelRecord(GSPExecuteInsertExcelRecordEventArgs e)
		{
			string[] mcRecord, nameRecord;
			// Each list entry is expected as "value,fieldName" split at the last comma; the entry whose
			// second part is "MC" supplies the name, the other the specification. Commas inside
			// the value stay part of the value.
			if (SplitValueAndField(e.ExcelRecord.list[0].FieldValue)[1] == "MC")
			{
				mcRecord = SplitValueAndField(e.ExcelRecord.list[0].FieldValue);
				nameRecord = SplitValueAndField(e.ExcelRecord.list[1].FieldValue);
			}
			else
			{
				mcRecord = SplitValueAndField(e.ExcelRecord.list[1].FieldValue);
				nameRecord = SplitValueAndField(e.ExcelRecord.list[0].FieldValue);
			}


			// For example, "Steel,MC" and "10mm,GGXH" give "(MC='Steel') and (GGXH='10mm')".
			string expr = string.Format("({0}='{1}') and ({2}='{3}')", mcRecord[1], base.EncodeSqlFieldValue(mcRecord[0]), nameRecord[1], base.EncodeSqlFieldValue(nameRecord[0]));


			//匹配用户导入的材料和材料字典里面的材料，看材料字段里面的材料名称和规格型号是否相同
			IGSPRecord findRecord = null;

			// The first cached row whose fields satisfy the expression is used.
			foreach (IGSPRecord record in _beforeImportCheckResults)
			{
				if (record.EvalExpr(expr).AsBoolean)
				{
					findRecord = record;
					break;
				}
			}
           
			if (findRecord != null)
			{

				// The copy runs between BeginPauseCommand and EndPauseCommand, and finally ensures
				// the pause ends even if the copy throws.
				BizModel.ModelIntf.BeginPauseCommand();
				try
				{
					//本地材料字典中没有该材料时，就复制过来
					if (BizModel.TableByName("CL_CLZD", "").Locate("CLID", findRecord.GetAsInteger("CLID")) == null)
					{
						// Only the listed fields are copied into the local dictionary table.
						GEPSClientUtils.CopyRecord(
							findRecord,
							BizModel.TableByName("CL_CLZD", ""),
							"CLID;BM;MC;BCBM;GG;XH;CZ;JLDW;CLLBID;BZ",
							null);
					}

				}
				finally
				{
					BizModel.ModelIntf.EndPauseCommand();
				}
                   
				e.Record.SetAsInteger("CLID", findRecord.GetAsInteger("CLID"));


				//带回类别信息
				if (e.Record.FindField("CLLBID") != null)
				{
					e.Record.SetAsInteger("CLLBID", findRecord.GetAsInteger("CLLBID"));
				}
			}
			else
			{
				// The error's row number is taken from the last field of the Excel record, and the
				// message code is 14000.
				e.Handled = true;
				GSPException.GSPError(String.Format("导入Excel发生错误，位置为第{0}行，详细信息：{1}为{2}，{3}为{4}的材料在对应类型的材料字典中不存在!",
						e.ExcelRecord.list[e.ExcelRecord.list.Count - 1].FieldValue, "名称", mcRecord[0], "规格型号", nameRecord[0]), 14000);
			}
		}


	}
}
