/*
 * Reads an Excel sheet of expense categories and expense items, laid out as the matching exporter
 * writes them. It appends one record per data row to the category view or the item view. Execute
 * picks the file and constructs the importer, which loads the book, drops blank rows and keeps the
 * first sheet. DoImport then maps header names to fields and columns and walks the rows in order.
 * Each row gets a numeric tag from its type and level, and its parent is the latest earlier
 * category with a smaller tag, so row order in the sheet defines the tree. Records are only
 * appended to the tables; nothing here saves them.
 */
using System;
using System.Collections.Generic;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.Common;

using C1.C1Excel;

namespace Braletor.GEPS.Business.Modules.FYXMZD
{
    class GEPSFYXMZDExcelImporter
    {

        #region "常量定义"

        /// <summary>
        /// Parent link for a category and category link for an item; both are filled from the
        /// parent found for each row.
        /// </summary>
        private const string FPIDFieldName = "FYFLPID";
        private const string FForeignKeyFieldName = "FYFLID";
        /// <summary>
        /// Compared with AView.Table.Name to tell category records from item records.
        /// </summary>
        private const string FFYFLTableName = "CB_FYFL";
        private const string FFYXMTableName = "CB_FYXM";

        private const string SModelNullError = "数据模型为空，出现异常了,请重新打开模块再进行导入！";      
        private const string SFeildNullError = "{0}表中不存在字段{1}，请确认后再导入！";
        private const string SFeildLackError = "【{0}】列不存在，请修改Excel后再重新导入！";
        private const string SFYXMError = "第{0}行的的费用项目找不到对应的费用分类，请修改Excel后再重新导入！";
        
        #endregion

        #region "属性声明"

        //额外数据
        private IGSPModel FModel;
        private IGSPView FFYFLView;
        private IGSPView FFYXMView;
        private int FOrgID;
        
        //中间属性
        private IGSPRecord FOrgOption;
        /// <summary>
        /// Every record created so far, in sheet order; it is searched backwards to find each new
        /// row's parent.
        /// </summary>
        private IGSPRecordList FAllInsertedRecordList;

        //导入文件相关
        private C1XLBook FXlS;
        private C1.C1Excel.XLSheet FSheet;

        //表格字段所在位置
        private int FJBColIndex;
        private int FLXColIndex;
        private int FBMColIndex;
        private int FMCColIndex;
        private int FCBKMColIndex;
        private int FBZColIndex;
        /// <summary>
        /// Never assigned, so it stays 0 and the header is the first row left after blank rows are
        /// removed.
        /// </summary>
        private int FExcelTitleRowIndex;

        //层级数量
        private int FFYFLLevelNum = 10;
        /// <summary>
        /// Tag bases: a category row gets 10 plus its level and an item row gets 100, so an item's
        /// tag sits above every category's as long as levels stay below 90.
        /// </summary>
        private int FFYXMLevelNum = 100;

        //费用分类与费用项目Excel字段名称
        private Dictionary<string, string> FMatchedFields = new Dictionary<string, string>();
        /// <summary>
        /// Header text mapped to its column index; when a header repeats, the first column wins.
        /// </summary>
        private Dictionary<string, int> FColIndexs = new Dictionary<string, int>();
        
        //成本科目数据表
        private IGSPTable _cbkmTable;

        #endregion

        #region "属性定义"

        private Dictionary<string, string> MatchedFields
        {
            get { return FMatchedFields; }
            set { FMatchedFields = value; }
        }
        
        private XLSheet Sheet
        {
            get { return FSheet; }
        }

        #endregion

        #region "辅助函数"

