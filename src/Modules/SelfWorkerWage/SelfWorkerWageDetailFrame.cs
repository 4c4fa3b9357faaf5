/*
 * Shows one wage bill's workers and their wage items in a grid over RY_GZD_RYMX, filled either
 * through a worker-selection editor or from an Excel sheet. Both paths write worker rows, the
 * bill's wage template in RY_GZD_GZMB (group and item records) and wage detail rows in
 * RY_GZD_GZMX, then reload the mirror model. Imported details take their amount straight from the
 * cell text. For manually added workers, each item expression is copied into a scratch RYGZ table
 * of a separate model, evaluated there, and the resulting amounts are written back. Every reload
 * reattaches triggers on the detail BDS field, so editing an expression reruns its worker's
 * calculation. FCalculating keeps the calculation's own writes from re-entering it, and FOldBDS
 * lets a failed edit be rolled back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using System.IO;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business;
using C1.C1Excel;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Business.Modules;

namespace Braletor.GEPS.Business.Modules.SelfWorkerWage
{
    /// <summary>
    /// 自有工人工资--工资明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSZYGRGZGZMXDetailFrame", DisplayName = "自有工人工资--工资明细")]
    [ToolboxItem(false)]
    public class SelfWorkerWageDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        /// <summary>
        /// Set during CalcManuallyAddedRYGZ's appends and the BDS restore, to keep the BDS trigger from recalculating.
        /// </summary>
        private bool FCalculating;
        /// <summary>
        /// Sub-model whose RY_GZ table gives one worker's own wage items; CalcManuallyAddedRYGZ
        /// sets its RYID filter before each activation or rebuild.
        /// </summary>
        private GEPSSubModel FRYGZModel = null;
        /// <summary>
        /// Model holding the scratch RYGZ table in which manually added workers' wage expressions
        /// are evaluated; CalcManuallyAddedRYGZ activates it on first use and rebuilds it after
        /// that.
        /// </summary>
        private GEPSModel FModel = null;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// BDS text captured by DoBeforeUpdateBDS just before a change, so DoAfterUpdateBDS can
        /// write it back when the recalculation throws.
        /// </summary>
        private string FOldBDS = "";

        public SelfWorkerWageDetailFrame()
        {
            InitializeComponent();
        }

        #region action event
        private void acImport_Executing(object sender, EventArgs e)
        {
            ImportFromExcel();
        }

        /// <summary>
        /// The editor is created over tblData's view; the using block disposes it once Activate
        /// returns.
        /// </summary>
        private void acSelect_Executing(object sender, EventArgs e)
        {
            using (GEPSEditor AEditor = GEPSEditor.CreateEditor(
                this.Module, this, "edtrSelectRY", tblData.ViewIntf))
            {
                AEditor.Activate();
            }
        }

        #endregion

        #region function
        /// <summary>
        /// Only configures the two calculation models; they are not activated until a manually
        /// added worker is first calculated.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            FRYGZModel = new GEPSSubModel();
            FRYGZModel.Owner = this;
            FRYGZModel.PersistentValue = "MODULE.ZYGRGZ.CalcRYGZ";
            FModel = new GEPSModel();
            FModel.ConfigPath = "MODULE.ZYGRGZ";
            FModel.PersistentValue = "RYGZ.gsp";
        }

        /// <summary>
        /// The order matters: workers are synced into BizDB before the import, because rows are
        /// matched against its RY table by ID number. A declined prompt or cancelled dialog yields
        /// an empty name, for which File.Exists returns false, so nothing happens. The finally
        /// block releases the observer lock even when DoImport throws, for example on an empty
        /// workbook.
        /// </summary>
        private void ImportFromExcel()
        {
            string filename = ImportFromExcel_GetExcelFileName();
            if (!File.Exists(filename))
            {
                return;
            }
            ImportFromExcel_SyncRYMC();

            BizModel.ModelIntf.BeginLockObservers();
            try
            {
                ImportFromExcel_DoImport(filename);
            }
            finally
            {
                BizModel.ModelIntf.EndLockObservers();
            }
        }

        /// <summary>
        /// Appends every record of the module's RY table into BizDB's RY table while commands are
        /// paused. The mirror model is then reloaded so the import sees the synced workers.
        /// </summary>
        private void ImportFromExcel_SyncRYMC()
        { 
            GEPSSubModel RYModel = new GEPSSubModel();
            RYModel.Owner = this;
            RYModel.PersistentValue = ModuleSubModelID("RYMX");
            RYModel.Active();
            BizModel.ModelIntf.BeginPauseCommand();
            GEPSClientUtils.SyncTable(RYModel.TableByName("RY", ""), BizDB.TableByName("RY"), TSyncType.Append, "*");
            BizModel.ModelIntf.EndPauseCommand();
            ReloadMirrorModel();
        }

        /// <summary>
        /// Returns an empty string when the user answers anything but Yes to the format notice or
        /// cancels the dialog. Otherwise it returns the first selected file. The notice says the
        /// first two rows are titles and only the first sheet is read.
        /// </summary>
        private string ImportFromExcel_GetExcelFileName()
        {
            if (MsgBox.ConfirmDlgYesNo(
                "导入Excel要求：\r\n" +
                "1.Excel格式要和表格格式一致才能导入\r\n" +
                "2.第一，第二行为标题行，除去姓名，身份证号列之外为工资明细列;\r\n" +
                "3.如果Excel有多个页签，只导入第一个页签;\r\n" +
                "4.合计列名必须为实领金额;\r\n" +
                "是否确定继续导入？") != DialogResult.Yes)
            {
                return "";
            }
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Filter = "Excel文件|*.xls|所有文件|*.*";
            OpenDialog.DefaultExt = "*.xls";
            OpenDialog.Title = "从Excel文件导入";

            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                return OpenDialog.FileNames[0];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// True when some grid column has AGZLB as its first title-row caption and AGZMC as its
        /// second. It stops at the first match and returns false when the grid has no columns. Both
        /// title rows must have at least as many cells as there are column settings.
        /// </summary>
        private bool ImportFromExcel_ValidateGZMC(string AGZLB, string AGZMC)
        {
            bool result = false;
            GSPDBGridSetting s = ggData.GridSetting;
            for (int i = 0; i <= s.ColSettings.Count - 1; i++)
            {
                if (s.TitleRows[0].Cells[i].Caption == AGZLB &&
                    s.TitleRows[1].Cells[i].Caption == AGZMC)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the first sheet, maps every column right of the ID-number column to a group\item
        /// pair, and creates the bill's template records on the first matched worker if the bill
        /// has none yet. It then appends one worker row per matched sheet row and one detail row
        /// per non-empty cell. It returns true when at least one worker was imported.
        /// </summary>
        private bool ImportFromExcel_DoImport(string AFilename)
        {
            bool result = false;
            C1XLBook LBook = new C1.C1Excel.C1XLBook();
            GEPSClientUtils.LoadExcelFile(LBook, AFilename);

            IList<string> sheetnames = new List<string>();
            IList<Array> colcaptions = new List<Array>();

            // This list only serves to reject a workbook whose sheets are all empty; the reading
            // below always uses the first sheet.
            for (int sheetIndex = 0; sheetIndex < LBook.Sheets.Count; sheetIndex++)
            {
                if (LBook.Sheets[sheetIndex].Rows.Count == 0)
                {
                    continue;
                }

                sheetnames.Add(LBook.Sheets[sheetIndex].Name);
            }

            if (sheetnames.Count == 0)
            {
                throw new Exception(String.Format("文件[{0}]没有数据，无法导入", AFilename));
            }

            int sheetindex = 0;

            XLSheet ASheet = LBook.Sheets[sheetindex];

            int SFZHIndex = -1;
            int XMColStart = -1;
            // Row 0 must contain the headers 姓名 and 身份证号; if either appears twice, the later
            // column wins. The name column only has to exist, since its cells are never read and
            // rows are matched by ID number alone.
            for (int i = 0; i <= ASheet.Columns.Count - 1; i++)
            {
                if (ASheet.GetCell(0, i) != null && ASheet.GetCell(0, i).Value != null)
                {
                    if (ASheet.GetCell(0, i).Text == "姓名")
                        XMColStart = i; 
                    if (ASheet.GetCell(0, i).Text == "身份证号")
                        SFZHIndex = i; 
                }
                
            }
            // A missing header returns false without any prompt or reload.
            if (SFZHIndex == -1 || XMColStart == -1)
            {
                return result;
            }

            string itemName = string.Empty;
            string groupName = string.Empty;
            // Group names carry forward across blank row-0 cells, as under a merged header. For
            // example, row 0 "应发", "" over row 1 "基本", "加班" gives [应发,基本] and [应发,加班]. A null
            // row-1 cell reuses the previous item name. An empty first item name throws, and the
            // reported column number is zero-based.
            for (int i = SFZHIndex + 1; i <= ASheet.Columns.Count - 1; i++)
            {
                if (ASheet.GetCell(1, i) != null && ASheet.GetCell(1, i).Value != null)
                    itemName = ASheet.GetCell(1, i).Text.Trim();
                if (itemName == string.Empty)
                    throw new Exception(string.Format("第{0}列工资项名称不能为空", i));

                if (ASheet.GetCell(0, i) != null && ASheet.GetCell(0, i).Value != null)
                {
                    if (ASheet.GetCell(0, i).Text != string.Empty)
                        groupName = ASheet.GetCell(0, i).Text.Trim();
                }

                colcaptions.Add(new string[] { groupName, itemName, null });                          
            }

            IGSPTable ARYTable = BizDB.TableByName("RY");
            IGSPTable ARY_GZD_GZMXTable = BizDB.TableByName("RY_GZD_GZMX");
            IGSPTable ARY_GZD_RYMXTable = BizDB.TableByName("RY_GZD_RYMX");
            IGSPTable ARY_GZD_GZMBTable = BizDB.TableByName("RY_GZD_GZMB");

            for (int i = 0; i <= colcaptions.Count - 1; i++)
            {
                colcaptions[i].SetValue("-1", 2);
            }

            // True when the bill has no template records yet; the name suggests otherwise.
            // Templates are then built once from the column captions, and a bill that already has
            // templates keeps them unchanged.
            bool LAlreadyCreateGZMB = ARY_GZD_GZMBTable.Locate("GZDID", CurrentBill.ID) == null;

            int LCount = 0;

            // Rows are read from index 1 on. A row, the second title row included, is skipped
            // without counting when its ID-number cell is empty or matches no RY record.
            for (int i = 1; i <= ASheet.Rows.Count - 1; i++)
            {
                IGSPRecord ARYRecord;
                if (ASheet.GetCell(i, SFZHIndex) != null && ASheet.GetCell(i, SFZHIndex).Value != null)
                {
                    string sfzh = ASheet.GetCell(i, SFZHIndex).Text.Trim();
                    ARYRecord = ARYTable.Locate("SFZH", sfzh);
                }
                else
                    ARYRecord = null;

                if (ARYRecord != null)//导入的人员必须在“班组花名册”里面已经存在
                {
                    IGSPRecord ARY_GZD_RYRecord = ARY_GZD_RYMXTable.NewRecord();
                    ARY_GZD_RYRecord.SetAsInteger("RYID", ARYRecord.ID);
                    ARY_GZD_RYRecord.SetAsBoolean("IsFromExcel", true);
                    ARY_GZD_RYMXTable.Append(ARY_GZD_RYRecord);

                    if (LAlreadyCreateGZMB)
                    {
                        // Each group becomes a parent record found or created by bill and MC. Each
                        // column's item becomes a child pointing to it through GZDGZMBPID, so
                        // shared groups get one parent.
                        for (int j = 0; j <= colcaptions.Count - 1; j++)
                        {
                            IGSPRecord AGZMBParent = ARY_GZD_GZMBTable.
                                Locate("GZDID;MC",
                                new object[] { CurrentBill.ID, colcaptions[j].GetValue(0) });
                            if (AGZMBParent == null)
                            {
                                AGZMBParent = ARY_GZD_GZMBTable.NewRecord();
                                AGZMBParent.SetAsInteger("GZDID", CurrentBill.ID);
                                AGZMBParent.SetAsString("MC", colcaptions[j].GetValue(0).ToString());
                                ARY_GZD_GZMBTable.Append(AGZMBParent);
                            }
                            IGSPRecord ARecord = ARY_GZD_GZMBTable.NewRecord();
                            ARecord.SetAsInteger("GZDID", CurrentBill.ID);
                            ARecord.SetAsString("MC", colcaptions[j].GetValue(1).ToString());
                            ARecord.SetAsInteger("GZDGZMBPID", AGZMBParent.ID);
                            ARY_GZD_GZMBTable.Append(ARecord);
                            colcaptions[j].SetValue(ARecord.ID.ToString(), 2);
                        }
                        LAlreadyCreateGZMB = false;
                    }

                    //工资明细
                    for (int j = 0; j <= colcaptions.Count - 1; j++)
                    {
                        // Cell j of the row sits at column SFZHIndex+1+j. A null cell, or one
                        // whose value equals the string "0.00", produces no detail row.
                        if (ASheet.GetCell(i, j + SFZHIndex + 1) != null && !object.Equals(ASheet.GetCell(i, j + SFZHIndex + 1).Value, "0.00"))
                        {
                            // Templates are matched by FullName, built as group\item, for example
                            // "应发\基本". When no template matches, the detail row is still appended
                            // but without GZDGZMBID.
                            IGSPRecord AGZMBRecord = ARY_GZD_GZMBTable.Locate("GZDID;FullName",
                                new object[] { 
                                    CurrentBill.ID,                                     
                                   colcaptions[j].GetValue(0).ToString().Trim() + "\\" + colcaptions[j].GetValue(1).ToString().Trim()                               
                                });                     

                            IGSPRecord ARY_GZD_GZMXRecord = ARY_GZD_GZMXTable.NewRecord();
                            ARY_GZD_GZMXRecord.SetAsInteger("GZDRYMXID", ARY_GZD_RYRecord.ID);
                            if (AGZMBRecord != null)
                            {
                                ARY_GZD_GZMXRecord.SetAsInteger("GZDGZMBID", AGZMBRecord.ID);
                            }

                            // BDS keeps the raw cell text. JE is set only when that text parses as
                            // a double: "1200" gives 1200, while "abc" leaves JE unset.
                            ARY_GZD_GZMXRecord.SetAsString("BDS", ASheet.GetCell(i, j + SFZHIndex + 1).Text != null ? ASheet.GetCell(i, j + SFZHIndex + 1).Text:string.Empty);                                
                            double dblJE=0;
                            if (Double.TryParse(ASheet.GetCell(i, j + SFZHIndex + 1).Text != null ? ASheet.GetCell(i, j + SFZHIndex + 1).Text : string.Empty, out dblJE))
                            {
                                ARY_GZD_GZMXRecord.SetAsFloat("JE", dblJE);
                            }
                            ARY_GZD_GZMXTable.Append(ARY_GZD_GZMXRecord);
                        }
                    }

                    // LCount counts workers, not detail rows, and the success prompt shows it even
                    // when it is zero.
                    LCount++;
                }
            }

            LogCommand();
            result = LCount > 0;
            MsgBox.PromptDlg(String.Format("成功导入{0}条记录!", LCount));

            ReloadMirrorModel();

            return result;
        }

        /// <summary>
        /// 为工资明细重新创建表格列.
        /// </summary>
        public void RebuildGrid()
        {
            ReloadMirrorModel();
        }

        /// <summary>
        /// 增加人员的时候调用此函数.
        /// </summary>
        public virtual void DoAddRY(IGSPRecordList ARecords, object AParam)
        {
            //  从班组花名册里面复制当前记录到本框架中
            GEPSClientUtils.SyncModuleModel(BizDB.Model, BizDB.FindTable("RY"), ARecords, "*", true);

            ReloadMirrorModel();

            for (int i = 0; i < ARecords.Count; i++)
            {                
                IGSPRecord LNewRecord = GEPSClientUtils.CopyRecord(ARecords[i], tblData,
                    String.Format("RYID;GZDID={0}", CurrentBill.ID), true);
                IGSPRecordList AGZRecords = ARecords[i].Table.Model.TableByName("RY_GZ","").CreateRecordList(
                    String.Format("RYID={0}", ARecords[i].GetAsInteger("RYID")), null);
                int savedIndex = LNewRecord.ID;
                if (tblData.RecordCount == 1)
                {
                    CopyGZMB(AGZRecords, LNewRecord.ID);
                    RebuildGrid();
                    // After the rebuild the new row is looked up again by its saved ID, and the
                    // calculation uses the record taken from the reloaded table.
                    LNewRecord = tblData.FindByID(savedIndex);
                }
                CalcRYGZ(LNewRecord);
            }
        }

        /// <summary>
        /// Replaces all of the bill's template records with copies of ASrcRecords, except when the
        /// source is null or empty, in which case the existing templates are kept. MC and SFHJ come
        /// from the source, and _SeqNo comes from the ZY_GZMB record with the same MC when one
        /// exists.
        /// </summary>
        private void CopyGZMB(IGSPRecordList ASrcRecords, int ARYMXID)
        {
            if (ASrcRecords == null || ASrcRecords.Count == 0)
                return;
            IGSPTable ADestGZMBTable = this.dbData.FindTable("RY_GZD_GZMB");
            smData.ModelIntf.BatchRemoveRecord(ADestGZMBTable.CreateRecordList(
                String.Format("GZDID={0}", CurrentBill.ID), null));
            IGSPRecordList LDestRecords = GEPSUtils.CreateRecordList();
            List<int> oldIds = new List<int>(ASrcRecords.Count);
            for (int i = 0; i < ASrcRecords.Count; i++)
            {
                IGSPRecord AGZMBRecord = ADestGZMBTable.NewRecord();
                string LGZMC = ASrcRecords[i].GetAsString("MC");
                AGZMBRecord.SetAsString("MC", LGZMC);
                AGZMBRecord.SetAsBoolean("SFHJ", ASrcRecords[i].GetAsBoolean("SFHJ"));
                IGSPRecord sysGZMB = BizModel.TableByName("ZY_GZMB", "").Locate("MC", new Object[] { LGZMC });
                if (sysGZMB != null)
                {
                    AGZMBRecord.SetAsInteger("_SeqNo", sysGZMB.GetAsInteger("_SeqNo"));
                }
                // Tag keeps the source parent ID until every copy has its new ID, which the second
                // pass needs to remap PID.
                AGZMBRecord.Tag = ASrcRecords[i].GetAsInteger("PID");
                ADestGZMBTable.Append(AGZMBRecord);
                LDestRecords.Add(AGZMBRecord);
                oldIds.Add(ASrcRecords[i].ID);
            }
            // LDestRecords and oldIds are parallel, so index j matches a copy to its source. For
            // example, sources 10 (PID 0) and 11 (PID 10) copied to 501 and 502 give 502 PID 501.
            // Record 501 matches no old ID and keeps its PID unset.
            for (int i = 0; i < LDestRecords.Count; i++)
            {
                for (int j = 0; j < oldIds.Count; j++)
                {
                    if (oldIds[j] == (int)LDestRecords[i].Tag)
                    {
                        LDestRecords[i].SetAsInteger("PID",LDestRecords[j].ID);
                    }
                }
            }
        }

        /// <summary>
        /// 计算工资
        /// </summary>
        /// <param name="ARYRecord">人员延米记录</param>
        private void CalcRYGZ(IGSPRecord ARYRecord)
        {
            // Rows flagged IsFromExcel only parse their BDS text; manually added rows have their
            // expressions evaluated.
            if(ARYRecord.GetAsBoolean("IsFromExcel"))
            {
                CalcRYGZFromExcel(ARYRecord);
                return;
            }
            CalcManuallyAddedRYGZ(ARYRecord);
        }

        /// <summary>
        /// Each detail row's BDS is parsed as a plain number. "1500" gives JE 1500, while "100+50"
        /// makes Double.Parse throw, which DoAfterUpdateBDS reports as an invalid expression.
        /// </summary>
        private void CalcRYGZFromExcel(IGSPRecord ARYRecord)
        {
            IGSPTable GZMXTable = dbData.TableByName("RY_GZD_GZMX");
            IGSPRecordList GZMXRecords = GZMXTable.CreateRecordList(
                String.Format("GZDRYMXID={0}", ARYRecord.ID), null);

            for(int i=0; i< GZMXRecords.Count; i++)
            {
                GZMXRecords[i].SetAsFloat("JE",
                    Double.Parse(GZMXRecords[i].GetAsString("BDS")));
            }
            ReloadMirrorModel();
        }

        /// <summary>
        /// Evaluates the worker's wage items in the scratch RYGZ table. Each item starts from its
        /// RY_GZ expression, which the bill's own BDS overrides where a detail row exists. Existing
        /// detail rows receive the evaluated JE. Items with no detail row get a new one only when
        /// JE is nonzero and a template with the same FullName exists.
        /// </summary>
        private void CalcManuallyAddedRYGZ(IGSPRecord ARYRecord)
        {
            IGSPRecordList RYGZDRYGZMXs =
                dbData.TableByName("RY_GZD_GZMX").CreateRecordList(
                String.Format("GZDRYMXID={0}", ARYRecord.ID), null);

            IGSPTable ARY_GZD_GZMBTable = dbData.FindTable("RY_GZD_GZMB");
            IGSPTable ARY_GZD_GZMXTable = dbData.FindTable("RY_GZD_GZMX");

            if (!FModel.Actived)
            {
                FModel.Active();
            }
            else
            {
                FModel.Rebuild();
            }

            IGSPTable ArygztabTable = FModel.TableByName("RYGZ","");

            // The RYID filter must be set before Active or Rebuild so that RY_GZ holds only this
            // worker's items.
            GEPSDBUtils.AddIntegerFilterParameter(FRYGZModel, "RYID", ARYRecord.GetAsInteger("RYID"));
            if (!FRYGZModel.Actived)
            {
                FRYGZModel.Active();
            }
            else
            {
                FRYGZModel.Rebuild();
            }
            IGSPTable ARY_GZTable=FRYGZModel.TableByName("RY_GZ","");
            // A worker without wage items returns here, with no amount change, no LogCommand and
            // no reload.
            if (ARY_GZTable.RecordCount == 0)
            {
                return;
            }
            for (int i = 0; i < ARY_GZTable.RecordCount; i++)
            {
                IGSPRecord arygztabtab = ArygztabTable.NewRecord();
                arygztabtab.SetAsInteger("GZID", ARY_GZTable.GetRecords(i).ID);
                arygztabtab.SetAsString("BM", ARY_GZTable.GetRecords(i).GetAsString("BM"));
                arygztabtab.SetAsString("MC", ARY_GZTable.GetRecords(i).GetAsString("MC"));
                arygztabtab.SetAsString("BDSWB", ARY_GZTable.GetRecords(i).GetAsString("BDS"));
                arygztabtab.SetAsBoolean("SFHJ", ARY_GZTable.GetRecords(i).GetAsBoolean("SFHJ"));
                arygztabtab.SetAsString("FullName", ARY_GZTable.GetRecords(i).GetAsString("FullName"));
                arygztabtab.SetAsInteger("_SeqNo", ARY_GZTable.GetRecords(i).GetAsInteger("_SeqNo"));
                ArygztabTable.Append(arygztabtab);
            }


            // Detail rows are matched to scratch rows through their template's FullName. A
            // template missing from the worker's items calls GEPSError with a message asking to
            // re-add the worker.
            if (RYGZDRYGZMXs.Count > 0)
            {
                for (int i = 0; i < RYGZDRYGZMXs.Count; i++)
                {
                    IGSPRecord AGZMBParent = RYGZDRYGZMXs[i].GetMasterRecord("~GZDGZMBID");
                    IGSPRecord ArygzRecord = ArygztabTable.Locate("FullName", AGZMBParent.GetAsString("FullName"));
                    if (ArygzRecord == null)
                    {
                        GEPSException.GEPSError("检测到不同版本的模版, 请重新添加人员");
                    }
                    ArygzRecord.SetAsString("BDSWB", RYGZDRYGZMXs[i].GetAsString("BDS"));
                }
            }

            // Every row gets its expression from BDSWB while the model is in reading mode. JE is
            // read only after the switch back to data input.
            FModel.ModelIntf.Mode = TGSPMode.diReading;
            for (int m = 0; m < ArygztabTable.RecordCount; m++)
            {
                ArygztabTable.GetRecords(m).SetExpression("BDS", ArygztabTable.GetRecords(m).GetAsString("BDSWB"));                
            }
            FModel.ModelIntf.Mode = TGSPMode.diDataInput;
            for (int i = 0; i < RYGZDRYGZMXs.Count; i++)
            {
                IGSPRecord AGZMBParent = RYGZDRYGZMXs[i].GetMasterRecord("~GZDGZMBID");
                IGSPRecord ANewRYGZ = ArygztabTable.Locate("FullName", AGZMBParent.GetAsString("FullName"));
                RYGZDRYGZMXs[i].SetAsFloat("JE", ANewRYGZ.GetAsFloat("JE"));
                ANewRYGZ.SetAsBoolean("Synced", true);
            }

            FCalculating = true;
            try
            {
                // Only rows not yet written back are considered. For example, with items A, B and
                // C and an existing detail row for A, B gets a new row only if its JE is nonzero
                // and a template of its FullName exists.
                for (int i = 0; i < ArygztabTable.RecordCount; i++)
                {
                    if (!ArygztabTable.GetRecords(i).GetAsBoolean("Synced") && ArygztabTable.GetRecords(i).GetAsFloat("JE") != 0)
                    {
                        // This lookup is by FullName alone, not by bill.
                        IGSPRecord AGZMBRecord = ARY_GZD_GZMBTable.Locate("FullName", ArygztabTable.GetRecords(i).GetAsString("FullName"));
                        if (AGZMBRecord != null)
                        {
                            IGSPRecord ARY_GZD_GZMXRecord = ARY_GZD_GZMXTable.NewRecord();
                            ARY_GZD_GZMXRecord.SetAsInteger("GZDGZMBID", AGZMBRecord.ID);
                            ARY_GZD_GZMXRecord.SetAsInteger("GZDRYMXID", ARYRecord.ID);
                            ARY_GZD_GZMXRecord.SetAsString("BDS", ArygztabTable.GetRecords(i).GetAsString("BDSWB"));
                            ARY_GZD_GZMXRecord.SetValue("JE", ArygztabTable.GetRecords(i).GetValue("JE"));
                            ArygztabTable.GetRecords(i).SetAsBoolean("Synced", true);
                            ARY_GZD_GZMXTable.Append(ARY_GZD_GZMXRecord);
                        }
                    }
                }
            }
            finally
            {
                FCalculating = false;
            }

            LogCommand();
            ReloadMirrorModel();
        }

        /// <summary>
        /// 重新分配框架绑定的Trigger
        /// </summary>
        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            AttachSyncTableTrigger("RY_GZD_RYMX");
            AttachSyncTableTrigger("RY_GZD_GZMX");
            AttachSyncTableTrigger("RY_GZD_GZMB");
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(
                dbData.TableByName("RY_GZD_GZMX"),
                "BDS", new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateBDS), false);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(
                dbData.TableByName("RY_GZD_GZMX"),
                "BDS", new TGSPAfterUpdateFieldHandler(DoAfterUpdateBDS), false);
        }

        /// <summary>
        /// 修改BDS的Trigger
        /// </summary>
        private void DoBeforeUpdateBDS(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            FOldBDS = AField.AsString;
        }

        /// <summary>
        /// 工资明细BDS修改了之后，计算相关的工资明细
        /// </summary>
        private void DoAfterUpdateBDS(IGSPField AField, bool AIsExprUpdate)
        {
            try
            {
                if (!FCalculating)
                {
                    CalcRYGZ(AField.Record.GetMasterRecord("~GZDRYMXID"));
                }
            }
            catch
            {
                MsgBox.PromptDlg("输入的表达式非法！");
                FCalculating = true;
                try
                {
                    AField.Record.SetAsString("BDS", FOldBDS);
                }
                finally
                {
                    FCalculating = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelfWorkerWageDetailFrame));
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            this.acImport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.c1acSelect = new C1.Win.C1Command.C1Command();
            this.c1acDelete = new C1.Win.C1Command.C1Command();
            this.c1acImport = new C1.Win.C1Command.C1Command();
            this.c1acExportExcel = new C1.Win.C1Command.C1Command();
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btnImport = new C1.Win.C1Command.C1CommandLink();
            this.c1btnExportExcel = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelect,
            this.c1btnDelete,
            this.c1btnImport,
            this.c1btnExportExcel});
            this.tbxDetail.Location = new System.Drawing.Point(0, 224);
            this.tbxDetail.Size = new System.Drawing.Size(377, 24);
            // 
            // ggData
            // 
            this.ggData.PersistentValue = "GZMX.GSF";
            this.ggData.Size = new System.Drawing.Size(377, 224);
            // 
            // tblData
            // 
            this.tblData.TableName = "RY_GZD_RYMX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acDelete);
            this.alModuleDetail.Actions.Add(this.acImport);
            this.alModuleDetail.Actions.Add(this.acExportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1acSelect);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acImport);
            this.c1chModuleDetail.Commands.Add(this.c1acExportExcel);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择人员";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new System.EventHandler(this.acSelect_Executing);
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDelete.EnableExpr = "@dsModule.CanModify";
            this.acDelete.Grid = this.ggData;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除人员";
            this.acDelete.VisibleExpr = null;
            // 
            // acImport
            // 
            this.acImport.EnableExpr = "@dsModule.CanModify";
            this.acImport.Image = ((System.Drawing.Image)(resources.GetObject("acImport.Image")));
            this.acImport.ImageIndex = 87;
            this.acImport.Name = "acImport";
            this.acImport.Owner = this;
            this.acImport.Text = "从Excel导入";
            this.acImport.VisibleExpr = null;
            this.acImport.Executing += new System.EventHandler(this.acImport_Executing);
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = "not IsNull(@dsBillList)";
            this.acExportExcel.Grid = this.ggData;
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acExportExcel.ToolTipText = "导出Excel";
            this.acExportExcel.VisibleExpr = null;
            // 
            // c1acSelect
            // 
            this.alModuleDetail.SetAction(this.c1acSelect, this.acSelect);
            this.c1acSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelect.Image")));
            this.c1acSelect.Name = "c1acSelect";
            this.c1acSelect.Text = "选择人员";
            // 
            // c1acDelete
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            this.c1acDelete.Name = "c1acDelete";
            this.c1acDelete.Text = "删除人员";
            // 
            // c1acImport
            // 
            this.alModuleDetail.SetAction(this.c1acImport, this.acImport);
            this.c1acImport.Image = ((System.Drawing.Image)(resources.GetObject("c1acImport.Image")));
            this.c1acImport.Name = "c1acImport";
            this.c1acImport.Text = "从Excel导入";
            // 
            // c1acExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1acExportExcel, this.acExportExcel);
            this.c1acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1acExportExcel.Image")));
            this.c1acExportExcel.Name = "c1acExportExcel";
            this.c1acExportExcel.Text = "导出Excel";
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnSelect.Command = this.c1acSelect;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnDelete.Command = this.c1acDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1btnImport
            // 
            this.c1btnImport.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnImport.Command = this.c1acImport;
            this.c1btnImport.SortOrder = 2;
            // 
            // c1btnExportExcel
            // 
            this.c1btnExportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnExportExcel.Command = this.c1acExportExcel;
            this.c1btnExportExcel.SortOrder = 3;
            // 
            // SelfWorkerWageDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "SelfWorkerWageDetailFrame";
            this.Size = new System.Drawing.Size(377, 248);
            this.TableName = "RY_GZD_RYMX";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// acSelect and acImport run this frame's handlers, while acDelete and acExportExcel act
        /// directly on ggData; each C1 command is tied to its action through SetAction.
        /// </summary>
        private GSPAction acSelect;
        private GSPGridDeleteAction acDelete;
        private GSPAction acImport;
        private GSPGridExportExcelAction acExportExcel;
        private C1.Win.C1Command.C1CommandLink c1btnSelect;
        private C1.Win.C1Command.C1Command c1acSelect;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1Command c1acDelete;
        private C1.Win.C1Command.C1CommandLink c1btnImport;
        private C1.Win.C1Command.C1Command c1acImport;
        private C1.Win.C1Command.C1CommandLink c1btnExportExcel;
        private C1.Win.C1Command.C1Command c1acExportExcel;

        #endregion
    }
}
