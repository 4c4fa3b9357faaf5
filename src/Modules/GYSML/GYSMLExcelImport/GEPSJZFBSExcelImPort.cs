/*
 * Imports subcontractors from Excel on top of GEPSHZDWExcelImPort and adds its own duplicate
 * checks on code and name. SetGYSImportFields fills the parallel field tables and
 * sJZFBSCheckFields, and OnInitialize copies that array into FJZFBSCheckFields. GetCheckData then
 * turns the imported codes and names into one filter and loads the matching existing units through
 * smCheckUnique. ValidateData tests every imported row against those units, against earlier rows
 * of the same import, and against the required, value-list and type rules. It hands each row's
 * findings to DoSetErrInf as one message string and one column string.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.Business;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.GYSML.GYSMLExcelImport
{
    public class GEPSJZFBSExcelImPort : GEPSHZDWExcelImPort
    {
        /// <summary>
        /// Runtime copy of sJZFBSCheckFields; a position i in this list is also used as an index
        /// into FSystemFields, so both must follow the same field order.
        /// </summary>
        protected List<string> FJZFBSCheckFields;
        protected string[] sJZFBSCheckFields;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only this constructor runs InitializeComponent; with the owner constructor, components
        /// stays null and Dispose skips it.
        /// </summary>
        public GEPSJZFBSExcelImPort()
        {
            InitializeComponent();

        }

        public GEPSJZFBSExcelImPort(System.Windows.Forms.Form AOwner)
            : base(AOwner)
        {

        }

        protected override void SetGYSImportFields()
        {
            sGYSImportFields = new string[] { "BM", "MC", "JYFW", "FZR", "FZRDH", "LXR", "LXDH", "WTDL", "WTDLLXDH", "ZCZJ", "=ZXZZ", "ZZDJ", "YYZZH", "YYZZNJ", "ZCDID", "GM", "KHYH", "YHZH", "=AQSCXKZBH", "=AQSCXKZYXRQ", "=AQSCXKZFZJG", "BZ" };
            sGYSDisplayFields = new string[] { "BM", "MC", "JYFW", "FZR", "FZRDH", "LXR", "LXDH", "WTDL", "WTDLLXDH", "ZCZJ", "=ZXZZ", "ZZDJ", "YYZZH", "YYZZNJ", "~ZCDID.MC", "GM", "KHYH", "YHZH", "=AQSCXKZBH", "=AQSCXKZYXRQ", "=AQSCXKZFZJG", "BZ" };
            // Only BM and MC, captioned enterprise code and enterprise name, are required for this
            // type.
            sGYSRequiredFields = new bool[] { true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
            sGYSSystemFields = new string[] { "企业编码", "企业名称", "经营范围", "法定代表人", "法定代表人联系电话", "联系人", "联系人电话", "委托代理人", "委托代理人联系电话", "注册资金(万元)", "主项资质", "资质等级", "营业执照号", "营业执照年检", "注册地", "队伍规模", "开户银行", "银行账号", "安全施工许可证号", "许可证有效日期", "许可证发证机关", "备注" };
            // Aligned with sGYSImportFields; a non-empty entry names a field whose value must be
            // unique within the organization and within the import, so only BM and MC are checked,
            // and both GetCheckData and ValidateData skip the empty entries.
            sJZFBSCheckFields = new string[] { "BM", "MC", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        }

        protected override void OnInitialize()
        {
            // sJZFBSCheckFields must already be filled when the loop below runs; if it is still
            // null, reading Length throws a NullReferenceException.
            base.OnInitialize();
            FJZFBSCheckFields = new List<string>();
            for (int i = 0; i <= sJZFBSCheckFields.Length - 1; i++)
            {
                FJZFBSCheckFields.Add(sJZFBSCheckFields[i]);
            }

        }

        /// <summary>
        /// Builds one filter from the check-field values of every imported record and asks
        /// smCheckUnique for the existing units that match; ValidateData later filters the HZDW
        /// table loaded here.
        /// </summary>
        protected override void GetCheckData(IGSPRecordList _importRecords)
        {
            string strFilter;
            string fitStr = string.Empty;
            strFilter = string.Empty;
            for (int i = 0; i < _importRecords.Count; i++)
            {
                for (int j = 0; j < FJZFBSCheckFields.Count; j++)
                {
                    strFilter = string.Empty;
                    IGSPRecord FGSPRecord = _importRecords[i];
                    strFilter = string.Empty;
                    if (FJZFBSCheckFields[j] != null && FJZFBSCheckFields[j] != "")
                    {
                        IGSPField field = FGSPRecord.FindField(FJZFBSCheckFields[j]);
                        // A null value ends the inner loop for this record, so a null BM means its
                        // MC adds no term either, while a null MC after a filled BM drops only MC.
                        if (field.IsNull)
                        {
                            break;
                        }
                        // Example: value A01 with CurrOrgID 12 gives (BM='A01') and (BZJGID=12);
                        // QuotedStr quotes the value, but CurrOrgID goes in unquoted.
                        strFilter = string.Format("({0}={1}) and (BZJGID={2})", FJZFBSCheckFields[j], GrandStrUtils.QuotedStr(field.AsString, '\''), CurrOrgID);
                        // Each term is merged into fitStr, so two records with both check fields
                        // filled give four terms before the type condition is added.
                        fitStr = GEPSUtils.MergeOrStr(fitStr, strFilter);
                    }
                }
            }
            // With no terms, the query still runs, matching no unit, so the three result tables are
            // there and empty.
            if (!string.IsNullOrEmpty(fitStr))
            {
                // LX=FGYSLX is attached only when at least one term exists, which limits the
                // matches to units of this import's type.
                fitStr = GEPSUtils.MergeAndStr(fitStr, "LX=" + FGYSLX);
            }
            else
            {
                fitStr = "False";
            }

            // Both arguments are set before the query runs; Rebuild re-runs an smCheckUnique that
            // is already active, and Active opens it the first time.
            smCheckUnique.Arguments.SetValue("CheckUniqueFilter", fitStr);
            smCheckUnique.Arguments.SetValue("OrgID", CurrOrgID);

            if (smCheckUnique.Actived)
            {
                smCheckUnique.Rebuild();
            }
            else
            {
                smCheckUnique.Active();
            }
            // The result tables are looked up by name; HZDW feeds the organization-level duplicate
            // test in ValidateData, and this class does not read the other two.
            FExcelErroGYSInfo = smCheckUnique.TableByName("HZDW");
            FHZDWErroInfo = smCheckUnique.TableByName("HZDWErro");
            FMemorySeverCheck = smCheckUnique.TableByName("MemorySeverCheck");
        }

        /// <summary>
        /// Checks each imported row in stages. First it compares the check-field values with
        /// existing units and with earlier rows of this import. A match with an existing unit is
        /// reported on its own and skips every later check for that row. Otherwise the method
        /// checks required fields, value-list fields and recorded type errors, and joins all
        /// findings into one message, separated by ';', and one column list, separated by ','.
        /// </summary>
        protected override void ValidateData()
        {
            bool Result = true;
            string strFilter, strValue, ErroStr, ErroColStr, FiledName;
            string Erro = string.Empty, ErroRow = string.Empty, ErroRow4 = string.Empty;
            string ErroRow1 = string.Empty, ErroRow2 = string.Empty, ErroRow3 = string.Empty;
            string ErroRow5 = string.Empty, ErroRow6 = string.Empty;

            string sRowFiledDublicate = string.Empty, FiledValue = string.Empty;
            string sRowFiledErro = string.Empty;

            IGSPField fieldValue;
            int iExist = -1;
            int ExcelRow = -1;
            IGSPRecord FGSPRecord;
            IGSPRecordList FGSPRecordList;
            IGSPTable tb = FExcelErroGYSInfo;


            for (int index = 0; index < FImportedRecords.Count; index++)
            {
                FGSPRecord = FImportedRecords.GetRecordList()[index];
                ExcelRow = FImportedRecords.GetItems(index).FExcelRow + 1;
                // Every per-row accumulator is cleared here, but GYSExcelData is not, so values
                // stored by earlier rows stay visible to later ones.
                Erro = string.Empty;
                sRowFiledDublicate = string.Empty;
                sRowFiledErro = string.Empty;
                ErroStr = string.Empty;
                ErroColStr = string.Empty;
                ErroRow = string.Empty;
                ErroRow1 = string.Empty;
                ErroRow2 = string.Empty;
                ErroRow3 = string.Empty;
                ErroRow4 = string.Empty;
                ErroRow5 = string.Empty;
                ErroRow6 = string.Empty;
                FiledValue = string.Empty;
                Result = true;
                for (int i = 0; i < FJZFBSCheckFields.Count; i++)
                {
                    strFilter = string.Empty;
                    strValue = string.Empty;
                    ErroColStr = string.Empty;
                    string GYSCol = string.Empty;
                    if (FJZFBSCheckFields[i] != null && FJZFBSCheckFields[i] != "")
                    {
                        fieldValue = FGSPRecord.FindField(FJZFBSCheckFields[i]);
                        if (fieldValue.IsNull)
                        {
                            // As in GetCheckData, a null check value stops the field loop for this
                            // row.
                            break;
                        }
                        // GYSCol holds the CheckFields value exactly as stored; when the field
                        // maps to -1, GYSCol stays empty and no column is listed for that field.
                        if (CheckFields[FJZFBSCheckFields[i]] != -1)
                        {
                            iExist = CheckFields[FJZFBSCheckFields[i]];
                            GYSCol = iExist.ToString();
                        }
                        strFilter = string.Format("({0}={1}) and (BZJGID={2})", FJZFBSCheckFields[i], GrandStrUtils.QuotedStr(fieldValue.AsString, '\''), CurrOrgID);
                        strValue = GrandStrUtils.QuotedStr(fieldValue.AsString, '\'');
                        // FSystemFields is indexed with the check-field position i, which gives
                        // the caption used in messages and in the GYSExcelData key.
                        FiledName = FSystemFields[i];
                        if (!string.IsNullOrEmpty(strFilter))
                        {
                            // FExcelErroGYSInfo holds the existing units loaded by GetCheckData;
                            // any record matching this field, value and organization marks the row
                            // as a duplicate of an existing unit.
                            FGSPRecordList = tb.CreateRecordList(strFilter);
                            if (FGSPRecordList.Count > 0)
                            {
                                if (string.IsNullOrEmpty(ErroRow5))
                                {
                                    ErroRow5 = GYSCol;
                                }
                                else
                                {
                                    ErroRow5 = ErroRow5 + "," + GYSCol;
                                }
                                if (string.IsNullOrEmpty(sRowFiledDublicate))
                                {
                                    sRowFiledDublicate = FiledName;
                                }
                                else
                                {
                                    sRowFiledDublicate = sRowFiledDublicate + "," + FiledName;
                                }
                            }
                            IGSPRecord ObjectRecord = null;
                            // The key joins the caption and the quoted value. The first row with a
                            // given value stores itself under that key, and any later row with the
                            // same value finds it and is flagged as repeated within the file.
                            if (GYSExcelData.ContainsKey(FiledName + strValue))
                            {
                                ObjectRecord = GYSExcelData[FiledName + strValue];
                            }
                            if (ObjectRecord != null)
                            {
                                if (string.IsNullOrEmpty(ErroRow6))
                                {
                                    ErroRow6 = GYSCol;
                                }
                                else
                                {
                                    ErroRow6 = ErroRow6 + "," + GYSCol;
                                }
                                if (string.IsNullOrEmpty(FiledValue))
                                {
                                    FiledValue = FiledName;
                                }
                                else
                                {
                                    FiledValue = FiledValue + "," + FiledName;
                                }

                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strFilter))
                                {
                                    GYSExcelData.Add(FiledName + strValue, FGSPRecord);
                                }
                            }
                        }

                    }
                }
                // A clash with an existing unit is reported at once, with the columns in ErroRow5,
                // and clears Result, so no later check runs for this row and any in-file repeat
                // goes unreported with it.
                if (!string.IsNullOrEmpty(sRowFiledDublicate))
                {
                    ErroStr = string.Format("该机构内相同【{0}】的甲直分包商已存在", sRowFiledDublicate);
                    Result = false;
                    DoSetErrInf(-1, -1, FGSPRecord, false, -1, false, false, ExcelRow, ErroRow5, ErroStr);
                }
                // The in-file repeat message is built here but is only emitted in the combined
                // report below, which runs only while Result is true.
                if (!string.IsNullOrEmpty(FiledValue))
                {
                    ErroRow = string.Format("相同【{0}】的分供商在本次导入的Excel中重复", FiledValue);
                }
                if (Result)
                {
                    IGSPField field;
                    string RequiredIDS = string.Empty;
                    // A required field counts as missing when its Value is null; its column is
                    // reported as FExcelCols[j] + 1 (index 0 becomes 1), and its caption is added
                    // to RequiredIDS.
                    for (int j = 0; j < FRequiredFields.Count; j++)
                    {
                        if (FRequiredFields[j])
                        {
                            field = FGSPRecord.FindField(FImportFields[j]);
                            if (field.Value == null)
                            {
                                if (string.IsNullOrEmpty(ErroRow3))
                                {
                                    ErroRow3 = (FExcelCols[j] + 1).ToString();
                                }
                                else
                                {
                                    ErroRow3 = ErroRow3 + "," + (FExcelCols[j] + 1).ToString();
                                }
                                if (string.IsNullOrEmpty(RequiredIDS))
                                {
                                    RequiredIDS = FSystemFields[j];
                                }
                                else
                                {
                                    RequiredIDS = RequiredIDS + "," + FSystemFields[j];
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(RequiredIDS))
                    {
                        ErroRow1 = string.Format("字段【{0}】为必填字段，不能为空", RequiredIDS);
                    }
                    for (int i = 0; i < FImportFields.Count; i++)
                    {
                        ErroColStr = string.Empty;
                        // Only the codes QYXZ, ZZDJ and PDDJ go through DoCheckSXZD, and a
                        // non-empty result is an error text; of these three, sGYSImportFields in
                        // this class lists only ZZDJ.
                        if (string.Equals(FImportFields[i], "QYXZ") || string.Equals(FImportFields[i], "ZZDJ") || string.Equals(FImportFields[i], "PDDJ"))
                        {
                            ErroColStr = DoCheckSXZD(FGSPRecord, FImportFields[i], FSystemFields[i]);
                            if (!string.IsNullOrEmpty(ErroColStr))
                            {
                                if (string.IsNullOrEmpty(ErroRow4))
                                {
                                    ErroRow4 = (FExcelCols[i] + 1).ToString();
                                }
                                else
                                {
                                    ErroRow4 = ErroRow4 + "," + (FExcelCols[i] + 1).ToString();
                                }
                                if (string.IsNullOrEmpty(sRowFiledErro))
                                {
                                    sRowFiledErro = ErroColStr;
                                }
                                else
                                {
                                    sRowFiledErro = sRowFiledErro + ";" + ErroColStr;
                                }
                            }
                        }
                    }

                    ErroColStr = string.Empty;
                    // Type errors come from FCWXXInfo records filtered by FieldTypeErro whose WJID
                    // equals this record's ID; when several match, the FieldCol and CWYY of the
                    // last one are kept.
                    FGSPRecordList = FCWXXInfo.CreateRecordList("FieldTypeErro");
                    if (FGSPRecordList.Count > 0)
                    {
                        for (int i = 0; i < FGSPRecordList.Count; i++)
                        {
                            if (FGSPRecord.ID == FGSPRecordList[i].GetAsInteger("WJID"))
                            {
                                ErroStr = FGSPRecordList[i].GetAsString("FieldCol");
                                ErroColStr = FGSPRecordList[i].GetAsString("CWYY");
                            }
                        }
                    }

                    // The parts are added in a fixed order: in-file repeats, value-list errors,
                    // missing required fields, then type errors. Each is added only when both its
                    // message and its columns are non-empty. Example: a bad ZZDJ in column 12 plus
                    // a missing MC in column 2 give the two messages joined by ';' and the columns
                    // 12,2.
                    if (!string.IsNullOrEmpty(ErroRow) && !string.IsNullOrEmpty(ErroRow6))
                    {
                        if (string.IsNullOrEmpty(Erro))
                        {
                            Erro = ErroRow;
                        }
                        else
                        {
                            Erro = Erro + ";" + ErroRow;
                        }
                        if (string.IsNullOrEmpty(ErroRow2))
                        {
                            ErroRow2 = ErroRow6;
                        }
                        else
                        {
                            ErroRow2 = ErroRow2 + "," + ErroRow6;
                        }
                    }

                    if (!string.IsNullOrEmpty(sRowFiledErro) && !string.IsNullOrEmpty(ErroRow4))
                    {
                        if (string.IsNullOrEmpty(Erro))
                        {
                            Erro = sRowFiledErro;
                        }
                        else
                        {
                            Erro = Erro + ";" + sRowFiledErro;
                        }
                        if (string.IsNullOrEmpty(ErroRow2))
                        {
                            ErroRow2 = ErroRow4;
                        }
                        else
                        {
                            ErroRow2 = ErroRow2 + "," + ErroRow4;
                        }
                    }

                    if (!string.IsNullOrEmpty(ErroRow1) && !string.IsNullOrEmpty(ErroRow3))
                    {
                        if (string.IsNullOrEmpty(Erro))
                        {
                            Erro = ErroRow1;
                        }
                        else
                        {
                            Erro = Erro + ";" + ErroRow1;
                        }
                        if (string.IsNullOrEmpty(ErroRow2))
                        {
                            ErroRow2 = ErroRow3;
                        }
                        else
                        {
                            ErroRow2 = ErroRow2 + "," + ErroRow3;
                        }
                    }

                    if (!string.IsNullOrEmpty(ErroColStr) && !string.IsNullOrEmpty(ErroStr))
                    {
                        if (string.IsNullOrEmpty(Erro))
                        {
                            Erro = ErroColStr;
                        }
                        else
                        {
                            Erro = Erro + ";" + ErroColStr;
                        }
                        if (string.IsNullOrEmpty(ErroRow2))
                        {
                            ErroRow2 = ErroStr;
                        }
                        else
                        {
                            ErroRow2 = ErroRow2 + "," + ErroStr;
                        }
                    }

                    // A row with no findings is never passed to DoSetErrInf.
                    if (!string.IsNullOrEmpty(Erro) || !string.IsNullOrEmpty(ErroRow2))
                    {
                        DoSetErrInf(-1, -1, FGSPRecord, false, -1, false, false, ExcelRow, ErroRow2, Erro);

                    }
                }
            }
        }

        #region 设计器windows代码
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }

        #endregion
    }
}