        public GEPSFYXMZDExcelImporter(IGSPModel AModel, IGSPView AFYFLView,
                                           IGSPView AFYXMView, int AOrgID, string AFileName)
        {
            FModel = AModel;
            FFYFLView = AFYFLView;
            FFYXMView = AFYXMView;
            FOrgID = AOrgID;
            // Organisation option row that decides whether the 成本科目 column is used.
            FOrgOption = AModel.TableByName("OrgOption").Locate("OrgID", AOrgID);
            FAllInsertedRecordList = GEPSUtils.CreateRecordList();

            GEPSFileUtils.ClearReadOnlyAttribute(AFileName);
            FXlS = new C1XLBook();
            GEPSClientUtils.LoadExcelFile(FXlS, AFileName);
            // Blank rows go before FSheet is taken, so every later row index, including the row
            // number in SFYXMError, counts only non-blank rows.
            RemoveXLBookBlankRows(FXlS);
            FSheet = FXlS.Sheets[0];

            _cbkmTable = FModel.TableByName("CB_CBKMZD");
        }        

        /// <summary>
        /// 删除空行
        /// </summary>
        public static void RemoveXLBookBlankRows(C1.C1Excel.C1XLBook oXlS)
        {
            if (oXlS == null) { return; }

            foreach (C1.C1Excel.XLSheet oSheet in oXlS.Sheets)
            {
                for (int iRow = oSheet.Rows.Count - 1; iRow >= 0; iRow--)
                {//从下往上判断（因为删除后，下面的行会自动上移）
                    bool isBlankLine = true;
                    for (int iCol = 0; iCol < oSheet.Columns.Count; iCol++)
                    {//依次判断这一行中所有字段
                        object oValue = oSheet[iRow, iCol].Value;
                        // Cells holding only whitespace count as empty.
                        if (oValue != null && !string.IsNullOrEmpty(oValue.ToString().Trim()))
                        {//此行中有不为空的字段，说明不是空行，不需要删除
                            isBlankLine = false;
                            break;//我们可以立即退出内层循环
                        }
                    }
                    if (isBlankLine)
                    {//确定本行为空，删除之
                        oSheet.Rows.RemoveAt(iRow);
                    }
                }//处理每一行
            }//处理每一个Sheet
        }

        private void FillMatchedFields()
        {
            //填充匹配字段
            MatchedFields.Clear();
            // Header-to-field map used by GetFieldName; 级别 and 类型 are not mapped, so they steer
            // the import but are never stored.
            MatchedFields.Add("编码", "BM");
            MatchedFields.Add("费用分类/费用项目", "MC");

            if (FOrgOption.GetAsBoolean("QTZJGJKM_ZY"))
            {
                MatchedFields.Add("成本科目", "CBKMID");
            }

            MatchedFields.Add("备注", "BZ");
        }

        private void BuildColIndexs()
        {
            FColIndexs.Clear();

            string ExcelTitleValue;

            for (int i = 0; i < Sheet.Columns.Count; i++)
            {
                ExcelTitleValue = GetColValue(FExcelTitleRowIndex, i);
                // Blank headers are skipped, so those columns get no index.
                if (ExcelTitleValue != "" && ExcelTitleValue != null)
                {
                    if (!FColIndexs.ContainsKey(ExcelTitleValue))
                        FColIndexs.Add(ExcelTitleValue, i);
                }
            }
        }

        /// <summary>
        /// Returns the header's column or -1; a missing header is reported through
        /// GEPSException.GEPSError with SFeildLackError unless ErrorIFNotExists is false.
        /// </summary>
        private int FetchColIndex(string AName, bool ErrorIFNotExists = true)
        {
            int oInt = -1;
            if (FColIndexs.ContainsKey(AName.ToLower()))
            {
                oInt = FColIndexs[AName.ToLower()];
            }
            if (oInt == -1)
            {
                if (ErrorIFNotExists)
                    GEPSException.GEPSError(string.Format(SFeildLackError,AName));
            }
            return oInt;
        }

