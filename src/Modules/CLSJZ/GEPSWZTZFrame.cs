/*
 * Runs a query frame with a tree of year, cycle and detail nodes on the left, backed by the
 * TZML_Result table of smTZTree, and a tab control on the right with one detail frame per node
 * type. Selecting a node filters the detail frames through parameters bound to the node's fields
 * and switches to the matching tab. Cycle nodes load their category rows into the tree lazily, on
 * first selection. The new-TZ action asks for a year and period, creates DJ and master records,
 * fills detail rows through the overridable AppendTZMX, saves, then appends tree nodes. Delete
 * removes the DJ rows, saves, then prunes tree nodes; both actions rewind the command log if
 * anything throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.Common;


using System.Data;
using C1.Win.C1Command;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Report;

namespace Braletor.GEPS.Business.Modules.CLSJZ
{
    /// <summary>
    /// Derived frames customize this class through three virtual hooks: GetRebuildTZTreeFieldNames,
    /// GetMasterTable and AppendTZMX. Here they return null or do nothing.
    /// </summary>
    public class GEPSWZTZFrame : GEPSQueryFrame
    {
        #region 字段

        /// <summary>
        /// Same table name the designer gives tblTZTree, so rows read through tblTZTree and rows
        /// added via smTZTree.TableByName(CTZMLTable) are the same data.
        /// </summary>
        private const string CTZMLTable = "TZML_Result";

        /// <summary>
        /// System option read as an integer and cast to TGEPSWZTZZQMS. It picks the period dialog
        /// in acNewTZ, is stored on each new TZ record, and drives the date arithmetic in LoadJZMX.
        /// </summary>
        private const string CZQMSKey = "WZTZZQMS";
        
        /// <summary>
        /// Option giving the day of January used as the base date in LoadJZMX; a value outside
        /// 1..31 makes the DateTime constructor throw.
        /// </summary>
        private const string CJZZQKey = "CLZZQ";

        /// <summary>
        /// Option giving the deepest category level SyncTZTree copies into the tree (rows with
        /// Level &lt;= this value and IsShow).
        /// </summary>
        private const string CCLLBXSJBKey = "CLTZLBXSJB";

        /// <summary>
        /// Boolean option consulted only for the last period of a year (12, or 4 in zqJD mode);
        /// when true the base day becomes 31.
        /// </summary>
        private const string CCLZLWKey = "CLZLW";
        
        /// <summary>
        /// Integers stored in the tree table's Type column and written into the expressions built
        /// in OnInit; RefreshTreeNode's literal "Type=3" relies on ntDetail staying 3.
        /// </summary>
        private enum TGEPSWZTZNodeType
        {
            ntYear = 1,
            ntCycle = 2,
            ntDetail = 3
        }

        /// <summary>
        /// Values of the CZQMSKey option. With zqYF a period is a month 1..12, since acNewTZ passes
        /// a month; with zqJD it is a quarter 1..4.
        /// </summary>
        private enum TGEPSWZTZZQMS
        {
            zqYF = 0,
            zqJD = 1
        }

        public delegate void GSPAfterUpdateFieldHandler();

        /// <summary>
        /// Lets a parameterless method act as an after-update-field trigger; the field and
        /// expression flag are ignored, so every watched change calls Handler the same way.
        /// </summary>
        public class GSPAfterUpdateFieldEvent : IGSPAfterUpdateFieldEvent
        {
            public GSPAfterUpdateFieldHandler Handler { get; set; }

            public GSPAfterUpdateFieldEvent(GSPAfterUpdateFieldHandler handler)
            {
                Handler = handler;
            }

            public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
            {
                Handler();
            }
        }

        /// <summary>
        /// Kept in fields so OnDetachTriggers detaches the same handler instance and field list
        /// that OnInit attached.
        /// </summary>
        GSPAfterUpdateFieldEvent rebuildTZTreeHandler;
        string[] oFieldNames;
        private IContainer components;
        private GEPSTabControl wpResult;
        private DevExpress.XtraTab.XtraTabPage tsYear;
        private DevExpress.XtraTab.XtraTabPage tsCycle;
        private DevExpress.XtraTab.XtraTabPage tsDetail;
        private GEPSSubModel smTZTree;
        private GSPDBStreamCommandLog clTZTree;
        private GEPSDatabase dbTZTree;
        private GSPTable tblTZTree;
        private GEPSDataSource dsTZTree;
        private GSPViewProviderItem vpiTZTree;
        private DataSourceItem dsiFilter;
        /// <summary>
        /// One frame per tab page; OnInit gives each a VisibleExpr tied to a single node type.
        /// </summary>
        protected GEPSWZTZLBMXDetailFrame YearDetailFrame;
        protected GEPSWZTZLBMXDetailFrame CycleDetailFrame;
        protected GEPSWZTZCLMXDetailFrame CLMXDetailFrame;
        private C1CommandLink c1CommandLinkNewTZ;
        private C1Command c1cmdNewTZ;
        private C1CommandLink c1CommandLinkDeleteTZ;
        private C1Command c1DeleteTZ;
        private C1CommandLink c1CommandLinkViewBill;
        private C1Command c1ViewBill;
        private GSPAction acNewTZ;
        private GSPAction acDeleteTZ;
        private GSPAction acViewBill;
        protected GEPSFilterRecordGridDetailFrame GEPSFilterFrame;        
        private GSPDBTreeView tvTZTree;
        private GSPTreeViewDisplayExprItem tvdeName;

        #endregion

        public GEPSWZTZFrame()
        {
            // InitializeComponent sets the refresh command invisible, so this line must follow it
            // to show the command.
            InitializeComponent();

            this.c1commandRefresh.Visible = true;
        }


        /// <summary>
        /// Trigger target: rebuilds the tree submodel, then reactivates the tree table so its rows
        /// reload after a watched filter field changes.
        /// </summary>
        private void DoRebuildTZTree()
        {
            this.smTZTree.Rebuild();
            this.tblTZTree.Active();
        }

        #region 虚方法

        #region OnInit

        protected override void OnInit()
        {
            base.OnInit();

            // Submodel and table are activated before triggers attach and before the tree view is
            // activated at the end of this method.
            this.smTZTree.Active();
            this.tblTZTree.Active();

            rebuildTZTreeHandler = new GSPAfterUpdateFieldEvent(DoRebuildTZTree);
            oFieldNames = GetRebuildTZTreeFieldNames();
            // With the base hook returning null, no rebuild trigger is installed.
            if (oFieldNames != null)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(GEPSFilterFrame.TblBasicFilter, oFieldNames,
                    rebuildTZTreeHandler, false, true);
                
            }

            // These runtime expressions replace the designer's. Refresh needs a selected node;
            // delete also needs a cycle node (Type = 2), because acDeleteTZ_Executing reads DJID
            // and PID from it.
            acRefresh.EnableExpr = "@dsTZTree <> Null";

            acDeleteTZ.EnableExpr = string.Format("(@dsModule.CanDelete) and (@dsTZTree<>Null) and (@dsTZTree.Type = {0})", (int)TGEPSWZTZNodeType.ntCycle);

            // Table names are set before InitParameter adds filter parameters to the same
            // submodels; SyncTZTree separately reads CLLBTree from the cycle frame's submodel.
            YearDetailFrame.ggDetail.PersistentValue = "Year.GSF";
            YearDetailFrame.tblDetail.TableName = "CLLBs";
            CycleDetailFrame.ggDetail.PersistentValue = "Cycle.GSF";
            CycleDetailFrame.tblDetail.TableName = "CLLBTree_SUM";

            // Produces for example "@dsTZTree.Type = 2", so only the frame matching the selected
            // node's type is visible.
            YearDetailFrame.VisibleExpr = string.Format("@dsTZTree.Type = {0}", (int)TGEPSWZTZNodeType.ntYear);
            CycleDetailFrame.VisibleExpr = string.Format("@dsTZTree.Type = {0}", (int)TGEPSWZTZNodeType.ntCycle);
            CLMXDetailFrame.VisibleExpr = string.Format("@dsTZTree.Type = {0}", (int)TGEPSWZTZNodeType.ntDetail);

            InitParameter();

            tvTZTree.Active();
            tvTZTree.ExpandToLevel(1);
        }

        protected virtual string[] GetRebuildTZTreeFieldNames()
        {
            return null;
        }

        /// <summary>
        /// Called by LoadJZMX after smJZMX is active with its date and org filters; ATZID is the
        /// new TZ record's ID and ATZDJID its DJID. Empty here, so no detail rows are added.
        /// </summary>
        protected virtual void AppendTZMX(GEPSSubModel smJZMX, GEPSSubModel smTZTree, int ATZID, int ATZDJID)
        {

        }

        /// <summary>
        /// Names the table NewTZ appends to; this class returns null.
        /// </summary>
        protected virtual string GetMasterTable()
        {
            return null;
        }
        #endregion #region OnInit

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Re-applies the filter after loading so the detail frames match the current tree
            // node.
            OnFilter();
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(GEPSFilterFrame.TblBasicFilter, oFieldNames, rebuildTZTreeHandler, true);

            base.OnDetachTriggers();
        }

        private void InitParameter()
        {
            InitFilterParameter(YearDetailFrame.smData);
            InitFilterParameter(CycleDetailFrame.smData);
            InitFilterParameter(CLMXDetailFrame.smData);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Gives smTZTree the module's submodel ID with suffix "Tree"; LoadJZMX uses the same
            // helper with "JZMX".
            smTZTree.PersistentValue = this.ModuleSubModelID("Tree");
        }

        /// <summary>
        /// Binds six parameters of the submodel to fields of the selected tree node, so its query
        /// follows the tree selection. The node's Type is passed as NodeLevel.
        /// </summary>
        protected virtual void InitFilterParameter(GEPSSubModel module)
        {
            GEPSDBUtils.AddFilterParameter(module, "TZID", "@dsTZTree.TZID", GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(module, "ZQ", "@dsTZTree.ZQ", GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(module, "NF", "@dsTZTree.NF", GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(module, "NodeLevel", "@dsTZTree.Type", GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(module, "CLLBID", "@dsTZTree.CLLBID", GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(module, "Loaded", "@dsTZTree.Loaded", GEPDataType.dtBoolean, true);
        }

        protected override void OnIdleProcess()
        {
            base.OnIdleProcess();

            // Shown only on the detail tab; acViewBill_Updating decides separately whether it is
            // enabled.
            acViewBill.Visible = wpResult.SelectedTabPage == tsDetail;
        }

        #endregion 虚方法

        #region 事件

        #region dsTZTree_RecordChanged
        private void dsTZTree_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Observers stay locked for the whole handler; the finally block unlocks them even on
            // the early return for a null record.
            smTZTree.BeginLockObservers();
            try
            {
                if (e.Record == null)
                    return;
                OnFilter();
                // The node type is read from the event's record rather than from dsTZTree;
                // RefreshTreeNode relies on this when it calls the handler directly.
                TGEPSWZTZNodeType oNodeType = (TGEPSWZTZNodeType)e.Record.GetAsInteger("TYPE");
                
                // Only cycle nodes trigger the lazy load of their child category rows.
                if (oNodeType == TGEPSWZTZNodeType.ntCycle)
                    SyncTZTree();

                // A Type other than 1..3 leaves the current tab unchanged.
                switch (oNodeType)
                {
                    case TGEPSWZTZNodeType.ntYear:
                        {
                            wpResult.SelectedTabPage = tsYear;
                            break;
                        }
                    case TGEPSWZTZNodeType.ntCycle:
                        {
                            wpResult.SelectedTabPage = tsCycle;
                            break;
                        }

                    case TGEPSWZTZNodeType.ntDetail:
                        {
                            wpResult.SelectedTabPage = tsDetail;
                            break;
                        }
                }
            }
            finally
            {
                smTZTree.EndLockObservers();
            }
        }
        #endregion dsTZTree_RecordChanged

        #region SyncTZTree

        /// <summary>
        /// Copies the category tree of the selected cycle node into the tree table with events
        /// paused, re-parents the copied rows, then reactivates the tree view.
        /// </summary>
        private void SyncTZTree()
        {

            tblTZTree.ModelIntf.BeginPauseEvents();
            try
            {
                // On first selection Loaded is false and the copy runs; on later selections only
                // the tree view is reactivated.
                if (dsTZTree.GetAsBoolean("Loaded") == false)
                {
                    int oTZID = dsTZTree.GetAsInteger("TZID");
                    int oZQ = dsTZTree.GetAsInteger("ZQ");

                    int oShowLevel = GEPSClientRuntime.Session.SystemOption.GetAsInteger(CCLLBXSJBKey);
                    // With TZID 8 and ZQ 3 the list ends "...;Type;TZID=8;ZQ=3"; these values are
                    // embedded in every copied row, and the loop below matches rows on them.
                    string oKeyFields = string.Format("CLLBMC=MC;CLLBID;CLLBPID;Type;TZID={0};ZQ={1}", oTZID, oZQ);
                    //计价类别树转移到台帐类别树，节点类型为台帐节点
                    GEPSClientUtils.CopyRecords(CycleDetailFrame.smData.TableByName("CLLBTree", "").
                                           CreateRecordList(string.Format("(Level<={0})and(IsShow)", oShowLevel), null),
                                           tblTZTree, oKeyFields, false, null);


                    // PID caches the last CLLBPID looked up and lastPID the tree ID found for it.
                    // Parents 5, 5, 7 cost two Locate calls: one for 5, reused for the second row,
                    // and one for 7.
                    int PID = -1;
                    int lastPID = -1;
                    for (int i = 0; i < tblTZTree.RecordCount; i++)
                    {
                        IGSPRecord oRecordLoop = tblTZTree[i];
                        //tblTZTree的ID和租台帐的tblTZTree的CLLBPID不一样，需要重新查找
                        if (oRecordLoop.GetAsInteger("TZID") == oTZID
                            && oRecordLoop.GetAsInteger("ZQ") == oZQ
                            && oRecordLoop.GetAsInteger("Type") == (int)TGEPSWZTZNodeType.ntDetail)
                        {
                            // Top-level categories (CLLBPID 0) hang directly under the selected
                            // cycle node.
                            if (oRecordLoop.GetAsInteger("CLLBPID") == 0)
                            {
                                oRecordLoop.SetAsInteger("PID", this.dsTZTree.GetAsInteger("ID"));
                            }
                            else
                            {
                                if (oRecordLoop.GetAsInteger("CLLBPID") == PID)
                                {
                                    oRecordLoop.SetAsInteger("PID", lastPID);
                                }
                                else
                                {
                                    PID = oRecordLoop.GetAsInteger("CLLBPID");
                                    // Finds the copied row of the same TZID and ZQ whose CLLBID is
                                    // this row's CLLBPID, and uses its tree ID as the parent.
                                    lastPID = this.tblTZTree.Locate("TZID;ZQ;CLLBID", oTZID, oZQ, oRecordLoop.GetAsInteger("CLLBPID")).ID;
                                    oRecordLoop.SetAsInteger("PID", lastPID);
                                }
                            }
                        }

                    }

                    // Set after copying so later selections skip the copy; RefreshTreeNode sets it
                    // back to false to force a reload.
                    dsTZTree.SetAsBoolean("Loaded", true);

                }
            }
            finally
            {
                tblTZTree.ModelIntf.EndPauseEvents();
            }

            tvTZTree.Active();
        }

        #endregion SyncTZTree

        /// <summary>
        /// Serves the refresh action. A year node rebuilds the whole tree submodel. A cycle or
        /// detail node drops and reloads only that TZ's detail rows, then reactivates the tree
        /// view.
        /// </summary>
        private void RefreshTreeNode()
        {

            // An inactive data source has no current record to read, so nothing is refreshed.
            if (!dsTZTree.Actived)
                return;

            IGSPRecord oTZRecord = dsTZTree.CurrentRecord;

            switch ((TGEPSWZTZNodeType)oTZRecord.GetAsInteger("Type"))
            {
                case TGEPSWZTZNodeType.ntYear:
                    {
                        this.smTZTree.Rebuild();
                        break;
                    }

                case TGEPSWZTZNodeType.ntCycle:
                case TGEPSWZTZNodeType.ntDetail:
                    {

                        this.tblTZTree.ModelIntf.BeginPauseEvents();
                        try
                        {
                            int oTZID = oTZRecord.GetAsInteger("TZID");
                            int oChildCLLBID = oTZRecord.GetAsInteger("CLLBID");

                            // For TZID 8 the filter is "(TZID = 8)and(Type=3)", selecting every
                            // detail row of that TZ, which are then batch-removed.
                            IGSPRecordList oCLLBList = smTZTree.TableByName(CTZMLTable, "").
                                    CreateRecordList(string.Format("(TZID = {0})and(Type=3)", oTZID), null);

                            smTZTree.ModelIntf.BatchRemoveRecord(oCLLBList);

                            //定位到台帐节点
                            this.dsTZTree.CurrentRecord = this.tblTZTree.Locate("TZID", oTZID);
                            IGSPRecord oTZNode;//台帐节点
                            oTZNode = this.tblTZTree.Locate("TZID", oTZID);
                            if (oTZNode != null)
                            {
                                // Clearing Loaded makes the direct call to dsTZTree_RecordChanged
                                // below rerun SyncTZTree's copy, provided the located record is a
                                // cycle node.
                                oTZNode.SetAsBoolean("Loaded", false);
                            }
                            //重新设置Loaded=false,重新加载计价类别
                            dsTZTree_RecordChanged(null, new RecordChangeEventArgs(oTZNode));

                            // After the reload, the selection moves to the first detail row of the
                            // TZ.
                            this.dsTZTree.CurrentRecord = this.tblTZTree.Locate("TZID;Type", oTZID, (int)TGEPSWZTZNodeType.ntDetail);

                        }
                        finally
                        {
                            this.tblTZTree.ModelIntf.EndPauseEvents();
                        }
                        break;
                    }
            }

            this.tvTZTree.Active();
        }

        #endregion 事件

        #region   帮助方法

        /// <summary>
        /// Builds a new DJ row stamped with the module's BizTypeID, today's OLE Automation date,
        /// the current user, a new GUID string as DJBH and the module org. NewTZ stores the
        /// returned ID in DJID.
        /// </summary>
        private IGSPRecord AppendDJRecord()
        {
            IGSPTable DJTable = this.smTZTree.TableByName("DJ", "");

            IGSPRecord oDJ = DJTable.NewRecord();

            oDJ.SetValue("BizTypeID", this.ModuleRecord.GetValue("BizTypeID"));
            oDJ.SetAsFloat("BZRQ", DateTime.Today.ToOADate());
            oDJ.SetAsInteger("BZRID", GEPSClientRuntime.Session.UserID);
            oDJ.SetAsString("DJBH", Guid.NewGuid().ToString());

            // SXBZ is false only when both CanAudit and StrictAudit return true; otherwise it is
            // true.
            oDJ.SetAsBoolean("SXBZ", (!CanAudit()) || (!StrictAudit()));
            oDJ.SetAsInteger("BZJGID", ModuleContext.OrgID);
            // The module model is synced into the record before it is appended.
            GEPSClientUtils.SyncModuleModel(smTZTree, DJTable, oDJ, "*", false);
            DJTable.Append(oDJ);
            return oDJ;
        }

        /// <summary>
        /// Creates the DJ first so its ID can go into DJID, then stores year, period and the
        /// current period-mode option on the new row in GetMasterTable's table.
        /// </summary>
        private IGSPRecord NewTZ(int AYear, int AZQ)
        {
            IGSPTable TZTable = this.smTZTree.TableByName(GetMasterTable(), "");
            IGSPRecord oTZ = TZTable.NewRecord();
            oTZ.SetAsInteger("DJID", AppendDJRecord().ID);
            oTZ.SetAsInteger("NF", AYear);
            oTZ.SetAsInteger("ZQ", AZQ);
            oTZ.SetAsInteger("ZQMS", GEPSClientRuntime.Session.SystemOption.GetAsInteger(CZQMSKey));
            TZTable.Append(oTZ);
            return oTZ;
        }

        /// <summary>
        /// Opens a separate JZMX submodel filtered by the period end date and module org, then
        /// hands it to AppendTZMX to fill the new TZ.
        /// </summary>
        private void LoadJZMX(int ATZDJID, int ATZID, int AYear, int AZQ)
        {

            //强制收取费用台账
            GEPSSubModel oJZMX = new GEPSSubModel();
            oJZMX.PersistentValue = this.ModuleSubModelID("JZMX");

            int oZQMS = GEPSClientRuntime.Session.SystemOption.GetAsInteger(CZQMSKey);
            int oZLBJZZQ;
            // The last period of the year (12 in zqYF, 4 in zqJD) may use day 31 instead of the
            // configured day.
            if (((oZQMS == (int)TGEPSWZTZZQMS.zqYF) && (AZQ == 12))
                || ((oZQMS == (int)TGEPSWZTZZQMS.zqJD) && (AZQ == 4)))
            {
                if (GEPSClientRuntime.Session.SystemOption.GetAsBoolean(CCLZLWKey))
                {
                    oZLBJZZQ = 31;
                }
                else
                {
                    oZLBJZZQ = GEPSClientRuntime.Session.SystemOption.GetAsInteger(CJZZQKey);
                }
            }
            else
            {
                oZLBJZZQ = GEPSClientRuntime.Session.SystemOption.GetAsInteger(CJZZQKey);
            }

            // Example: zqYF, period 12, CLZLW true gives Jan 31 + 11 months = Dec 31. zqJD, period
            // 2, CLZZQ 25 gives Jan 25 + 5 months = Jun 25. AddMonths clamps to month end, so Jan
            // 31 + 1 month is the last day of February.
            DateTime oJZRQ = new DateTime(AYear, 1, oZLBJZZQ);
            DateTime oCXJSRQ = oJZRQ.AddMonths(oZQMS == (int)TGEPSWZTZZQMS.zqYF ? AZQ - 1 : (AZQ * 3) - 1);
            
            //日期间
            GEPSDBUtils.AddDateTimeFilterParameter(oJZMX, "CXJSRQ", oCXJSRQ, true);

            GEPSDBUtils.AddIntegerFilterParameter(oJZMX, "OrgID", ModuleContext.OrgID, true);
            oJZMX.Active();

            AppendTZMX(oJZMX, this.smTZTree, ATZID, ATZDJID);

        }

        /// <summary>
        /// Appends the tree nodes for a saved TZ: a year node if none exists for its NF, then a
        /// cycle node under it. Command logging is paused while they are added.
        /// </summary>
        private void SyncTZTreeAfterAppend(IGSPRecord ANewTZRecord)
        {
            smTZTree.ModelIntf.BeginPauseCommand();
            try
            {
                IGSPTable oTZMLTable = this.smTZTree.TableByName(CTZMLTable, "");

                IGSPRecord oYearRecord = oTZMLTable.NewRecord();
                // PID starts as the fresh record's ID. If no year node exists, that record becomes
                // the year node and a second record is made for the cycle node, so PID points at
                // the year node. Otherwise PID takes the existing year node's ID and the first
                // record becomes the cycle node.
                int PID = oYearRecord.ID;

                IGSPRecord oParentRecord = oTZMLTable.Locate("NF;Type", ANewTZRecord.GetAsInteger("NF"), (int)TGEPSWZTZNodeType.ntYear);
                if (oParentRecord == null)
                {
                    oYearRecord.SetAsInteger("NF", ANewTZRecord.GetAsInteger("NF"));
                    oYearRecord.SetAsInteger("Type", (int)TGEPSWZTZNodeType.ntYear);
                    oYearRecord.SetAsBoolean("Loaded", true);
                    oTZMLTable.Append(oYearRecord);
                    oYearRecord = oTZMLTable.NewRecord();
                }
                else
                {
                    PID = oParentRecord.ID;
                }

                oYearRecord.SetAsInteger("PID", oTZMLTable.FindByID(PID).ID);
                oYearRecord.SetAsInteger("TZID", ANewTZRecord.ID);
                oYearRecord.SetAsInteger("Type", (int)TGEPSWZTZNodeType.ntCycle);
                oYearRecord.SetAsInteger("ZQ", ANewTZRecord.GetAsInteger("ZQ"));
                // Copies DJID, NF and ZQMS from the TZ record onto the cycle node.
                GEPSClientUtils.UpdateRecord(ANewTZRecord, oYearRecord, "DJID;NF;ZQMS");
                oTZMLTable.Append(oYearRecord);
            }
            finally
            {
                smTZTree.ModelIntf.EndPauseCommand();
            }
        }

        #endregion #region   帮助方法

        /// <summary>
        /// The report's data source class becomes the selected node's type (1, 2 or 3); it is left
        /// unchanged when no node is selected.
        /// </summary>
        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);

            if (this.dsTZTree.CurrentRecord != null)
            {
                reportDefine.DataSourceClass = dsTZTree.CurrentRecord.GetAsInteger("Type");
            }
        }

        #region 新增台账、删除台账、查看单据按钮

        private void DoNewTZ(int AYear, int AZQ)
        {
            // The log position is saved so that any exception rewinds the log and is rethrown. A
            // save point is made only after both the save and the tree update succeed.
            int iPos = clTZTree.CommandLog.Position;
            try
            {
                IGSPRecord oTZPrecord = NewTZ(AYear, AZQ);

                // Detail rows are loaded before the save so they are written in the same insert.
                LoadJZMX(oTZPrecord.GetAsInteger("DJID"), oTZPrecord.ID, AYear, AZQ);

                GEPSArguments oArguments = new GEPSArguments();               
                smTZTree.LogCommand();
                smTZTree.Save(DataState.dsInsert, oArguments);

                 /*更新台账树*/
                SyncTZTreeAfterAppend(oTZPrecord);
                clTZTree.CommandLog.MakeSavePoint();
 
            }
            catch
            {
                clTZTree.CommandLog.Position = iPos;
                throw;
            }
        }

        private void acRefresh_Executing(object sender, EventArgs e)
        {
            RefreshTreeNode();
        }

        private void acDeleteTZ_Executing(object sender, EventArgs e)
        {
            IGSPRecord oMasterRecord = this.dsTZTree.CurrentRecord;
            int recordpos = clTZTree.CommandLog.Position;
            try
            {
                int DJID = oMasterRecord.GetAsInteger("DJID");
                // Removing the DJ rows for the node's DJID is what the dsDelete save persists;
                // tree rows are pruned afterwards with command logging paused.
                IGSPRecordList oRecordList = smTZTree.TableByName("DJ", "").CreateRecordList(string.Format("DJID = {0}", DJID), null);
                smTZTree.ModelIntf.BatchRemoveRecord(oRecordList);

                GEPSArguments oArguments = new GEPSArguments();

                /*保存*/
                smTZTree.LogCommand();
                smTZTree.Save(DataState.dsDelete, oArguments);
                clTZTree.CommandLog.MakeSavePoint();

                smTZTree.ModelIntf.BeginPauseCommand();
                try
                {
                    IGSPRecord oParentMasterRecord = null;
                    IGSPTable oTZMLTable = this.smTZTree.TableByName(CTZMLTable, "");
                    
                    IGSPRecord oTZRecord = oMasterRecord;
                    // The cycle node is removed before the existence check, so it no longer
                    // counts. If no other row has the same PID, the year parent is removed too:
                    // deleting one of two cycles keeps the year node, deleting the last removes
                    // it.
                    oTZMLTable.Remove(oTZRecord);
                    oTZRecord = oMasterRecord.GetMasterRecord("~PID");
                    if (!oTZRecord.EvalExpr(string.Format("{0}.ID[PID={1}].Exist", CTZMLTable, oMasterRecord.GetAsInteger("PID"))).AsBoolean)
                    {
                        oParentMasterRecord = oTZRecord;
                    }
                    if (oParentMasterRecord != null)
                    {
                        oTZMLTable.Remove(oParentMasterRecord);
                    }
                }
                finally
                {
                    smTZTree.ModelIntf.EndPauseCommand();
                }
            }
            catch
            {
                clTZTree.CommandLog.Position = recordpos;
                throw;
            }
        }

        /// <summary>
        /// Maps a month to its position within a quarter: 5 gives 2, 6 gives 3, 12 gives 3. A month
        /// of 0 also gives 3.
        /// </summary>
        public int GetMonthOfQuarter(int month)
        {
            int result = month % 3;
            if (result == 0 )
                return 3;
            else
                return result;
        }

        private void acNewTZ_Executing(object sender, EventArgs e)
        {
            // Any option value other than the two modes opens no dialog and creates nothing.
            switch ((TGEPSWZTZZQMS)GEPSClientRuntime.Session.SystemOption.GetAsInteger(CZQMSKey))
            {
                //选周期
                case TGEPSWZTZZQMS.zqYF:
                    {
                        GEPSSelectCycleForm oSelectCycleForm = new GEPSSelectCycleForm(null, this.Module);
                        oSelectCycleForm.Year = DateTime.Now.Year;
                        oSelectCycleForm.Month = DateTime.Now.Month;

                        oSelectCycleForm.StartPosition = FormStartPosition.CenterScreen;
                        if (oSelectCycleForm.ShowDialog() == DialogResult.OK)
                        { DoNewTZ(oSelectCycleForm.Year, oSelectCycleForm.Month); }
                        break;
                    }

                //选季度
                case TGEPSWZTZZQMS.zqJD:
                    {
                        GEPSSelectQuarterForm oGEPSSelectQuarterForm = new GEPSSelectQuarterForm(null, this.Module);
                        oGEPSSelectQuarterForm.Year = DateTime.Now.Year;
                        oGEPSSelectQuarterForm.StartPosition = FormStartPosition.CenterScreen;
                        // Converts the current month to a quarter: months 1–3 give 1, 4 gives 2,
                        // 12 gives 4.
                        oGEPSSelectQuarterForm.Quarter = (DateTime.Now.Month + 2) / 3;
                        if (oGEPSSelectQuarterForm.ShowDialog() == DialogResult.OK)
                        { DoNewTZ(oGEPSSelectQuarterForm.Year, oGEPSSelectQuarterForm.Quarter); }
                        break;
                    }
            }
        }

        private void acViewBill_Executing(object sender, EventArgs e)
        {
            // Opens the bill behind the current row of the detail frame.
            CLMXDetailFrame.BrowseCurrentBill();
        }

        private void acViewBill_Updating(object sender, EventArgs e)
        {
            // Enabled only when the detail view is active and has at least one row.
            acViewBill.Enabled = CLMXDetailFrame.vwDetail.Actived && CLMXDetailFrame.vwDetail.RecordCount > 0;
        }

        #endregion 新增台账、删除台账按钮

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true; the base Dispose runs in every
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSWZTZFrame));
            this.dsTZTree = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiTZTree = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblTZTree = new Braletor.GSP.WinForm.GSPTable();
            this.dbTZTree = new Braletor.GEPS.Data.GEPSDatabase();
            this.smTZTree = new Braletor.GEPS.Data.GEPSSubModel();
            this.dsiFilter = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.wpResult = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tsYear = new DevExpress.XtraTab.XtraTabPage();
            this.YearDetailFrame = new Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZLBMXDetailFrame();
            this.tsCycle = new DevExpress.XtraTab.XtraTabPage();
            this.CycleDetailFrame = new Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZLBMXDetailFrame();
            this.tsDetail = new DevExpress.XtraTab.XtraTabPage();
            this.CLMXDetailFrame = new Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZCLMXDetailFrame();
            this.clTZTree = new Braletor.GSP.WinForm.GSPDBStreamCommandLog();
            this.c1CommandLinkNewTZ = new C1.Win.C1Command.C1CommandLink();
            this.c1cmdNewTZ = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDeleteTZ = new C1.Win.C1Command.C1CommandLink();
            this.c1DeleteTZ = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkViewBill = new C1.Win.C1Command.C1CommandLink();
            this.c1ViewBill = new C1.Win.C1Command.C1Command();
            this.acNewTZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeleteTZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acViewBill = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.GEPSFilterFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame();
            this.tvTZTree = new Braletor.GSP.WinForm.GSPDBTreeView();
            this.tvdeName = new Braletor.GSP.WinForm.GSPTreeViewDisplayExprItem();
            this.pnlModule.SuspendLayout();
            this.tbFilter.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlFilterBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcFilter)).BeginInit();
            this.tcFilter.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.tpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpResult)).BeginInit();
            this.wpResult.SuspendLayout();
            this.tsYear.SuspendLayout();
            this.tsCycle.SuspendLayout();
            this.tsDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlModule
            // 
            this.pnlModule.Location = new System.Drawing.Point(5, 48);
            this.pnlModule.Size = new System.Drawing.Size(761, 402);
            // 
            // gepsSpliter1
            // 
            this.gepsSpliter1.Location = new System.Drawing.Point(0, 0);
            // 
            // mbFilter
            // 
            this.mbFilter.CloseButtonVisible = true;
            this.mbFilter.HeadVisible = true;
            this.mbFilter.Size = new System.Drawing.Size(221, 402);
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.clFilter});
            this.tbFilter.Size = new System.Drawing.Size(29, 402);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.TabStop = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(221, 382);
            // 
            // pnlFilterBtns
            // 
            this.pnlFilterBtns.Location = new System.Drawing.Point(0, 340);
            this.pnlFilterBtns.Visible = false;
            // 
            // tcFilter
            // 
            this.tcFilter.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tcFilter.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tcFilter.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tcFilter.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tcFilter.AppearancePage.Header.Options.UseBackColor = true;
            this.tcFilter.AppearancePage.Header.Options.UseForeColor = true;
            this.tcFilter.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFilter.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFilter.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tcFilter.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tcFilter.SelectedTabPage = this.tpFilter;
            this.tcFilter.Size = new System.Drawing.Size(221, 340);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.wpResult);
            this.pnlResult.Location = new System.Drawing.Point(250, 0);
            this.pnlResult.Size = new System.Drawing.Size(511, 402);
            // 
            // tpFilter
            // 
            this.tpFilter.Controls.Add(this.tvTZTree);
            this.tpFilter.Controls.Add(this.GEPSFilterFrame);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.c1CommandLinkExportAll,
            this.tbnCancel,
            this.c1CommandLinkNewTZ,
            this.c1CommandLinkDeleteTZ,
            this.c1CommandLinkViewBill,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(544, 24);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFilter);
            this.c1CommandHolder1.Commands.Add(this.c1cmdNewTZ);
            this.c1CommandHolder1.Commands.Add(this.c1DeleteTZ);
            this.c1CommandHolder1.Commands.Add(this.c1ViewBill);
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 7;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 8;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 9;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 11;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 12;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 10;
            // 
            // dkModule
            // 
            this.dkModule.Location = new System.Drawing.Point(5, 0);
            this.dkModule.Size = new System.Drawing.Size(761, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acNewTZ);
            this.alModule.Actions.Add(this.acDeleteTZ);
            this.alModule.Actions.Add(this.acViewBill);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Visible = false;
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Visible = false;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Visible = false;
            // 
            // acFlowStart
            // 
            this.acFlowStart.Visible = false;
            // 
            // acFlowNext
            // 
            this.acFlowNext.Visible = false;
            // 
            // acBatchReject
            // 
            this.acBatchReject.Visible = false;
            // 
            // acBatchReportNext
            // 
            this.acBatchReportNext.Visible = false;
            // 
            // acRefresh
            // 
            this.acRefresh.Executing += new System.EventHandler(this.acRefresh_Executing);
            // 
            // acReportHistory
            // 
            this.acReportHistory.Visible = false;
            // 
            // acSetReportRelatoin
            // 
            this.acSetReportRelatoin.Visible = false;
            // 
            // acFlowMonitor
            // 
            this.acFlowMonitor.Visible = false;
            // 
            // acFlowMenu
            // 
            this.acFlowMenu.Visible = false;
            // 
            // acFlowHistory
            // 
            this.acFlowHistory.Visible = false;
            // 
            // acCancel
            // 
            this.acCancel.Visible = false;
            // 
            // acUndo
            // 
            this.acUndo.Visible = false;
            // 
            // acReject
            // 
            this.acReject.Visible = false;
            // 
            // acReportFlowMenu
            // 
            this.acReportFlowMenu.Visible = false;
            // 
            // acRedo
            // 
            this.acRedo.Visible = false;
            // 
            // acCancelDistribute
            // 
            this.acCancelDistribute.Visible = false;
            // 
            // acReportNext
            // 
            this.acReportNext.Visible = false;
            // 
            // acFlowRollBack
            // 
            this.acFlowRollBack.Visible = false;
            // 
            // acDistribute
            // 
            this.acDistribute.Visible = false;
            // 
            // acDistributeFlowMenu
            // 
            this.acDistributeFlowMenu.Visible = false;
            // 
            // acDistributeHistory
            // 
            this.acDistributeHistory.Visible = false;
            // 
            // acSave
            // 
            this.acSave.Visible = false;
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandSave
            // 
            this.c1commandSave.Visible = false;
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Visible = false;
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Visible = false;
            // 
            // dsTZTree
            // 
            this.dsTZTree.Name = "dsTZTree";
            this.dsTZTree.Owner = this;
            this.dsTZTree.ViewProviders.Insert(0, this.vpiTZTree);
            this.dsTZTree.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsTZTree_RecordChanged);
            // 
            // vpiTZTree
            // 
            this.vpiTZTree.Filter = "";
            this.vpiTZTree.ForeignKeyFieldName = "";
            this.vpiTZTree.MasterPrimaryKeyFieldName = "";
            this.vpiTZTree.Name = "vpiTZTree";
            this.vpiTZTree.Owner = this.dsTZTree.ViewProviders;
            this.vpiTZTree.ParentKeyFieldName = "";
            this.vpiTZTree.PrimaryKeyFieldName = "";
            this.vpiTZTree.ViewProvider = this.tblTZTree;
            // 
            // tblTZTree
            // 
            this.tblTZTree.Database = this.dbTZTree;
            this.tblTZTree.Name = "tblTZTree";
            this.tblTZTree.Owner = this;
            this.tblTZTree.TableName = "TZML_Result";
            // 
            // dbTZTree
            // 
            this.dbTZTree.DatabaseName = "Business";
            this.dbTZTree.Model = this.smTZTree;
            this.dbTZTree.Name = "dbTZTree";
            this.dbTZTree.Owner = this;
            // 
            // smTZTree
            // 
            this.smTZTree.ModuleCode = null;
            this.smTZTree.Name = "4a6c760e-39cb-405d-aa70-728e629002ad";
            this.smTZTree.Owner = this;
            this.smTZTree.PersistentValue = null;
            // 
            // dsiFilter
            // 
            this.dsiFilter.DataSource = null;
            this.dsiFilter.Name = "dsiFilter";
            this.dsiFilter.Owner = this;
            // 
            // wpResult
            // 
            this.wpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpResult.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.wpResult.Location = new System.Drawing.Point(0, 0);
            this.wpResult.Name = "wpResult";
            this.wpResult.PaintStyleName = "Skin";
            this.wpResult.SelectedTabPage = this.tsYear;
            this.wpResult.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.wpResult.Size = new System.Drawing.Size(511, 402);
            this.wpResult.TabIndex = 9;
            this.wpResult.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsYear,
            this.tsCycle,
            this.tsDetail});
            // 
            // tsYear
            // 
            this.tsYear.Controls.Add(this.YearDetailFrame);
            this.tsYear.Name = "tsYear";
            this.tsYear.Padding = new System.Windows.Forms.Padding(3);
            this.tsYear.Size = new System.Drawing.Size(505, 396);
            this.tsYear.Text = "tsYear";
            // 
            // YearDetailFrame
            // 
            this.YearDetailFrame.Caption = "tsYear";
            this.YearDetailFrame.ConfigPath = null;
            this.YearDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YearDetailFrame.Location = new System.Drawing.Point(3, 3);
            this.YearDetailFrame.Name = "YearDetailFrame";
            this.YearDetailFrame.Owner = this;
            this.YearDetailFrame.Size = new System.Drawing.Size(499, 390);
            this.YearDetailFrame.TabIndex = 0;
            this.YearDetailFrame.ggDetail.GridName = "年帐";
            // 
            // tsCycle
            // 
            this.tsCycle.Controls.Add(this.CycleDetailFrame);
            this.tsCycle.Name = "tsCycle";
            this.tsCycle.Padding = new System.Windows.Forms.Padding(3);
            this.tsCycle.Size = new System.Drawing.Size(505, 396);
            this.tsCycle.Text = "tsCycle";
            // 
            // CycleDetailFrame
            // 
            this.CycleDetailFrame.Caption = "tsCycle";
            this.CycleDetailFrame.ConfigPath = null;
            this.CycleDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CycleDetailFrame.Location = new System.Drawing.Point(3, 3);
            this.CycleDetailFrame.Name = "CycleDetailFrame";
            this.CycleDetailFrame.Owner = this;
            this.CycleDetailFrame.Size = new System.Drawing.Size(499, 390);
            this.CycleDetailFrame.TabIndex = 0;
            this.CycleDetailFrame.ggDetail.GridName = "周期帐";
            // 
            // tsDetail
            // 
            this.tsDetail.Controls.Add(this.CLMXDetailFrame);
            this.tsDetail.Name = "tsDetail";
            this.tsDetail.Size = new System.Drawing.Size(505, 396);
            this.tsDetail.Text = "tsDetail";
            // 
            // CLMXDetailFrame
            // 
            this.CLMXDetailFrame.Caption = "tsDetail";
            this.CLMXDetailFrame.ConfigPath = null;
            this.CLMXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CLMXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.CLMXDetailFrame.Name = "CLMXDetailFrame";
            this.CLMXDetailFrame.Owner = this;
            this.CLMXDetailFrame.Size = new System.Drawing.Size(505, 396);
            this.CLMXDetailFrame.TabIndex = 0;
            // 
            // clTZTree
            // 
            this.clTZTree.Name = "clTZTree";
            this.clTZTree.Owner = this;
            this.clTZTree.TargetModel = this.smTZTree;
            // 
            // c1CommandLinkNewTZ
            // 
            this.c1CommandLinkNewTZ.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkNewTZ.Command = this.c1cmdNewTZ;
            this.c1CommandLinkNewTZ.SortOrder = 4;
            // 
            // c1cmdNewTZ
            // 
            this.alModule.SetAction(this.c1cmdNewTZ, this.acNewTZ);
            this.c1cmdNewTZ.Image = ((System.Drawing.Image)(resources.GetObject("c1cmdNewTZ.Image")));
            this.c1cmdNewTZ.Name = "c1cmdNewTZ";
            this.c1cmdNewTZ.Text = "新建台帐";
            // 
            // c1CommandLinkDeleteTZ
            // 
            this.c1CommandLinkDeleteTZ.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkDeleteTZ.Command = this.c1DeleteTZ;
            this.c1CommandLinkDeleteTZ.SortOrder = 5;
            // 
            // c1DeleteTZ
            // 
            this.alModule.SetAction(this.c1DeleteTZ, this.acDeleteTZ);
            this.c1DeleteTZ.Image = ((System.Drawing.Image)(resources.GetObject("c1DeleteTZ.Image")));
            this.c1DeleteTZ.Name = "c1DeleteTZ";
            this.c1DeleteTZ.Text = "删除台帐";
            // 
            // c1CommandLinkViewBill
            // 
            this.c1CommandLinkViewBill.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkViewBill.Command = this.c1ViewBill;
            this.c1CommandLinkViewBill.Delimiter = true;
            this.c1CommandLinkViewBill.SortOrder = 6;
            // 
            // c1ViewBill
            // 
            this.alModule.SetAction(this.c1ViewBill, this.acViewBill);
            this.c1ViewBill.Image = ((System.Drawing.Image)(resources.GetObject("c1ViewBill.Image")));
            this.c1ViewBill.Name = "c1ViewBill";
            this.c1ViewBill.Text = "查看单据";
            // 
            // acNewTZ
            // 
            this.acNewTZ.EnableExpr = "@dsModule.CanAdd";
            this.acNewTZ.Image = ((System.Drawing.Image)(resources.GetObject("acNewTZ.Image")));
            this.acNewTZ.ImageIndex = 6;
            this.acNewTZ.Name = "acNewTZ";
            this.acNewTZ.Owner = this;
            this.acNewTZ.Text = "新建台帐";
            this.acNewTZ.VisibleExpr = null;
            this.acNewTZ.Executing += new System.EventHandler(this.acNewTZ_Executing);
            // 
            // acDeleteTZ
            // 
            this.acDeleteTZ.EnableExpr = "@dsModule.CanDelete";
            this.acDeleteTZ.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteTZ.Image")));
            this.acDeleteTZ.ImageIndex = 7;
            this.acDeleteTZ.Name = "acDeleteTZ";
            this.acDeleteTZ.Owner = this;
            this.acDeleteTZ.Text = "删除台帐";
            this.acDeleteTZ.VisibleExpr = null;
            this.acDeleteTZ.Executing += new System.EventHandler(this.acDeleteTZ_Executing);
            // 
            // acViewBill
            // 
            this.acViewBill.EnableExpr = null;
            this.acViewBill.Image = ((System.Drawing.Image)(resources.GetObject("acViewBill.Image")));
            this.acViewBill.ImageIndex = 36;
            this.acViewBill.Name = "acViewBill";
            this.acViewBill.Owner = this;
            this.acViewBill.Text = "查看单据";
            this.acViewBill.VisibleExpr = null;
            this.acViewBill.Executing += new System.EventHandler(this.acViewBill_Executing);
            this.acViewBill.Updating += new System.EventHandler(this.acViewBill_Updating);
            // 
            // GEPSFilterFrame
            // 
            this.GEPSFilterFrame.Caption = null;
            this.GEPSFilterFrame.ConfigPath = null;
            this.GEPSFilterFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.GEPSFilterFrame.Enabled = false;
            this.GEPSFilterFrame.Location = new System.Drawing.Point(0, 0);
            this.GEPSFilterFrame.Name = "GEPSFilterFrame";
            this.GEPSFilterFrame.Owner = this;
            this.GEPSFilterFrame.Size = new System.Drawing.Size(217, 70);
            this.GEPSFilterFrame.TabIndex = 12;
            // 
            // tvTZTree
            // 
            this.tvTZTree.DataSource = this.dsTZTree;
            this.tvTZTree.DisplayExprList.Add(this.tvdeName);
            this.tvTZTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTZTree.EnableExpr = null;
            this.tvTZTree.FullRowSelect = true;
            this.tvTZTree.HideSelection = false;
            this.tvTZTree.Location = new System.Drawing.Point(0, 70);
            this.tvTZTree.Name = "tvTZTree";
            this.tvTZTree.ReadonlyExpr = null;
            this.tvTZTree.RootNodeName = null;
            this.tvTZTree.Size = new System.Drawing.Size(217, 243);
            this.tvTZTree.TabIndex = 11;
            this.tvTZTree.VisibleExpr = null;
            // 
            // tvdeName
            // 
            this.tvdeName.DisplayExpr = "Name";
            this.tvdeName.ImageIndexExpr = "22";
            this.tvdeName.Owner = this.tvTZTree.DisplayExprList;
            this.tvdeName.SelectedImageIndexExpr = "22";
            // 
            // GEPSWZTZFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gepsSpliter1);
            this.Name = "GEPSWZTZFrame";
            this.pnlModule.ResumeLayout(false);
            this.tbFilter.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilterBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcFilter)).EndInit();
            this.tcFilter.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            this.tpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpResult)).EndInit();
            this.wpResult.ResumeLayout(false);
            this.tsYear.ResumeLayout(false);
            this.tsCycle.ResumeLayout(false);
            this.tsDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
