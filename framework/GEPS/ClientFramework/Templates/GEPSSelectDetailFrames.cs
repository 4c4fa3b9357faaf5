/*
 * Lists the records a select popup offers and says which of them are picked, with the popup frame
 * (Owner) as the source of its settings. The single-select frame binds a table, a view of that
 * table, a data source and a grid, so the grid shows only the view's records. Its picked record is
 * the current row, if CanSelectExpr allows it. Active runs OnInit and OnLoadConfig once, then runs
 * OnLoadData on every call. The multi-select subclass adds a result table with the data table's
 * fields, and records are copied into it or removed from it by buttons, commands and
 * double-clicks. Its picked records are the contents of that result table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>
    /// The part of a select popup that lists the records to pick from: tblData (table of the popup's model, BizModel)
    /// shown through vwData (filtered by the popup: kind, query) in ggData. Settings come from the popup's editor.
    /// </summary>
    public class GEPSSelectDetailFrame : GSPUserControl
    {
        protected IContainer components;
        public GSPDatabase dbData;
        public GSPTable tblData;
        public GSPView vwData;
        public GSPViewProviderItem vpiData;
        public GEPSDataSource dsData;
        public GEPSGrid ggData;
        public Panel pnlData;
        private bool FInitialized;

        public GEPSSelectDetailFrame()
        {
            // The database, table, view and data sources are created in this container, and
            // Dispose releases them through it.
            components = new Container();
            dbData = new GSPDatabase(components) { Name = "dbData", Owner = this };
            tblData = new GSPTable(components) { Name = "tblData", Owner = this, Database = dbData };
            vwData = new GSPView(components) { Name = "vwData", Owner = this, Table = tblData, Database = dbData };
            // The data source is fed by the view and not by the table, so the grid shows only the
            // records that pass the view's filter.
            vpiData = new GSPViewProviderItem { ViewProvider = vwData, Filter = "" };
            dsData = new GEPSDataSource(components) { Name = "dsData", Owner = this };
            dsData.ViewProviders.Add(vpiData);
            SuspendLayout();
            // The grid sits inside pnlData, so a subclass can move the whole panel; the
            // multi-select frame moves it into its splitter.
            ggData = new GEPSGrid { Name = "ggData", Owner = this, DataSource = dsData, Dock = DockStyle.Fill };
            pnlData = new Panel { Name = "pnlData", Dock = DockStyle.Fill };
            pnlData.Controls.Add(ggData);
            Controls.Add(pnlData);
            Size = new System.Drawing.Size(560, 400);
            ResumeLayout(false);
        }

        /// <summary>The popup frame that shows this frame.</summary>
        public Control Owner { get; set; }
        /// <summary>The popup frame (same as Owner).</summary>
        public Control SelectPopupFrame
        {
            get { return Owner; }
            set { Owner = value; }
        }
        /// <summary>The model the records come from (the popup's smModule).</summary>
        public GSPModelProvider BizModel
        {
            get { return dbData.Model; }
            set { dbData.Model = value; }
        }
        /// <summary>Expression a record must pass to be picked (empty: all).</summary>
        public string CanSelectExpr { get; set; }
        public bool Actived { get; private set; }
        public GSPTable DataTable
        {
            get { return tblData; }
        }
        public GSPView DataView
        {
            get { return vwData; }
        }
        public GEPSDataSource DataDatasource
        {
            get { return dsData; }
        }

        public void SetTableName(string ATableName)
        {
            tblData.TableName = ATableName;
        }

        /// <summary>Set-up once (OnInit, OnLoadConfig), then shows the data (OnLoadData).</summary>
        public void Active()
        {
            // FInitialized is set before OnInit and OnLoadConfig are called, so a call to Active
            // from inside them does not run the setup a second time.
            if (!FInitialized)
            {
                FInitialized = true;
                OnInit();
                OnLoadConfig();
            }
            OnLoadData();
            Actived = true;
        }

        public void Deactive()
        {
            // Only the grid is switched off. The data source and the view stay as they are until
            // the next Active call reloads them.
            Actived = false;
            ggData.Active = false;
        }

        protected virtual void OnInit()
        {
        }

        /// <summary>Reads CanSelectExpr (and TableName and Filter of the offered records when the frame has none), and
        /// DataGridSetting (the form of a .GSF file): the columns of the offered records.</summary>
        protected virtual void OnLoadConfig()
        {
            // The current value is kept when the setting is missing. A setting that is present but
            // empty clears the expression, and then every non-null record may be picked.
            CanSelectExpr = GetConfigStrVal("CanSelectExpr", CanSelectExpr);
            // Values set in code win. The table name and the filter are read from the settings
            // only when they are still empty.
            if (string.IsNullOrEmpty(tblData.TableName))
                tblData.TableName = GetConfigStrVal("TableName", "");
            if (string.IsNullOrEmpty(vwData.Filter))
                vwData.Filter = GetConfigStrVal("Filter", "");
            GEPSClientUtils.LoadGridSettingFromConfig(GetConfigNode("DataGridSetting"), ggData);
        }

        /// <summary>Shows the records (of the model's first table when no table is named).</summary>
        protected virtual void OnLoadData()
        {
            // The first-table fallback works only for a GSPMemModel. With any other model, or with
            // no BizModel, an empty table name stays empty.
            GSPMemModel LModel = BizModel == null ? null : BizModel.ModelIntf as GSPMemModel;
            // For example, if the model's first database has the tables Orders and Lines, an
            // unnamed frame shows Orders.
            if (string.IsNullOrEmpty(tblData.TableName) && LModel != null && LModel.Databases.Count > 0 && ((GSPMemDatabase)LModel.Databases[0]).Tables.Count > 0)
                tblData.TableName = ((GSPMemDatabase)LModel.Databases[0]).Tables[0].Name;
            // On every Active call the view is rebuilt before the data source is activated and the
            // grid is rebound, in that order.
            vwData.Rebuild();
            dsData.Active();
            ggData.Active = true;
            ggData.ReBind(true, true);
        }

        public bool CanSelectRecord(IGSPRecord ARecord)
        {
            // A null record is never pickable. With an empty expression every record is pickable;
            // otherwise the expression is evaluated against the record and its boolean result
            // decides.
            return ARecord != null && (string.IsNullOrEmpty(CanSelectExpr) || ARecord.EvalExpr(CanSelectExpr).AsBoolean);
        }

        /// <summary>The records shown.</summary>
        public virtual IGSPRecordList GetSourceRecords()
        {
            // A new list is built on each call, holding the view's records in view order. It is
            // empty when the view has no interface yet.
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            IGSPView LView = vwData.ViewIntf;
            if (LView != null)
                for (int i = 0; i < LView.RecordCount; i++)
                    LList.Add(LView[i]);
            return LList;
        }

        /// <summary>The picked records (default: the current row when it may be picked).</summary>
        public virtual IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            // The default single pick is the current row, and only if CanSelectRecord accepts it.
            // A rejected row gives an empty list.
            if (CanSelectRecord(dsData.CurrentRecord))
                LList.Add(dsData.CurrentRecord);
            return LList;
        }

        public virtual bool HasSelectedRecords()
        {
            // The whole selection list is built just to count it, so subclasses only need to
            // override GetSelectedRecords.
            return GetSelectedRecords().Count > 0;
        }

        /// <summary>Picks without showing the popup when exactly one record is offered (it becomes current); true when it did.</summary>
        public virtual bool AutoMoveIn()
        {
            IGSPRecordList LSource = GetSourceRecords();
            // For example, zero or two offered records give false, and so does one record that
            // fails CanSelectExpr.
            if (LSource.Count != 1 || !CanSelectRecord(LSource[0]))
                return false;
            // The record is made current because the base GetSelectedRecords reads the current
            // row.
            dsData.CurrentRecord = LSource[0];
            return true;
        }

        #region Config (the popup's: its editor's, else its own)

        private GEPSEditor Editor
        {
            // This is null when Owner is not a GEPSPopupFrame, and then every bool setting falls
            // back to its default.
            get { return Owner is GEPSPopupFrame ? ((GEPSPopupFrame)Owner).Editor : null; }
        }

        public IXMLNode GetConfigNode(string AName, bool ARequired = false)
        {
            // String settings come from the popup frame's GetConfigNode, while bool settings come
            // from its Editor. With any other owner no node is found, and a required setting then
            // throws GEPSModuleConfigException.
            IXMLNode LNode = Owner is GEPSPopupFrame ? ((GEPSPopupFrame)Owner).GetConfigNode(AName) : null;
            if (LNode == null && ARequired)
                throw new GEPSModuleConfigException("Missing editor setting " + AName);
            return LNode;
        }

        public string GetConfigStrVal(string AName, string ADefault = "")
        {
            IXMLNode LNode = GetConfigNode(AName);
            return LNode == null ? ADefault : LNode.AsString;
        }

        public bool GetConfigBoolVal(string AName, bool ADefault = false)
        {
            return Editor == null ? ADefault : Editor.GetConfigBoolVal(AName, ADefault);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container owns the data objects and the multi-select actions, so they
            // are released with the frame.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Select frame for several records: the records offered (ggData) above, the picked ones (ggResultData, a result
    /// table of the same fields and columns, tblResultData) below, and buttons (and context menus) to move records in and out.
    /// </summary>
    public class GEPSMultiSelectDetailFrame : GEPSSelectDetailFrame
    {
        public GSPTable tblResultData;
        public GEPSDataSource dsResultData;
        public GEPSGrid ggResultData;
        public SplitContainerControl sccData;
        public Panel pnlSelection, pnlButtons;
        public Button btnMoveIn, btnMoveInAll, btnMoveOut, btnMoveOutAll;
        public ActionList alSelectDetail;
        public GSPAction acMoveIn, acMoveInAll, acMoveOut, acMoveOutAll;
        public C1CommandHolder c1CHSelect;
        public C1Command c1CommandMoveIn, c1CommandMoveInAll, c1CommandMoveOut, c1CommandMoveOutAll;
        public C1CommandLink c1tbiMoveIn, c1tbiMoveInAll, c1tbiMoveOut, c1tbiMoveOutAll;
        public C1ContextMenuPlus pmSelect, pmRemove;
        private bool FSplitSet;

        public GEPSMultiSelectDetailFrame()
        {
            // The result table shares dbData with the data table, but it has no table name until
            // OnLoadData creates the result table.
            tblResultData = new GSPTable(components) { Name = "tblResultData", Owner = this, Database = dbData };
            dsResultData = new GEPSDataSource(components) { Name = "dsResultData", Owner = this };
            dsResultData.ViewProviders.Add(new GSPViewProviderItem { ViewProvider = tblResultData, Filter = "" });
            alSelectDetail = new ActionList(components) { Name = "alSelectDetail", Owner = this, ContainerControl = this };
            // Move-in goes through the virtual OnMoveIn. Move-in-all and the two move-out actions
            // call private methods.
            acMoveIn = NewAction("acMoveIn", ">", (s, e) => OnMoveIn());
            acMoveInAll = NewAction("acMoveInAll", ">>", (s, e) => MoveInAll());
            acMoveOut = NewAction("acMoveOut", "<", (s, e) => MoveOut(false));
            acMoveOutAll = NewAction("acMoveOutAll", "<<", (s, e) => MoveOut(true));
            c1CHSelect = new C1CommandHolder { Owner = this };
            c1CommandMoveIn = NewCommand("c1CommandMoveIn", "选入", acMoveIn, out c1tbiMoveIn);
            c1CommandMoveInAll = NewCommand("c1CommandMoveInAll", "全部选入", acMoveInAll, out c1tbiMoveInAll);
            c1CommandMoveOut = NewCommand("c1CommandMoveOut", "移出", acMoveOut, out c1tbiMoveOut);
            c1CommandMoveOutAll = NewCommand("c1CommandMoveOutAll", "全部移出", acMoveOutAll, out c1tbiMoveOutAll);
            pmSelect = new C1ContextMenuPlus { Name = "pmSelect" };
            pmRemove = new C1ContextMenuPlus { Name = "pmRemove" };

            SuspendLayout();
            // pnlData is taken off the form here and put into the top panel of the splitter.
            Controls.Remove(pnlData);
            ggResultData = new GEPSGrid { Name = "ggResultData", Owner = this, DataSource = dsResultData, Dock = DockStyle.Fill };
            pnlSelection = new Panel { Name = "pnlSelection", Dock = DockStyle.Fill };
            pnlSelection.Controls.Add(ggResultData);
            // The buttons are 50 pixels wide and 8 pixels apart: 8 + 50 + 8 = 66, then 124 and
            // 182.
            btnMoveIn = NewButton("btnMoveIn", acMoveIn, 8);
            btnMoveInAll = NewButton("btnMoveInAll", acMoveInAll, 66);
            btnMoveOut = NewButton("btnMoveOut", acMoveOut, 124);
            btnMoveOutAll = NewButton("btnMoveOutAll", acMoveOutAll, 182);
            pnlButtons = new Panel { Name = "pnlButtons", Dock = DockStyle.Top, Height = 34 };
            pnlButtons.Controls.AddRange(new Control[] { btnMoveIn, btnMoveInAll, btnMoveOut, btnMoveOutAll });
            // With Horizontal set to false the two panels are stacked: the offered records above,
            // the picked ones below.
            sccData = new SplitContainerControl { Name = "sccData", Dock = DockStyle.Fill, Horizontal = false };
            sccData.Panel1.Controls.Add(pnlData);
            sccData.Panel2.Controls.Add(pnlSelection);
            // pnlButtons is added after the Fill panel, so the Top-docked button strip takes its
            // place first and the result grid fills the rest.
            sccData.Panel2.Controls.Add(pnlButtons);
            Controls.Add(sccData);
            ggData.DoubleClick += (s, e) => OnMoveIn();
            // The splitter is set only once, the first time the control is taller than 200 pixels.
            // A height of 480 puts it at 240, and later resizes leave it where it is.
            sccData.SizeChanged += (s, e) =>
            {
                if (!FSplitSet && sccData.Height > 200)
                {
                    FSplitSet = true;
                    sccData.SplitterPosition = sccData.Height / 2;
                }
            };
            // Double-clicking the result grid removes its current record, just as double-clicking
            // the offered grid moves the current one in.
            ggResultData.DoubleClick += (s, e) => MoveOut(false);
            ResumeLayout(false);
        }

        private GSPAction NewAction(string AName, string AText, EventHandler AExecuting)
        {
            // The actions are created in components and listed in alSelectDetail, which enables
            // them and runs them.
            GSPAction LAction = new GSPAction(components) { Name = AName, Owner = this, Text = AText };
            LAction.Executing += AExecuting;
            alSelectDetail.Actions.Add(LAction);
            return LAction;
        }

        private C1Command NewCommand(string AName, string AText, GSPAction AAction, out C1CommandLink ALink)
        {
            C1Command LCommand = new C1Command { Name = AName, Text = AText };
            c1CHSelect.Commands.Add(LCommand);
            // The action list links each command to its action, so the command runs the action's
            // Executing handler.
            alSelectDetail.SetAction(LCommand, AAction);
            ALink = new C1CommandLink(LCommand);
            return LCommand;
        }

        private Button NewButton(string AName, GSPAction AAction, int ALeft)
        {
            // The button text is taken from the action (">", ">>" and so on), not from the command
            // text.
            Button LButton = new Button { Name = AName, Text = AAction.Text, Width = 50, Location = new System.Drawing.Point(ALeft, 5) };
            alSelectDetail.SetAction(LButton, AAction);
            return LButton;
        }

        /// <summary>A picked record may be picked again.</summary>
        public bool AllowDuplicate { get; set; }
        /// <summary>Only the picked records are shown (the list of offered records is hidden).</summary>
        public bool QueryResultOnly { get; set; }
        /// <summary>Mapping of moved-in records ("!F" items: key fields that find a record already picked, instead of the ID).</summary>
        public string MoveInMappingFields { get; set; }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // This is read through the popup's Editor. With no editor, the value already set is
            // kept.
            AllowDuplicate = GetConfigBoolVal("AllowDuplicate", AllowDuplicate);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The result table is created only once, and only after the data table has resolved.
            // It gets the same DataGridSetting as ggData, so both grids show the same columns.
            if (tblResultData.TableIntf == null && tblData.TableIntf != null)
            {
                tblResultData.TableName = GetSelectResultTable().Name;
                GEPSClientUtils.LoadGridSettingFromConfig(GetConfigNode("DataGridSetting"), ggResultData);
            }
            dsResultData.Active();
            ggResultData.Active = true;
            ggResultData.ReBind(true, true);
            // QueryResultOnly hides only the top panel. The result grid and its buttons stay
            // visible.
            sccData.PanelVisibility = QueryResultOnly ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Both;
            // The action list is activated after both grids are bound.
            alSelectDetail.Active();
        }

        /// <summary>A new result table (kind dtkResult; named by the setting ResultTableName, default the data table's
        /// name with "_Result") with the fields (and references) of the data table, in BizModel's model.</summary>
        protected virtual IGSPTable GetSelectResultTable()
        {
            // Each field is copied by name and type, foreign key fields keep their master table
            // name, and the primary key is copied too.
            IGSPTableSchema LSource = tblData.TableIntf.TableSchema;
            // For example, a data table named Goods gets a result table named Goods_Result unless
            // ResultTableName is set.
            GSPTableSchema LSchema = new GSPTableSchema(GetConfigStrVal("ResultTableName", LSource.Name + "_Result")) { PrimaryKey = LSource.PrimaryKey };
            foreach (IGSPFieldSchema LField in LSource.FieldSchemas)
                LSchema.AddField(LField.FieldName, LField.DataType, LField is IGSPForeignKeyFieldSchema ? ((IGSPForeignKeyFieldSchema)LField).MasterTableName : null);
            // The temporary table is created in BizModel's model, so BizModel must be set when
            // this runs.
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable(LSchema.Name, BizModel.ModelIntf, LSchema);
            LTable.TableKind = TGSPTableKind.dtkResult;
            return LTable;
        }

        /// <summary>Copies ARecord into the result table (same ID); false when it may not be picked or is there already.</summary>
        public bool MoveInRecord(IGSPRecord ARecord, ref IGSPRecord ANewRecord)
        {
            ANewRecord = null;
            IGSPTable LResult = tblResultData.TableIntf;
            // A record is refused when the result table does not exist yet, when CanSelectRecord
            // rejects it, or, unless duplicates are allowed, when FindPicked already finds it
            // among the picked records.
            if (LResult == null || !CanSelectRecord(ARecord) || (!AllowDuplicate && FindPicked(LResult, ARecord) != null))
                return false;
            ANewRecord = LResult.NewRecord();
            // Only fields whose names also exist in the result schema are copied, and values are
            // matched by field name, not by position.
            for (int i = 0; i < ARecord.FieldCount; i++)
            {
                IGSPField LField = ARecord.GetFields(i);
                if (LResult.TableSchema.FindFieldSchema(LField.FieldName) != null)
                    ANewRecord.FindField(LField.FieldName).Value = LField.Value;
            }
            // The source ID is kept, so the ID lookup in FindPicked finds this copy again.
            ANewRecord.ID = ARecord.ID;
            LResult.Append(ANewRecord);
            return true;
        }

        /// <summary>The picked record for ARecord: same key fields (MoveInMappingFields), else same ID.</summary>
        private IGSPRecord FindPicked(IGSPTable AResult, IGSPRecord ARecord)
        {
            List<string> LKeys = new List<string>();
            // For example, "!Code=ItemCode;Name=Title; !Org" gives the keys Code and Org. Items
            // without "!" are ignored, and only the name left of "=" is used, looked up in both
            // records.
            foreach (string LItem in (MoveInMappingFields ?? "").Split(';'))
                if (LItem.Trim().StartsWith("!"))
                    LKeys.Add(LItem.Trim().Substring(1).Split('=')[0].Trim());
            // With no "!" keys, a record counts as already picked when the result table holds its
            // ID.
            if (LKeys.Count == 0)
                return AResult.FindByID(ARecord.ID);
            for (int i = 0; i < AResult.RecordCount; i++)
                if (LKeys.TrueForAll(k => Equals(AResult[i].GetValue(k), ARecord.GetValue(k))))
                    return AResult[i];
            return null;
        }

        /// <summary>Moves the current offered record in.</summary>
        protected virtual void OnMoveIn()
        {
            IGSPRecord LNew = null;
            // Listeners are notified only when a record was actually added.
            if (MoveInRecord(dsData.CurrentRecord, ref LNew))
                GSPDataEvents.Notify(this);
        }

        protected virtual bool CanMoveInAll()
        {
            return true;
        }

        private void MoveInAll()
        {
            if (!CanMoveInAll())
                return;
            IGSPRecord LNew = null;
            // Each offered record is tried in turn, and refused ones are skipped silently. One
            // notification is sent at the end, even if nothing moved in.
            foreach (IGSPRecord LRecord in GetSourceRecords())
                MoveInRecord(LRecord, ref LNew);
            GSPDataEvents.Notify(this);
        }

        private void MoveOut(bool AAll)
        {
            IGSPTable LResult = tblResultData.TableIntf;
            if (LResult == null)
                return;
            if (AAll)
                LResult.Clear();
            else if (dsResultData.CurrentRecord != null)
                LResult.Remove(dsResultData.CurrentRecord);
            GSPDataEvents.Notify(this);
        }

        /// <summary>Picks without showing the popup when exactly one record is offered; true when it did.</summary>
        public override bool AutoMoveIn()
        {
            IGSPRecordList LSource = GetSourceRecords();
            IGSPRecord LNew = null;
            // Unlike the base method, this leaves the current row unchanged and appends the record
            // to the result table. Eligibility and duplicates are checked by MoveInRecord.
            return LSource.Count == 1 && MoveInRecord(LSource[0], ref LNew);
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            // The picked records are the whole result table, in its order, and do not depend on
            // the current row of either grid.
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            IGSPTable LResult = tblResultData.TableIntf;
            if (LResult != null)
                for (int i = 0; i < LResult.RecordCount; i++)
                    LList.Add(LResult[i]);
            return LList;
        }
    }
}