        private void SetColIndex()
        {
            // 级别, 类型, 编码, 费用分类/费用项目 and 备注 are required; 成本科目 is optional and only looked up when
            // the option is on.
            FJBColIndex = FetchColIndex("级别");
            FLXColIndex = FetchColIndex("类型");
            FBMColIndex = FetchColIndex("编码");
            FMCColIndex = FetchColIndex("费用分类/费用项目");

            if (FOrgOption.GetAsBoolean("QTZJGJKM_ZY"))
            {
                FCBKMColIndex = FetchColIndex("成本科目", false);
            }

            FBZColIndex = FetchColIndex("备注", true);
        }

        private void DoImport()
        {
            // The field map and the header index must exist before column positions are resolved
            // and rows are read.
            FillMatchedFields();
            BuildColIndexs();
            SetColIndex();

            string s;
            //从第2行起的所有行为数据
            for (int iRow = FExcelTitleRowIndex + 1; iRow < Sheet.Rows.Count; iRow++)
            {
                //类型
                s = GetColValue(iRow, FLXColIndex);
                // Any type other than exactly 项目, including an empty cell, is imported as a
                // category.
                if (IsFYFL(s))
                {
                    DoImportRecord(FFYFLView, iRow);
                }
                else
                {
                    DoImportRecord(FFYXMView, iRow);
                }
                
            }
        }

