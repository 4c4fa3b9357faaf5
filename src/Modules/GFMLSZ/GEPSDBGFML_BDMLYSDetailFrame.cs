/*
 * Edits directory styles (table JG_DBGF_ZJML) in a left grid, and each style's tree of title rows
 * (JG_DBGF_ZJML_MX, parented through PID) in a right grid. Each changed title tree is turned into
 * grid-setting XML and stored in the style's JMPZ field. After data loads, triggers add two
 * built-in title rows to each new style whose SFNZ is false, refuse to move a title under a
 * built-in one, and keep FKeyMappingHash mapping each title row ID to its ZJMLID. At save,
 * GetChangedZJMLIDs reads the command log to find the affected styles. For each one, BuildTree
 * orders its titles, FillFieldName names the columns S1, S2 and so on, and CreateGridSetting
 * writes the merged multi-row header.
 */
namespace Braletor.GEPS.Business.Modules.GFMLSZ
{
    using C1.Win.C1Command;
    using Braletor.Common.Xml;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Report;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids.Settings;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// GEPS模块详细界面框架
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.Form, Key = "TGEPSDBGFML_BDMLYSDetailFrame", DisplayName = "地标规范目录-表单目录样式设定")]
    public class GEPSDBGFML_BDMLYSDetailFrame : GEPSBillDetailFrame
    {
        /// <summary>
        /// Serves two purposes: it is the display width given to the two leading columns, and the
        /// most custom leaf titles FillFieldName will number before it reports an error.
        /// </summary>
        private const int MAX_TITLE_NUMBER = 20;
        /// <summary>
        /// The handlers are created once and kept in fields, so the same delegate instances are
        /// passed to every attach and detach call.
        /// </summary>
        TGSPAfterInsertRecordHandler _afterInsertZJMLMXHandler;
        TGSPAfterInsertRecordHandler _afterInsertZJMLHandler;
        TGSPBeforeUpdateFieldHandler _beforeUpdateMXPIDHandler;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSDBGFML_BDMLYSDetailFrame()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Maps a title row ID to its ZJMLID. It is filled from the loaded rows and updated on
        /// insert. GetChangedZJMLIDs uses it to find the owning style when a change-log entry does
        /// not carry a new ZJMLID value.
        /// </summary>
        private Hashtable FKeyMappingHash = new Hashtable();

        /// <summary>
        /// Registers both grids as detail grids of the report after the base definition.
        /// </summary>
        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            reportDefine.DefineDetailGrid(this.ggZJML);
            reportDefine.DefineDetailGrid(this.ggZJMLMX);
        }

        protected override void OnBeforeSave(Braletor.GEPS.Data.IGEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // Styles can appear more than once in this list, because every changed title row adds
            // its style's ID.
            IEnumerable<int> changedZJMLIDs = GetChangedZJMLIDs();
            for (int i = 0; i < tblZJML.RecordCount; i++)
            {
                // Each style's Tag serves as a "processed" marker for this save. Setting every Tag
                // to 0 first also ensures that the (int) cast below never unboxes a null Tag.
                tblZJML[i].Tag = 0;
            }

            foreach (int id in changedZJMLIDs)
            {
                IGSPRecord record = tblZJML.FindByID(id);
                // Duplicate IDs are skipped by checking Tag == 1. IDs with no matching style
                // record are skipped as well.
                if (record != null && (int)record.Tag != 1)
                {
                    // Builds a view holding only this style's title rows.
                    IGSPView AMXView = tblZJMLMX.CreateView(string.Format("ZJMLID = {0}", id), null);
                    // The order of these three calls matters. BuildTree first sorts the rows into
                    // tree display order, which fixes both the S-numbering and the column order.
                    // FillFieldName must set BTZDM before CreateGridSetting reads it into
                    // EditFieldName.
                    BuildTree(AMXView);
                    FillFieldName(AMXView);
                    record.SetValue("JMPZ", CreateGridSetting(AMXView));
                    record.Tag = (object)1;
                    LogCommand();
                }
            }
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activates both grids once the base load has finished.
            ggZJML.Active = true;
            ggZJMLMX.Active = true;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handler is created only on the first load, so reloading reattaches the same
            // instance instead of creating a new one.
            if (_afterInsertZJMLMXHandler == null)
            {
                _afterInsertZJMLMXHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertZJMLMX);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblZJMLMX, _afterInsertZJMLMXHandler, true, true);


            if (_afterInsertZJMLHandler == null)
            {
                _afterInsertZJMLHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertZJML);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblZJML, _afterInsertZJMLHandler, true, true);

            if (_beforeUpdateMXPIDHandler == null)
            {
                _beforeUpdateMXPIDHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateMXPID);
            }
            // Watches PID changes on title rows, so that DoBeforeUpdateMXPID can veto a move under
            // a built-in title.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblZJMLMX, "PID", _beforeUpdateMXPIDHandler, true, true);

            // Rebuilds the row-to-style map from the rows just loaded. Rows inserted later are
            // added by DoAfterInsertZJMLMX.
            BuildKeyMappingHash();
        }

        /// <summary>
        /// Runs before a title row's PID changes. A null new value (moving to the top level) is
        /// always allowed. Otherwise the new parent is looked up, and if it is a built-in title
        /// (XTNZMC not null), the user is warned and canChange is set to false, so built-in rows
        /// never get children.
        /// </summary>
        private void DoBeforeUpdateMXPID(IGSPField field, ref object newValue, bool isExprUpdate, ref  bool canChange)
        {
            if (newValue == null)
            {
                return;
            }
            IGSPRecord parentRecord = tblZJMLMX.FindByID((int)newValue);
            if (parentRecord != null && !parentRecord.GetIsNull("XTNZMC"))
            {
                MsgBox.PromptDlg("不能降级为系统内置字段的子标题");
                canChange = false;
            }
        }

        /// <summary>
        /// When a style is inserted with SFNZ true, nothing is added. Otherwise the two built-in
        /// title rows are appended to it.
        /// </summary>
        private void DoAfterInsertZJML(IGSPRecord record)
        {
            if (record.GetAsBoolean("SFNZ"))
            {
                return;
            }
            InsertXTNZBT(record);

        }
        #region 插入默认的系统内置字段笔画

        private void InsertXTNZBT(IGSPRecord record)
        {
            // Each built-in row gets a non-null XTNZMC, which marks it as built-in for the action
            // enable expressions and the PID check. _SeqNo values 1 and 2 place these rows first,
            // and BTZDM is fixed to WJBH or WJMC, so FillFieldName leaves them unnumbered.
            IGSPRecord WJBHRecord = tblZJMLMX.NewRecord("ZJMLID;BTMC;BTZDM;XTNZMC;_SeqNo", new string[] { record.ID.ToString(), "文件编号", "WJBH", "文件编号", "1" });
            tblZJMLMX.Append(WJBHRecord);

            IGSPRecord WJMCRecord = tblZJMLMX.NewRecord("ZJMLID;BTMC;BTZDM;XTNZMC;_SeqNo", new string[] { record.ID.ToString(), "文件名称", "WJMC", "文件名称", "2" });
            tblZJMLMX.Append(WJMCRecord);
        }


        #endregion
        /// <summary>
        /// Records the new title row's ZJMLID under its ID. If the ID is already in the map, the
        /// value is overwritten, because Hashtable.Add would throw on a duplicate key.
        /// </summary>
        private void DoAfterInsertZJMLMX(IGSPRecord ARecord)
        {

            if (FKeyMappingHash.ContainsKey(ARecord.ID))
            {
                FKeyMappingHash[ARecord.ID] = ARecord.GetAsInteger("ZJMLID");
                return;
            }
            FKeyMappingHash.Add(ARecord.ID, ARecord.GetAsInteger("ZJMLID"));

        }

        /// <summary>
        /// Detaches the insert handlers by the same instances kept in the fields, then lets the
        /// base detach its own triggers.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblZJML, _afterInsertZJMLMXHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblZJML, _afterInsertZJMLHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 初始化DataBase
        /// </summary>
        public override void SetDatabase(GSPDatabase database)
        {
            // Both tables are given the same database instance.
            this.tblZJML.Database = database;
            this.tblZJMLMX.Database = database;
        }

        /// <summary>
        /// 获取发生变动的子目录的ID
        /// </summary>
        private IEnumerable<int> GetChangedZJMLIDs()
        {
            List<int> lR = new List<int>();
            // Converts the bill model's command log into a per-table change log, so that only
            // title-table changes are read.
            GEPSChangeLog lGSPLog = GEPSChangeLogBuilder.BuildFromGSPCommandLog(this.BizModel.CommandLog.CommandLog);
            GEPSTableChangeLog tblLog = lGSPLog.Find("JG_DBGF_ZJML_MX");
            if (tblLog != null)
            {
                for (int i = 0; i < tblLog.Count; i++)
                {
                    GEPSRecordChangeLog logz = tblLog[i];
                    // If the change sets ZJMLID, its new value gives the owning style directly.
                    // Otherwise, for example on delete or on an edit of another field, the style
                    // comes from FKeyMappingHash by record ID.
                    GEPSFieldChangeLog field = logz.Find("ZJMLID");
                    int zjmlID;
                    if (field != null)
                    {
                        // The new value is converted through its string form into an int.
                        zjmlID = int.Parse(field.NewValue.Value.ToString());
                    }
                    #region 删除子目录的时候保存要保存的
                    else
                    {
                        zjmlID = int.Parse(FKeyMappingHash[logz.RecordID].ToString());
                    }
                    #endregion
                    lR.Add(zjmlID);
                }
            }
            return lR;
        }

        /// <summary>
        /// 获取需要显示的标题行数
        /// </summary>
        private int GetTitleRowCount(IGSPView AMXView)
        {
            // Finds the deepest leaf title. For example, leaves at levels 0 and 1 give maxLevel 1,
            // and so 2 header rows.
            int maxLevel = 0;
            for (int i = 0; i < AMXView.RecordCount; i++)
            {
                IGSPRecord record = AMXView.GetRecords(i);
                if ((record.IsLeaf("")) && (record.Level("ZJMLMXPID") > maxLevel))
                {
                    maxLevel = record.Level("ZJMLMXPID");
                }
            }
            // Adds one to turn the deepest level into a row count. An empty view or a view of
            // top-level leaves only gives 1 row.
            maxLevel++;
            return maxLevel;
        }

        /// <summary>
        /// 根据标题规则生成XML网格设置
        /// </summary>
        private string CreateGridSetting(IGSPView AMXView)
        {
            //生成网格设置的XML字符串
            using (GEPSGridSetting gridSetting = new GEPSGridSetting())
            {
                gridSetting.ShowAsTree = true;
                // The first two columns are fixed. Column 0 shows the row number, and column 1
                // carries the attachment icon rule set up below. Title columns start at index 2.
                gridSetting.ColSettings.SetCount(2);
                for (int i = 0; i < 2; i++)
                {
                    gridSetting.ColSettings[i].DisplayWidth = MAX_TITLE_NUMBER;
                    gridSetting.ColSettings[i].CellSuitType = GSPCellSuitType.AutoAdaptWidth;
                }
                //添加数据表格式设置
                GSPDBTableSetting tableSetting = new GSPDBTableSetting(gridSetting.TableSettings);
                gridSetting.TableSettings.Add(tableSetting);
                // The setting refers to the title view's database and table names.
                tableSetting.RefDatabaseName = AMXView.Table.Database.Name;
                tableSetting.RefTableName = AMXView.Table.Name;
                ((GSPDBCustomFieldSetting)tableSetting.FieldSettings[0]).DisplayExpr = "=@RowNo";
                //加入图标规则
                GSPDBImageRule imgRule = new GSPDBImageRule
                {
                    RuleName = "附件图标规则",
                    FieldCondition = "ColNo = 1",
                    RecordCondition = "FileID <> Null",
                    ImageIndex = 111,
                    ImageLayout = TCellImageLayout.ilNone
                };
                // Shows image 111 in column 1 for records whose FileID is not null.
                tableSetting.Rules.Add(imgRule);
                //获取标题行数
                int titleRowCount = GetTitleRowCount(AMXView);
                //添加并设置标题行和数据行
                for (int i = gridSetting.TitleRows.Count; i < titleRowCount; i++)
                {
                    GSPDBTitleRow titleRow = new GSPDBTitleRow(gridSetting.TitleRows);
                    gridSetting.TitleRows.Add(titleRow);
                }
                int leafCount = 0;
                // Leaves are visited in the order BuildTree sorted them, so columns follow the
                // tree's display order. Non-leaf titles get no column and appear only as captions
                // above their leaves.
                for (int i = 0; i < AMXView.RecordCount; i++)
                {
                    IGSPRecord record = AMXView.GetRecords(i);
                    if (record.IsLeaf(""))
                    {
                        leafCount++;
                        // The column count grows by one for each leaf. The nth leaf uses column
                        // index n + 1; for example, the first leaf goes to column 2.
                        gridSetting.ColSettings.SetCount(leafCount + 2);
                        GSPDBFieldSetting fieldSetting = tableSetting.FieldSettings[leafCount + 2 - 1];
                        ((GSPDBCustomFieldSetting)fieldSetting).EditFieldName = record.GetAsString("BTZDM");
                        //每行赋值
                        int recordLevel = getLevel(record);
                        // Fills the leaf's column from the bottom header row upward. Rows deeper
                        // than the leaf's own level repeat its caption and MergeID, so it spans
                        // those rows. Once the walk reaches the leaf's level, it moves to the
                        // parent, whose caption and MergeID then fill the rows above. Example with
                        // 2 rows, leaf C under B: row 1 is C, row 0 is B. A top-level leaf A fills
                        // both rows with A.
                        for (int row = titleRowCount - 1; row >= 0; row--)
                        {
                            gridSetting.TitleRows[row].Cells[leafCount + 2 - 1].Caption = record.GetAsString("BTMC");
                            gridSetting.TitleRows[row].Cells[leafCount + 2 - 1].MergeID = record.ID + 1000;//不与前两列合并
                            int diff = row - recordLevel;
                            // A top-level record has no parent. It keeps its own caption all the
                            // way up to row 0.
                            if (diff == 0 && !record.GetIsNull("ZJMLMXPID"))
                            {
                                record = record.GetFieldByName("ZJMLMXPID").MasterRecord;
                                recordLevel = getLevel(record);
                            }
                        }
                    }
                }
                //合并一二列的标题行
                for (int i = 0; i < 2; i++)
                {
                    for (int row = titleRowCount - 1; row >= 0; row--)
                    {
                        // A fixed MergeID per column, 1000 and 1001, lets each of the first two
                        // columns span every header row.
                        gridSetting.TitleRows[row].Cells[i].MergeID = 1000 + i;
                    }
                }
                //生成XML
                IXMLDocument doc = XMLUtils.Create(false, false);
                // Serializes the finished setting into a fresh XML document and returns its text
                // for JMPZ.
                GSPDBGridSettingXMLWriter.Write(doc, gridSetting);
                return doc.XML;
            }
        }

        /// <summary>
        /// 获取Record的层数
        /// </summary>
        private int getLevel(IGSPRecord record)
        {
            // Counts the steps up the ~PID master chain. A top-level record gives 0, and a child
            // of a top-level record gives 1.
            int result = -1;
            while (record != null)
            {
                result++;
                record = record.GetMasterRecord("~PID");
            }
            return result;
        }

        /// <summary>
        /// 构建ZJMLMX与ZJML的关联关系
        /// </summary>
        private void BuildKeyMappingHash()
        {
            // Clears the map first, so that reloading does not hit duplicate keys in Add.
            FKeyMappingHash.Clear();
            for (int i = 0; i < tblZJMLMX.RecordCount; i++)
            {
                FKeyMappingHash.Add(tblZJMLMX[i].ID, tblZJMLMX[i].GetAsInteger("ZJMLID"));
            }
        }

        private void BuildTree(Braletor.GSP.Core.IGSPView AView)
        {
            using (Braletor.GSP.WinForm.GSPDataSource ds = new Braletor.GSP.WinForm.GSPDataSource())
            {
                // Binds the view to a temporary data source only to get its row nodes. Each
                // record's Tag is set to its row index, and the view is then sorted by Tag, so it
                // keeps that row order after the data source is disposed.
                ds.ViewNodes.Add(AView);
                ds.Bind();
                for (int i = 0; i < ds.RowNodes.Count; i++)
                {
                    ds.RowNodes[i].RecordIntf.Tag = i;
                }
                AView.Sort("@Tag");
            }
        }

        private void FillFieldName(IGSPView AMXView)
        {
            int curFieldNumber = 1;
            for (int i = 0; i < AMXView.RecordCount; i++)
            {
                IGSPRecord record = AMXView.GetRecords(i);
                // Only custom leaf titles are numbered. Built-in rows keep their own BTZDM, and
                // parent titles have no data column.
                if (record.GetIsNull("XTNZMC") && record.IsLeaf(""))
                {
                    // The check runs before numbering, so the 21st custom leaf triggers the error.
                    if (curFieldNumber > MAX_TITLE_NUMBER)
                    {
                        GEPSException.GEPSError(string.Format("目录标题不能超过{0}列！", MAX_TITLE_NUMBER));
                    }
                    // Column names follow the leaf order from BuildTree: the first custom leaf
                    // gets S1, the second S2, and so on.
                    record.SetAsString("BTZDM", ("S" + curFieldNumber.ToString()));
                    curFieldNumber++;
                }
            }
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then hands
            // off to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDBGFML_BDMLYSDetailFrame));
            this.pnlZJML = new System.Windows.Forms.Panel();
            this.ggZJML = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsZJML = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZJML = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwZJML = new Braletor.GSP.WinForm.GSPView();
            this.tblZJML = new Braletor.GSP.WinForm.GSPTable();
            this.tbZJML = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkNew = new C1.Win.C1Command.C1CommandLink();
            this.c1acNew = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkInsert = new C1.Win.C1Command.C1CommandLink();
            this.c1acInsert = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1acDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1acMoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1acMoveDown = new C1.Win.C1Command.C1Command();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.pnlZJMLMX = new DevExpress.XtraEditors.PanelControl();
            this.ggZJMLMX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsZJMLMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZJMLMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwZJMLMX = new Braletor.GSP.WinForm.GSPView();
            this.tblZJMLMX = new Braletor.GSP.WinForm.GSPTable();
            this.tbZJMLMX = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnMXAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXAdd = new C1.Win.C1Command.C1Command();
            this.c1btnMXAddChild = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXAddChild = new C1.Win.C1Command.C1Command();
            this.c1btnMXDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMXMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXMoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMXMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXMoveDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMXLevelUp = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXLevelUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMXLevelDown = new C1.Win.C1Command.C1CommandLink();
            this.c1acMXLevelDown = new C1.Win.C1Command.C1Command();
            this.c1CommandControl1 = new C1.Win.C1Command.C1CommandControl();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.fviBillId = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acInsert = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.fviMXBillID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acDelete = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acMXAdd = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acMXAddChild = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItem2 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acMXDelete = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acMXMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMXMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acMXLevelUp = new Braletor.GSP.WinForm.Actions.GSPLevelUpAction();
            this.acMXLevelDown = new Braletor.GSP.WinForm.Actions.GSPLevelDownAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlZJML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlZJMLMX)).BeginInit();
            this.pnlZJMLMX.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAdd);
            this.alModuleDetail.Actions.Add(this.acInsert);
            this.alModuleDetail.Actions.Add(this.acDelete);
            this.alModuleDetail.Actions.Add(this.acMoveUp);
            this.alModuleDetail.Actions.Add(this.acMoveDown);
            this.alModuleDetail.Actions.Add(this.acMXAdd);
            this.alModuleDetail.Actions.Add(this.acMXAddChild);
            this.alModuleDetail.Actions.Add(this.acMXDelete);
            this.alModuleDetail.Actions.Add(this.acMXMoveUp);
            this.alModuleDetail.Actions.Add(this.acMXMoveDown);
            this.alModuleDetail.Actions.Add(this.acMXLevelUp);
            this.alModuleDetail.Actions.Add(this.acMXLevelDown);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandControl1);
            this.c1chModuleDetail.Commands.Add(this.c1acNew);
            this.c1chModuleDetail.Commands.Add(this.c1acInsert);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1acMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1acMXAdd);
            this.c1chModuleDetail.Commands.Add(this.c1acMXAddChild);
            this.c1chModuleDetail.Commands.Add(this.c1acMXDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acMXMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1acMXMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1acMXLevelUp);
            this.c1chModuleDetail.Commands.Add(this.c1acMXLevelDown);
            // 
            // pnlZJML
            // 
            this.pnlZJML.Controls.Add(this.ggZJML);
            this.pnlZJML.Controls.Add(this.tbZJML);
            this.pnlZJML.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlZJML.Location = new System.Drawing.Point(0, 0);
            this.pnlZJML.Name = "pnlZJML";
            this.pnlZJML.Size = new System.Drawing.Size(329, 450);
            this.pnlZJML.TabIndex = 3;
            // 
            // ggZJML
            // 
            this.ggZJML.ConfigPath = null;
            this.ggZJML.DataSource = this.dsZJML;
            this.ggZJML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZJML.EnableExpr = null;
            this.ggZJML.ExtendObject = null;
            this.ggZJML.GridName = "表单目录样式设定";
            this.ggZJML.imageList = null;
            this.ggZJML.InLoadRowState = false;
            this.ggZJML.Location = new System.Drawing.Point(0, 0);
            this.ggZJML.Name = "ggZJML";
            this.ggZJML.Owner = this;
            this.ggZJML.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggZJML.PersistentValue = "BDMLYS.GSF";
            this.ggZJML.ReadonlyExpr = null;
            this.ggZJML.Size = new System.Drawing.Size(329, 426);
            this.ggZJML.TabIndex = 3;
            this.ggZJML.Text = "ggZJML";
            this.ggZJML.VisibleExpr = null;
            // 
            // dsZJML
            // 
            this.dsZJML.Name = "dsZJML";
            this.dsZJML.Owner = this;
            this.dsZJML.ViewProviders.Insert(0, this.vpiZJML);
            // 
            // vpiZJML
            // 
            this.vpiZJML.Filter = "";
            this.vpiZJML.ForeignKeyFieldName = "";
            this.vpiZJML.MasterPrimaryKeyFieldName = "";
            this.vpiZJML.Name = "vpiZJML";
            this.vpiZJML.Owner = this.dsZJML.ViewProviders;
            this.vpiZJML.ParentKeyFieldName = "";
            this.vpiZJML.PrimaryKeyFieldName = "";
            this.vpiZJML.ViewProvider = this.vwZJML;
            // 
            // vwZJML
            // 
            this.vwZJML.Filter = "BillID=@dsBillList.ID";
            this.vwZJML.Name = "vwZJMLMX";
            this.vwZJML.Owner = this;
            this.vwZJML.Table = this.tblZJML;
            // 
            // tblZJML
            // 
            this.tblZJML.Database = null;
            this.tblZJML.Name = "tblZJML";
            this.tblZJML.Owner = this;
            this.tblZJML.TableName = "JG_DBGF_ZJML";
            // 
            // tbZJML
            // 
            this.tbZJML.AccessibleName = "Tool Bar";
            this.tbZJML.AutoSize = false;
            this.tbZJML.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbZJML.BackgroundImage")));
            this.tbZJML.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbZJML.Border.BottomEdge = false;
            this.tbZJML.Border.LeftEdge = false;
            this.tbZJML.Border.RightEdge = false;
            this.tbZJML.Border.TopEdge = false;
            this.tbZJML.Border.Width = 0;
            this.tbZJML.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbZJML.CommandHolder = this.c1chModuleDetail;
            this.tbZJML.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkNew,
            this.c1CommandLinkInsert,
            this.c1CommandLinkDelete,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown});
            this.tbZJML.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbZJML.Location = new System.Drawing.Point(0, 426);
            this.tbZJML.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbZJML.Movable = false;
            this.tbZJML.Name = "tbZJML";
            this.tbZJML.Size = new System.Drawing.Size(329, 24);
            this.tbZJML.Text = "c1ToolBar1";
            this.tbZJML.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbZJML.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1CommandLinkNew
            // 
            this.c1CommandLinkNew.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkNew.Command = this.c1acNew;
            this.c1CommandLinkNew.OwnerDraw = true;
            // 
            // c1acNew
            // 
            this.alModuleDetail.SetAction(this.c1acNew, this.acAdd);
            this.c1acNew.Image = ((System.Drawing.Image)(resources.GetObject("c1acNew.Image")));
            this.c1acNew.Name = "c1acNew";
            this.c1acNew.Text = "新增样式";
            // 
            // c1CommandLinkInsert
            // 
            this.c1CommandLinkInsert.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkInsert.Command = this.c1acInsert;
            this.c1CommandLinkInsert.OwnerDraw = true;
            this.c1CommandLinkInsert.SortOrder = 1;
            // 
            // c1acInsert
            // 
            this.alModuleDetail.SetAction(this.c1acInsert, this.acInsert);
            this.c1acInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1acInsert.Image")));
            this.c1acInsert.Name = "c1acInsert";
            this.c1acInsert.Text = "插入样式";
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkDelete.Command = this.c1acDelete;
            this.c1CommandLinkDelete.OwnerDraw = true;
            this.c1CommandLinkDelete.SortOrder = 2;
            // 
            // c1acDelete
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            this.c1acDelete.Name = "c1acDelete";
            this.c1acDelete.Text = "删除样式";
            // 
            // c1CommandLinkMoveUp
            // 
            this.c1CommandLinkMoveUp.Command = this.c1acMoveUp;
            this.c1CommandLinkMoveUp.OwnerDraw = true;
            this.c1CommandLinkMoveUp.SortOrder = 3;
            this.c1CommandLinkMoveUp.Text = "New Command";
            // 
            // c1acMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1acMoveUp, this.acMoveUp);
            this.c1acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1acMoveUp.Image")));
            this.c1acMoveUp.Name = "c1acMoveUp";
            // 
            // c1CommandLinkMoveDown
            // 
            this.c1CommandLinkMoveDown.Command = this.c1acMoveDown;
            this.c1CommandLinkMoveDown.OwnerDraw = true;
            this.c1CommandLinkMoveDown.SortOrder = 4;
            // 
            // c1acMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1acMoveDown, this.acMoveDown);
            this.c1acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1acMoveDown.Image")));
            this.c1acMoveDown.Name = "c1acMoveDown";
            this.c1acMoveDown.Text = "gspMoveDownAction1";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(329, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 450);
            this.splitterControl1.TabIndex = 4;
            this.splitterControl1.TabStop = false;
            // 
            // pnlZJMLMX
            // 
            this.pnlZJMLMX.Controls.Add(this.ggZJMLMX);
            this.pnlZJMLMX.Controls.Add(this.tbZJMLMX);
            this.pnlZJMLMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlZJMLMX.Location = new System.Drawing.Point(334, 0);
            this.pnlZJMLMX.Name = "pnlZJMLMX";
            this.pnlZJMLMX.Size = new System.Drawing.Size(332, 450);
            this.pnlZJMLMX.TabIndex = 5;
            // 
            // ggZJMLMX
            // 
            this.ggZJMLMX.ConfigPath = null;
            this.ggZJMLMX.DataSource = this.dsZJMLMX;
            this.ggZJMLMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZJMLMX.EnableExpr = null;
            this.ggZJMLMX.ExtendObject = null;
            this.ggZJMLMX.GridName = "表单目录样式设定标题";
            this.ggZJMLMX.imageList = null;
            this.ggZJMLMX.InLoadRowState = false;
            this.ggZJMLMX.Location = new System.Drawing.Point(2, 2);
            this.ggZJMLMX.Name = "ggZJMLMX";
            this.ggZJMLMX.Owner = this;
            this.ggZJMLMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggZJMLMX.PersistentValue = "BDMLYSMX.GSF";
            this.ggZJMLMX.ReadonlyExpr = null;
            this.ggZJMLMX.Size = new System.Drawing.Size(328, 422);
            this.ggZJMLMX.TabIndex = 1;
            this.ggZJMLMX.Text = "ggZJMLMX";
            this.ggZJMLMX.VisibleExpr = null;
            // 
            // dsZJMLMX
            // 
            this.dsZJMLMX.Name = "dsZJMLMX";
            this.dsZJMLMX.Owner = this;
            this.dsZJMLMX.ViewProviders.Insert(0, this.vpiZJMLMX);
            // 
            // vpiZJMLMX
            // 
            this.vpiZJMLMX.Filter = "";
            this.vpiZJMLMX.ForeignKeyFieldName = "";
            this.vpiZJMLMX.MasterPrimaryKeyFieldName = "";
            this.vpiZJMLMX.Name = "vpiZJMLMX";
            this.vpiZJMLMX.Owner = this.dsZJMLMX.ViewProviders;
            this.vpiZJMLMX.ParentKeyFieldName = "";
            this.vpiZJMLMX.PrimaryKeyFieldName = "";
            this.vpiZJMLMX.ViewProvider = this.vwZJMLMX;
            // 
            // vwZJMLMX
            // 
            this.vwZJMLMX.Filter = "ZJMLID=@dsZJML.ZJMLID";
            this.vwZJMLMX.Name = "vwZJMLMX";
            this.vwZJMLMX.Owner = this;
            this.vwZJMLMX.Table = this.tblZJMLMX;
            // 
            // tblZJMLMX
            // 
            this.tblZJMLMX.Database = null;
            this.tblZJMLMX.Name = "tblZJMLMX";
            this.tblZJMLMX.Owner = this;
            this.tblZJMLMX.TableName = "JG_DBGF_ZJML_MX";
            // 
            // tbZJMLMX
            // 
            this.tbZJMLMX.AccessibleName = "Tool Bar";
            this.tbZJMLMX.AutoSize = false;
            this.tbZJMLMX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbZJMLMX.BackgroundImage")));
            this.tbZJMLMX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbZJMLMX.Border.BottomEdge = false;
            this.tbZJMLMX.Border.LeftEdge = false;
            this.tbZJMLMX.Border.RightEdge = false;
            this.tbZJMLMX.Border.TopEdge = false;
            this.tbZJMLMX.Border.Width = 0;
            this.tbZJMLMX.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbZJMLMX.CommandHolder = this.c1chModuleDetail;
            this.tbZJMLMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnMXAdd,
            this.c1btnMXAddChild,
            this.c1btnMXDelete,
            this.c1CommandLinkMXMoveUp,
            this.c1CommandLinkMXMoveDown,
            this.c1CommandLinkMXLevelUp,
            this.c1CommandLinkMXLevelDown});
            this.tbZJMLMX.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbZJMLMX.Location = new System.Drawing.Point(2, 424);
            this.tbZJMLMX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbZJMLMX.Movable = false;
            this.tbZJMLMX.Name = "tbZJMLMX";
            this.tbZJMLMX.Size = new System.Drawing.Size(328, 24);
            this.tbZJMLMX.Text = "c1ToolBar2";
            this.tbZJMLMX.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbZJMLMX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1btnMXAdd
            // 
            this.c1btnMXAdd.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnMXAdd.Command = this.c1acMXAdd;
            this.c1btnMXAdd.OwnerDraw = true;
            // 
            // c1acMXAdd
            // 
            this.alModuleDetail.SetAction(this.c1acMXAdd, this.acMXAdd);
            this.c1acMXAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXAdd.Image")));
            this.c1acMXAdd.Name = "c1acMXAdd";
            this.c1acMXAdd.Text = "新增标题";
            // 
            // c1btnMXAddChild
            // 
            this.c1btnMXAddChild.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnMXAddChild.Command = this.c1acMXAddChild;
            this.c1btnMXAddChild.OwnerDraw = true;
            this.c1btnMXAddChild.SortOrder = 1;
            // 
            // c1acMXAddChild
            // 
            this.alModuleDetail.SetAction(this.c1acMXAddChild, this.acMXAddChild);
            this.c1acMXAddChild.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXAddChild.Image")));
            this.c1acMXAddChild.Name = "c1acMXAddChild";
            this.c1acMXAddChild.Text = "新增子标题";
            // 
            // c1btnMXDelete
            // 
            this.c1btnMXDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnMXDelete.Command = this.c1acMXDelete;
            this.c1btnMXDelete.OwnerDraw = true;
            this.c1btnMXDelete.SortOrder = 2;
            // 
            // c1acMXDelete
            // 
            this.alModuleDetail.SetAction(this.c1acMXDelete, this.acMXDelete);
            this.c1acMXDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXDelete.Image")));
            this.c1acMXDelete.Name = "c1acMXDelete";
            this.c1acMXDelete.Text = "删除";
            // 
            // c1CommandLinkMXMoveUp
            // 
            this.c1CommandLinkMXMoveUp.Command = this.c1acMXMoveUp;
            this.c1CommandLinkMXMoveUp.OwnerDraw = true;
            this.c1CommandLinkMXMoveUp.SortOrder = 3;
            // 
            // c1acMXMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1acMXMoveUp, this.acMXMoveUp);
            this.c1acMXMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXMoveUp.Image")));
            this.c1acMXMoveUp.Name = "c1acMXMoveUp";
            this.c1acMXMoveUp.Text = "gspMoveUpAction1";
            // 
            // c1CommandLinkMXMoveDown
            // 
            this.c1CommandLinkMXMoveDown.Command = this.c1acMXMoveDown;
            this.c1CommandLinkMXMoveDown.OwnerDraw = true;
            this.c1CommandLinkMXMoveDown.SortOrder = 4;
            // 
            // c1acMXMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1acMXMoveDown, this.acMXMoveDown);
            this.c1acMXMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXMoveDown.Image")));
            this.c1acMXMoveDown.Name = "c1acMXMoveDown";
            this.c1acMXMoveDown.Text = "acMXMoveDown";
            // 
            // c1CommandLinkMXLevelUp
            // 
            this.c1CommandLinkMXLevelUp.Command = this.c1acMXLevelUp;
            this.c1CommandLinkMXLevelUp.OwnerDraw = true;
            this.c1CommandLinkMXLevelUp.SortOrder = 5;
            // 
            // c1acMXLevelUp
            // 
            this.alModuleDetail.SetAction(this.c1acMXLevelUp, this.acMXLevelUp);
            this.c1acMXLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXLevelUp.Image")));
            this.c1acMXLevelUp.Name = "c1acMXLevelUp";
            this.c1acMXLevelUp.Text = "gspLevelUpAction1";
            // 
            // c1CommandLinkMXLevelDown
            // 
            this.c1CommandLinkMXLevelDown.Command = this.c1acMXLevelDown;
            this.c1CommandLinkMXLevelDown.OwnerDraw = true;
            this.c1CommandLinkMXLevelDown.SortOrder = 6;
            // 
            // c1acMXLevelDown
            // 
            this.alModuleDetail.SetAction(this.c1acMXLevelDown, this.acMXLevelDown);
            this.c1acMXLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("c1acMXLevelDown.Image")));
            this.c1acMXLevelDown.Name = "c1acMXLevelDown";
            this.c1acMXLevelDown.Text = "acMXLevelDown";
            // 
            // c1CommandControl1
            // 
            this.c1CommandControl1.Name = "c1CommandControl1";
            // 
            // acAdd
            // 
            this.acAdd.DataSource = this.dsZJML;
            this.acAdd.EnableExpr = "(@dsModule.CanAdd)";
            this.acAdd.FieldValues.Add(this.fviBillId);
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Append;
            this.acAdd.Name = "gspInsertAction1";
            this.acAdd.OrderFieldName = "_SeqNo";
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增样式";
            this.acAdd.ViewProvider = this.vwZJML;
            this.acAdd.VisibleExpr = null;
            // 
            // fviBillId
            // 
            this.fviBillId.FieldName = "BillID";
            this.fviBillId.FieldVal = "@dsBillList.ID";
            // 
            // acInsert
            // 
            this.acInsert.DataSource = this.dsZJML;
            this.acInsert.EnableExpr = "(@dsModule.CanAdd)";
            this.acInsert.FieldValues.Add(this.fviMXBillID);
            this.acInsert.Image = ((System.Drawing.Image)(resources.GetObject("acInsert.Image")));
            this.acInsert.ImageIndex = 57;
            this.acInsert.Name = "acInsert";
            this.acInsert.OrderFieldName = "_SeqNo";
            this.acInsert.Owner = this;
            this.acInsert.Text = "插入样式";
            this.acInsert.ViewProvider = this.vwZJML;
            this.acInsert.VisibleExpr = null;
            // 
            // fviMXBillID
            // 
            this.fviMXBillID.FieldName = "BillID";
            this.fviMXBillID.FieldVal = "@dsBillList.ID";
            // 
            // acDelete
            // 
            this.acDelete.CheckExpr = "";
            this.acDelete.ConfirmMsg = "确实要删除选中的记录吗?";
            this.acDelete.ConfirmNoneMsg = null;
            this.acDelete.ConfirmPartMsg = null;
            this.acDelete.EnableExpr = "(@dsModule.canDelete) and (not SFNZ) and (not BeRefed)";
            this.acDelete.Grid = this.ggZJML;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除样式";
            this.acDelete.VisibleExpr = null;
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsZJML;
            this.acMoveUp.EnableExpr = "@dsModule.CanModify";
            this.acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = "_SeqNo";
            this.acMoveUp.Owner = this;
            this.acMoveUp.VisibleExpr = null;
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsZJML;
            this.acMoveDown.EnableExpr = "@dsModule.CanModify";
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = "_SeqNo";
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "gspMoveDownAction1";
            this.acMoveDown.VisibleExpr = null;
            // 
            // acMXAdd
            // 
            this.acMXAdd.DataSource = this.dsZJMLMX;
            this.acMXAdd.EnableExpr = "(not IsNull(@dsZJML)) and (@dsModule.CanModify) and (not @dsZJML._BeRefed)";
            this.acMXAdd.FieldValues.Add(this.gspFieldValueItem1);
            this.acMXAdd.Image = ((System.Drawing.Image)(resources.GetObject("acMXAdd.Image")));
            this.acMXAdd.ImageIndex = 6;
            this.acMXAdd.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.AppendSibling;
            this.acMXAdd.Name = "acMXAdd";
            this.acMXAdd.OrderFieldName = "_SeqNo";
            this.acMXAdd.Owner = this;
            this.acMXAdd.Text = "新增标题";
            this.acMXAdd.ViewProvider = this.vwZJMLMX;
            this.acMXAdd.VisibleExpr = null;
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "ZJMLID";
            this.gspFieldValueItem1.FieldVal = "@dsZJML.ID";
            // 
            // acMXAddChild
            // 
            this.acMXAddChild.DataSource = this.dsZJMLMX;
            this.acMXAddChild.EnableExpr = "(not IsNull(@dsZJML)) and (not IsNull(@dsZJMLMX)) and (@dsModule.CanModify) and (not @dsZJML._BeRefed) and IsNull(XTNZMC)";
            this.acMXAddChild.FieldValues.Add(this.gspFieldValueItem2);
            this.acMXAddChild.Image = ((System.Drawing.Image)(resources.GetObject("acMXAddChild.Image")));
            this.acMXAddChild.ImageIndex = 49;
            this.acMXAddChild.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.AppendChild;
            this.acMXAddChild.Name = "acMXAddChild";
            this.acMXAddChild.OrderFieldName = "_SeqNo";
            this.acMXAddChild.Owner = this;
            this.acMXAddChild.Text = "新增子标题";
            this.acMXAddChild.ViewProvider = this.vwZJMLMX;
            this.acMXAddChild.VisibleExpr = null;
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "ZJMLID";
            this.gspFieldValueItem2.FieldVal = "@dsZJML.ID";
            // 
            // acMXDelete
            // 
            this.acMXDelete.CheckExpr = null;
            this.acMXDelete.ConfirmMsg = "确实要删除选中的记录吗?";
            this.acMXDelete.ConfirmNoneMsg = null;
            this.acMXDelete.ConfirmPartMsg = null;
            this.acMXDelete.EnableExpr = "@dsModule.CanModify and (not @dsZJML._BeRefed) and IsNull(XTNZMC)";
            this.acMXDelete.Grid = this.ggZJMLMX;
            this.acMXDelete.Image = ((System.Drawing.Image)(resources.GetObject("acMXDelete.Image")));
            this.acMXDelete.ImageIndex = 7;
            this.acMXDelete.Name = "acMXDelete";
            this.acMXDelete.Owner = this;
            this.acMXDelete.Text = "删除";
            this.acMXDelete.VisibleExpr = null;
            // 
            // acMXMoveUp
            // 
            this.acMXMoveUp.DataSource = this.dsZJMLMX;
            this.acMXMoveUp.EnableExpr = "(@dsModule.CanModify) and (not @dsZJML._BeRefed)";
            this.acMXMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMXMoveUp.Image")));
            this.acMXMoveUp.ImageIndex = 50;
            this.acMXMoveUp.Name = "acMXMoveUp";
            this.acMXMoveUp.OrderFieldName = "_SeqNo";
            this.acMXMoveUp.Owner = this;
            this.acMXMoveUp.Text = "gspMoveUpAction1";
            this.acMXMoveUp.VisibleExpr = null;
            // 
            // acMXMoveDown
            // 
            this.acMXMoveDown.DataSource = this.dsZJMLMX;
            this.acMXMoveDown.EnableExpr = "(@dsModule.CanModify) and (not @dsZJML._BeRefed)";
            this.acMXMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMXMoveDown.Image")));
            this.acMXMoveDown.ImageIndex = 51;
            this.acMXMoveDown.Name = "acMXMoveDown";
            this.acMXMoveDown.OrderFieldName = "_SeqNo";
            this.acMXMoveDown.Owner = this;
            this.acMXMoveDown.Text = "acMXMoveDown";
            this.acMXMoveDown.VisibleExpr = null;
            // 
            // acMXLevelUp
            // 
            this.acMXLevelUp.DataSource = this.dsZJMLMX;
            this.acMXLevelUp.EnableExpr = "(@dsModule.CanModify) and (not @dsZJML._BeRefed) and IsNull(XTNZMC)";
            this.acMXLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("acMXLevelUp.Image")));
            this.acMXLevelUp.ImageIndex = 52;
            this.acMXLevelUp.Name = "acMXLevelUp";
            this.acMXLevelUp.OrderFieldName = "_SeqNo";
            this.acMXLevelUp.Owner = this;
            this.acMXLevelUp.Text = "gspLevelUpAction1";
            this.acMXLevelUp.VisibleExpr = null;
            // 
            // acMXLevelDown
            // 
            this.acMXLevelDown.DataSource = this.dsZJMLMX;
            this.acMXLevelDown.EnableExpr = "(@dsModule.CanModify) and (not @dsZJML._BeRefed) and IsNull(XTNZMC)";
            this.acMXLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("acMXLevelDown.Image")));
            this.acMXLevelDown.ImageIndex = 53;
            this.acMXLevelDown.Name = "acMXLevelDown";
            this.acMXLevelDown.OrderFieldName = "_SeqNo";
            this.acMXLevelDown.Owner = this;
            this.acMXLevelDown.Text = "acMXLevelDown";
            this.acMXLevelDown.VisibleExpr = null;
            // 
            // GEPSDBGFML_BDMLYSDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlZJMLMX);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.pnlZJML);
            this.Name = "GEPSDBGFML_BDMLYSDetailFrame";
            this.Size = new System.Drawing.Size(666, 450);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlZJML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlZJMLMX)).EndInit();
            this.pnlZJMLMX.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #region 组件设计器生成的控件

        /// <summary>
        /// components
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// pnlZJML
        /// </summary>
        protected internal System.Windows.Forms.Panel pnlZJML;
        /// <summary>
        /// splitterControl1
        /// </summary>
        protected internal DevExpress.XtraEditors.SplitterControl splitterControl1;
        /// <summary>
        /// c1CommandControl1
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandControl c1CommandControl1;
        /// <summary>
        /// tbZJMLMX
        /// </summary>
        protected internal GEPSToolBar tbZJMLMX;
      
        /// <summary>
        /// c1btnMXAdd
        /// </summary>
        protected internal C1CommandLink c1btnMXAdd;
        /// <summary>
        /// ggZJMLMX
        /// </summary>
        protected internal GEPSGrid ggZJMLMX;

        
        /// <summary>
        /// tblZJML
        /// </summary>
        protected internal Braletor.GSP.WinForm.GSPTable tblZJML;
        /// <summary>
        /// dsZJML
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSDataSource dsZJML;
        /// <summary>
        /// vpiZJML
        /// </summary>
        protected internal GSPViewProviderItem vpiZJML;
        /// <summary>
        /// tblZJMLMX
        /// </summary>
        protected internal GSPTable tblZJMLMX;
        /// <summary>
        /// dsZJMLMX
        /// </summary>
        protected internal GEPSDataSource dsZJMLMX;
        /// <summary>
        /// vwZJMLMX
        /// </summary>
        protected internal GSPView vwZJMLMX;
        /// <summary>
        /// vpiZJMLMX
        /// </summary>
        protected internal GSPViewProviderItem vpiZJMLMX;
        /// <summary>
        /// acAdd
        /// </summary>
        protected internal GSPInsertAction acAdd;
        /// <summary>
        /// acInsert
        /// </summary>
        protected internal GSPInsertAction acInsert;
        /// <summary>
        /// acDelete
        /// </summary>
        protected internal GEPSGridDeleteAction acDelete;
        /// <summary>
        /// acMoveUp
        /// </summary>
        protected internal GSPMoveUpAction acMoveUp;
        /// <summary>
        /// acMoveDown
        /// </summary>
        protected internal GSPMoveDownAction acMoveDown;
        /// <summary>
        /// acMXAdd
        /// </summary>
        protected internal GSPInsertAction acMXAdd;
        /// <summary>
        /// gspFieldValueItem1
        /// </summary>
        protected internal GSPFieldValueItem gspFieldValueItem1;
        /// <summary>
        /// acMXAddChild
        /// </summary>
        protected internal GSPInsertAction acMXAddChild;
        /// <summary>
        /// gspFieldValueItem2
        /// </summary>
        protected internal GSPFieldValueItem gspFieldValueItem2;
        /// <summary>
        /// acMXDelete
        /// </summary>
        protected internal GEPSGridDeleteAction acMXDelete;
        /// <summary>
        /// acMXMoveUp
        /// </summary>
        protected internal GSPMoveUpAction acMXMoveUp;
        /// <summary>
        /// acMXMoveDown
        /// </summary>
        protected internal GSPMoveDownAction acMXMoveDown;
        /// <summary>
        /// acMXLevelUp
        /// </summary>
        protected internal GSPLevelUpAction acMXLevelUp;
        /// <summary>
        /// acMXLevelDown
        /// </summary>
        protected internal GSPLevelDownAction acMXLevelDown;
        /// <summary>
        /// c1acNew
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acNew;
        /// <summary>
        /// c1acInsert
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acInsert;
        /// <summary>
        /// c1acDelete
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acDelete;
        /// <summary>
        /// c1acMoveUp
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMoveUp;
        /// <summary>
        /// c1acMoveDown
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMoveDown;
        /// <summary>
        /// ggZJML
        /// </summary>
        protected internal Braletor.GEPS.Controls.GEPSGrid ggZJML;
        /// <summary>
        /// tbZJML
        /// </summary>
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbZJML;
        /// <summary>
        /// c1CommandLinkNew
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkNew;
        /// <summary>
        /// c1CommandLinkInsert
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkInsert;
        /// <summary>
        /// c1CommandLinkDelete
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        /// <summary>
        /// c1CommandLinkMoveUp
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMoveUp;
        /// <summary>
        /// c1CommandLinkMoveDown
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMoveDown;
        /// <summary>
        /// c1acMXAdd
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXAdd;
        /// <summary>
        /// c1acMXAddChild
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXAddChild;
        /// <summary>
        /// c1acMXDelete
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXDelete;
        /// <summary>
        /// c1acMXMoveUp
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXMoveUp;
        /// <summary>
        /// c1acMXMoveDown
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXMoveDown;
        /// <summary>
        /// c1acMXLevelUp
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXLevelUp;
        /// <summary>
        /// c1acMXLevelDown
        /// </summary>
        protected internal C1.Win.C1Command.C1Command c1acMXLevelDown;
        /// <summary>
        /// c1btnMXAddChild
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1btnMXAddChild;
        /// <summary>
        /// c1btnMXDelete
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1btnMXDelete;
        /// <summary>
        /// c1CommandLinkMXMoveUp
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMXMoveUp;
        /// <summary>
        /// c1CommandLinkMXMoveDown
        /// </summary>
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMXMoveDown;
        /// <summary>
        /// c1CommandLinkMXLevelUp
        /// </summary>
        protected internal C1CommandLink c1CommandLinkMXLevelUp;
        /// <summary>
        /// c1CommandLinkMXLevelDown
        /// </summary>
        protected internal C1CommandLink c1CommandLinkMXLevelDown;
        /// <summary>
        /// pnlZJMLMX
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlZJMLMX;
        private GSPFieldValueItem fviMXBillID;
        private GSPFieldValueItem fviBillId;
        /// <summary>
        /// vwZJML
        /// </summary>
        protected internal GSPView vwZJML;
        #endregion

    }
}