        private bool IsFYFL(string AType)
        {
            if (AType == "项目")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the subject name in the 成本科目 cell into that subject's ID; returns null when the
        /// table is missing or the name matches zero or several records, leaving the field empty.
        /// </summary>
        private object GetImportCBKMID(string AKMMC)
        {//导入时是导入科目名称，需要转换为科目ID。

            if (_cbkmTable == null) return null;

            var oList = _cbkmTable.CreateRecordList(string.Format("MC='{0}'", AKMMC));

            if (oList.Count != 1) return null;//不是有且仅有一条的时候返回空值。

            return oList[0].ID;
        }


        private void DoImportRecord(IGSPView AView, int ARowIndex)
        {
            IGSPRecord oRecord;
            
            string ss = AView.Table.Name;

            //创建数据
            oRecord = AView.Table.NewRecord();
            // The organisation ID is set before the record is appended; _SeqNo then takes the
            // table's current maximum plus one.
            oRecord.SetAsInteger("BZJGID", FOrgID);

            AView.Table.Append(oRecord);
            oRecord.SetValue("IsSelf", true);
            oRecord.SetAsInteger("_SeqNo", AView.Table.EvalExpr("_SeqNo[].Max + 1").AsInteger);

            // The tag records type and level for the parent search below.
            oRecord.Tag = GetRowTag(ARowIndex);

            IGSPField field;
            string s, FieldName;
            for (int iCol = 0; iCol < Sheet.Columns.Count; iCol++)
            {
                FieldName = GetFieldName(iCol);
                if (FieldName != "")
                {
                    // In the category table the code goes to BCBM instead of BM.
                    if (FieldName == "BM" && ss == FFYFLTableName)
                        FieldName = "BCBM";
                    
                    field = oRecord.FindField(FieldName);
                    // A mapped column with no matching field in the table is reported with the
                    // table and field name.
                    if (field == null)
                        GEPSException.GEPSError(string.Format(SFeildNullError, ss, FieldName));

                    s = GetColValue(ARowIndex, iCol);
                    if (FieldName == "CBKMID")
                    {
                        field.SetAsVariant(GetImportCBKMID(s));
                    }
                    else
                    {
                        field.SetAsVariant(s);
                    }
                }
            }

            IGSPRecord ParentTableParentrecord;
            // The parent is searched before this record joins FAllInsertedRecordList, so a record
            // never finds itself.
            ParentTableParentrecord = GetParentTableParentRecord(oRecord);
            if (ParentTableParentrecord != null)
            {
                if (ss == FFYFLTableName)
                {
                    // Example: category level 1 (tag 11), category level 2 (tag 12), item (tag
                    // 100); the second category gets the first's ID as FYFLPID, and the item gets
                    // the second's ID as FYFLID.
                    oRecord.SetAsInteger(FPIDFieldName, ParentTableParentrecord.ID);
                }
                else
                {
                    oRecord.SetAsInteger(FForeignKeyFieldName, ParentTableParentrecord.ID);
                }
             }
             else
             {
                 // A top-level category simply has no parent, but an item with no earlier category
                 // is an error; ARowIndex + 1 gives the 1-based row.
                 if (ss == FFYXMTableName)
                    GEPSException.GEPSError(string.Format(SFYXMError, (ARowIndex+1)));
             }
             
             FAllInsertedRecordList.Add(oRecord);
        }

        private IGSPRecord GetParentTableParentRecord(IGSPRecord ARecord)
        {
            //从旁边的列表中找
            IGSPRecord ParentTableParentrecord = null;
            // Walks backwards so the nearest earlier category wins; item records are passed over.
            for (int i = FAllInsertedRecordList.Count - 1; i >= 0; i--)
            {
                if (FAllInsertedRecordList[i].Table.Name == FFYFLTableName
                     && IsParentTableParentRecord(ARecord, FAllInsertedRecordList[i]))
                {
                    ParentTableParentrecord = FAllInsertedRecordList[i];
                    break;
                }
            }
            return ParentTableParentrecord;
        }
        
        private bool IsParentTableParentRecord(IGSPRecord ARecord, IGSPRecord AParentRecord)
        {
            // An earlier category qualifies when its tag, compared as an integer, is smaller than
            // the record's.
            return (GrandSysUtils.ChangeTagToInt(AParentRecord.Tag) < GrandSysUtils.ChangeTagToInt(ARecord.Tag));
        }
        
        private string GetColValue(int ARowIndex, int AColIndex)
        {
            // Gives an empty string for column -1, a missing cell or an empty value; otherwise it
            // gives the cell's displayed text, trimmed.
            string s = "";
            if (AColIndex != -1)
            {
                if (Sheet.GetCell(ARowIndex, AColIndex) != null)
                {
                    if (Sheet.GetCell(ARowIndex, AColIndex).Value != null)
                    {
                        s = Sheet.GetCell(ARowIndex, AColIndex).Text.Trim();
                    }
                }
            }
            return s;
        }

        private string GetFieldName(int AColIndex)
        {
            //从Excel表中得到对应的字段数据表属性
            string s = "";
            // Gives the field mapped to the column's header, or an empty string for a blank or
            // unmapped header, which makes DoImportRecord skip the column.
            string Excelcolname = GetColValue(FExcelTitleRowIndex, AColIndex);
            if (Excelcolname != "" && Excelcolname != null)
            {
                if (FMatchedFields.ContainsKey(Excelcolname))
                    s = FMatchedFields[Excelcolname];
            }
            return s;
        }

        private int GetRowTag(int ARowIndex)
        {
            string RowType = GetColValue(ARowIndex, FLXColIndex);
            // The 级别 text goes through StrToIntDef with 0 as the fallback value.
            int aJB = GrandStrUtils.StrToIntDef(GetColValue(ARowIndex, FJBColIndex), 0);

            if (IsFYFL(RowType))
            {
                return FFYFLLevelNum + aJB;
            }
            else
            {
                // Every item row shares one tag whatever its 级别 cell says.
                return FFYXMLevelNum;
            }
        }

        public static bool Execute(IGSPModel AModel, IGSPView AFYFLView, IGSPView AFYXMView, int AOrgID)
        { 
            // A null model is reported before any file is chosen.
            if(AModel==null)
                GEPSException.GEPSError(SModelNullError);

            string AFileName;
            if (!ExcelOpUtils.SelectImportExcelFile(out AFileName))
            {
                // Returns false when file selection is cancelled, with nothing imported.
                return false;
            }

            GEPSFYXMZDExcelImporter oTemp = new GEPSFYXMZDExcelImporter(AModel, AFYFLView,
                                                                       AFYXMView, AOrgID, AFileName);
            oTemp.DoImport();
            return true;
        }

        #endregion
    }
}
