/*
 * Extends the bill frame so that every bill row inserted in normal command mode gets its own HT
 * record, linked through the row's HTID and sharing its DJID. Running acNewHTBG sets _isOnNewBG
 * around acNew, and OnBeforeInsertBill then points the new row and its HT record at the root
 * source bill (PID) and source HT record (HTPID), copying the configured sync fields. OnLoadConfig
 * reads HTFieldValues and DetailInfoModuleCodes, and OnAfterInsertBill applies the HTFieldValues
 * to each new HT record. OnAfterLoadData attaches field triggers, which OnDetachTriggers detaches
 * again: Sync pushes field changes to rows whose PID is the changed record, and SyncJE copies BGJE
 * or JE into HJJE. Before saving, JE is copied into HTJE and changed HT_FJ rows get an SJC
 * server-time stamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.Core.Commands;
using Braletor.GSP.DBAccess;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.HT
{
[GEPSTypeRegister(GEPSType.FormBizFrame, Key = "TGEPSHTFrame")]
    public partial class GEPSHTFrame : GEPSBillFrame
    {
        /// <summary>
        /// Looked up in BizDB and in the command change log by OnBeforeSave; if the table is
        /// absent, the SJC stamping step is skipped entirely.
        /// </summary>
        public const string CHTFJTableName = "HT_FJ";
        #region 成员变量

        /// <summary>
        /// Keys are HT field names, values are either expressions evaluated on the HT record or
        /// codes starting with "@"; filled by OnLoadHTFieldValues, and a repeated Name makes
        /// Dictionary.Add throw.
        /// </summary>
        protected Dictionary<string, string> HTFieldValues = new Dictionary<string, string>();

        /// <summary>
        /// True only while acNewHTBG_Executing runs acNew; OnBeforeInsertBill reads it to decide
        /// whether the new row is linked to a source bill.
        /// </summary>
        private bool _isOnNewBG = false;
        /// <summary>
        /// Created once on first OnAfterLoadData and reused, so later loads attach the same
        /// delegate instance.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateDistributeStateFieldTrigger;
        private TGSPAfterUpdateFieldHandler _afterUpdateReportStateFieldTrigger;
        /// <summary>
        /// Used only when ModuleCode is MODULE.CLCGHT; the same instance must be passed to detach
        /// as to attach.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertCLCGMXRecordHandler; //bug37742
        /// <summary>
        /// Filled from the semicolon-separated DetailInfoModuleCodes config value and passed to
        /// GEPSHTDetailInfoForm by OnViewDetail.
        /// </summary>
        private List<string> _DetailInfoModuleCodes = new List<string>();

        #endregion
        #region 构造、析构函数
        /// <summary>
        /// InitializeComponent runs first so designer components exist before the sync objects,
        /// which the load triggers use, are built.
        /// </summary>
        public GEPSHTFrame()
        {
            InitializeComponent();
            
            #region 初始化事件处理器
            // Each Sync gets one predicate, while each SyncJE gets only one of its two handlers,
            // so each instance tests exactly one condition.
            _syncHT = new Sync() {
                ACanSyncFunc = CanSyncHT
            };
            _syncBill = new Sync() {
                ACanSyncFunc = CanSyncBill
            };
            _syncBGJE = new SyncJE() {
                ACanSyncBGJEHandler = CanSyncBGJE
            };
            _syncJE = new SyncJE() {
                ACanSyncJEHandler = CanSyncJE
            };
            #endregion
        }
        #endregion
        #region 属性

        /// <summary>
        /// 当前组织对应的单位ID，不存在时返回-1
        /// </summary>
        protected virtual int HZDWID
        {
            // Recomputed on every read by a Locate on the HZDW table; OnAfterLoadData copies it
            // into the HZDWID module state field.
            get
            {
                IGSPRecord tmpRecord = this.BizModel.TableByName("HZDW", "").Locate("GLJGID", ModuleContext.OrgID);
                // No HZDW row with GLJGID equal to ModuleContext.OrgID gives -1, the same default
                // BuildModuleState registers.
                if (tmpRecord != null)
                {
                    return tmpRecord.ID;
                }
                else
                {
                    return -1;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> DetailInfoModuleCodes
        {
            // Returns the live list, so anything added here is passed on by OnViewDetail.
            get { return _DetailInfoModuleCodes; }
        }


        #endregion
        #region 虚方法

        /// <summary>
        /// 返回明细表【清单表】是否允许同步
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        protected virtual bool CanSyncBill(IGSPRecord record)
        {
            // Called per candidate row by _syncBill and before the source copy in
            // OnAfterInsertBill; overrides can exclude rows.
            return true;
        }

        /// <summary>
        /// 返回明细表【合同表】是否允许同步
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        protected virtual bool CanSyncHT(IGSPRecord record)
        {
            // Called per candidate row by _syncHT; returning false leaves that row unchanged.
            return true;
        }

        /// <summary>
        /// 按签约日期顺序下发时，存在未下发的源合同或更早的变更合同则不能下发
        /// </summary>
        /// <returns></returns>
        protected virtual bool HTCanDistribute()
        {
            // True when some HT record is this record's source (HTID = its HTPID), or another
            // change of the same source with an earlier QYRQ, and that record's bill has a null
            // XFRQ.
            string SHTHasChild = "HT.HTID[((HTID=?HTPID) or ((HTPID=?HTPID) and not IsNull(HTPID) and (QYRQ<?QYRQ))) and (~DJID.XFRQ=Null)].Exist";
            // Example: source A with changes B (earlier QYRQ) and C; while B's bill has no XFRQ, C
            // cannot be distributed, though A and B still can be.
            if (!this.CurrentBill.IsEmpty && DistributeOrderByQYRQ())
            {
                return base.CanDistribute() && !CurrentHTRecord.EvalExpr(SHTHasChild).AsBoolean;
            }
            return base.CanDistribute();
        }

        protected virtual bool DistributeOrderByQYRQ()
        {
            // Defaults to false, so without this config entry the QYRQ order check above is
            // skipped.
            return GetConfigBoolVal("DistributeOrderByQYRQ", false);
        }
        #endregion
        #region 方法

        /// <summary>
        /// 获取当前的合同记录
        /// </summary>
        protected IGSPRecord CurrentHTRecord
        {
            get
            {
                // Returns null for an empty bill, so callers must check before dereferencing.
                if (!CurrentBill.IsEmpty)
                {
                    return CurrentBill.DataRecord.GetMasterRecord("~HTID");
                }
                return null;
            }
        }

        protected virtual string GetSyncChildHTFields()
        {
            // Semicolon-separated; the same list drives the HT trigger attach and detach and the
            // field copy from the source HT record in OnBeforeInsertBill.
            return GetConfigStrVal("SyncChildHTFields", "HTFLID;JFID;YFID;HTZT;HTXS");
        }

        protected virtual string GetSyncChildBillFields()
        {
            // Defaults to empty, in which case no bill-field trigger is attached and
            // OnAfterInsertBill copies nothing from the source row.
            return GetConfigStrVal("SyncChildBillFields", string.Empty);
        }

        protected virtual bool CanAddHTBG()
        {
            // Allowed only when a bill is current and its XTDJ record's BZJGID equals the current
            // ModuleContext.OrgID.
            return !CurrentBill.IsEmpty && CurrentBill.XTDJRecord.GetAsInteger("BZJGID") == ModuleContext.OrgID;
        }


        #region 模块的合并分割处理
        /// <summary>
        /// Copies each rule into every table setting by saving it to the shared stream, rewinding,
        /// and loading it into a new rule of the same type inserted at index 0. Example: rules R1,
        /// R2 merged into a table holding X give R2, R1, X.
        /// </summary>
        private void MergeRules(GSPDBGridSetting AGridSetting, GSPDBGridRules ARules)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                for (int i = 0; i < AGridSetting.TableSettings.Count; i++)
                {
                    for (int j = 0; j < ARules.Count; j++)
                    {
                        ARules[j].SaveToStream(ms);
                        // Rewinds so LoadFromStream reads the bytes SaveToStream has just written.
                        ms.Position = 0;
                        AGridSetting.TableSettings[i].Rules.Insert(0, ARules[j].RuleType).LoadFromStream(ms);
                    }
                }
            }
        }

        private void MergeGSFRules(GSPDBGridSetting settings, string ARuleFileName)
        {
            // A missing file is silently ignored, as is a rule file whose setting count is not
            // exactly one.
            if (File.Exists(ARuleFileName))
            {
                GSPDBGridSetting tmpRuleSetting = new GSPDBGridSetting();
                GSPDBGridSettingXMLReader.Read(ARuleFileName, tmpRuleSetting);
                if (tmpRuleSetting.TableSettings.Count == 1)
                {
                    MergeRules(settings, tmpRuleSetting.TableSettings[0].Rules);
                }
            }
        }

        /// <summary>
        /// Same copy as the grid overload, applied to every record setting of a record grid.
        /// </summary>
        private void MergeRules(GSPDBRecordGridSetting AGridSetting, GSPDBRecordGridRules ARules)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                for (int i = 0; i < AGridSetting.RecordSettings.Count; i++)
                {
                    for (int j = 0; j < ARules.Count; j++)
                    {
                        ARules[j].SaveToStream(ms);
                        ms.Position = 0;
                        AGridSetting.RecordSettings[i].Rules.Insert(0, ARules[j].RuleType).LoadFromStream(ms);
                    }
                }
            }
        }

        /// <summary>
        /// Same skip rules as MergeGSFRules: no file, or not exactly one record setting, merges
        /// nothing.
        /// </summary>
        private void MergeRGFRules(GSPDBRecordGridSetting settings, string ARuleFileName)
        {
            if (File.Exists(ARuleFileName))
            {
                GSPDBRecordGridSetting tmpRuleSetting = new GSPDBRecordGridSetting();
                GSPDBRecordGridSettingXMLReader.Read(ARuleFileName, tmpRuleSetting);
                if (tmpRuleSetting.RecordSettings.Count == 1)
                {
                    MergeRules(settings, tmpRuleSetting.RecordSettings[0].Rules);
                }
            }
        }
        #endregion

        #endregion
        #region 触发器

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        /// <summary>
        /// Removes and reinserts every page at its own index inside BeginUpdate/EndUpdate, so page
        /// order is unchanged; the ArrayList copy is needed because TabPages changes during the
        /// loop.
        /// </summary>
        public override void HandleDetailNotification(IGSPComponent detailFrame, GEPSDetailFrameNotification ANotification)
        {
            DevExpress.XtraTab.XtraTabPage CurrentTabpage = pcBillDetail.SelectedTabPage;
            pcBillDetail.BeginUpdate();
            try
            {
                ArrayList TabPages = new ArrayList(pcBillDetail.TabPages);
                int index;
                foreach (DevExpress.XtraTab.XtraTabPage page in TabPages)
                {
                    index = pcBillDetail.TabPages.IndexOf(page);
                    pcBillDetail.TabPages.Remove(page);
                    pcBillDetail.TabPages.Insert(index, page);
                }
                // Removing pages can move the selection, so the page selected before the loop is
                // restored.
                if (CurrentTabpage != null)
                {
                    pcBillDetail.SelectedTabPage = CurrentTabpage;
                }
            }
            finally
            {
                pcBillDetail.EndUpdate();
            }
        }

        private void OnLoadHTFieldValues()
        {
            // The node is optional; each child must carry Name and Value attributes, read as a
            // string and as text respectively.
            IXMLNode nodeValues = GetConfigNode("HTFieldValues", false);
            if (nodeValues != null)
            {
                for (int i = 0; i < nodeValues.Childs.Count; i++)
                {
                    IXMLNode node = nodeValues.Childs[i];
                    HTFieldValues.Add(GEPSClientUtils.ReadStrFromNodeAttr(this, node, "Name", null),
                                      GEPSClientUtils.ReadTextFromNodeAttr(this, node, "Value", null));
                }
            }
        }

        /// <summary>
        /// 加载详细信息页签配置
        /// </summary>
        private void OnLoadDetailInfoSettings()
        {
            // An empty or missing node leaves the list empty and acViewDetail keeps the designer's
            // VisibleExpr of "False".
            IXMLNode tmpNode = GetConfigNode("DetailInfoModuleCodes", false);

            if ((tmpNode != null) && (!string.IsNullOrEmpty(tmpNode.AsString)))
            {
                // Empty segments, such as those produced by a trailing ";", are kept as entries.
                string[] tmpStrArray = tmpNode.AsString.Split(';');
                for (int i = 0; i < tmpStrArray.Length; i++)
                {
                    _DetailInfoModuleCodes.Add(tmpStrArray[i]);
                }

                if (_DetailInfoModuleCodes.Count > 0)
                {
                    acViewDetail.VisibleExpr = "True";
                }
            }
        }

        /// <summary>
        /// Runs after base.OnLoadConfig so the module config is loaded before the two readers query
        /// it.
        /// </summary>
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            OnLoadHTFieldValues();
            OnLoadDetailInfoSettings();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The HT table is opened after the base data load, before OnAfterLoadData attaches
            // triggers to it.
            tblHT.Active();
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Registered with -1 so the state matches the HZDWID getter's not-found value until
            // OnAfterLoadData sets it.
            AddModuleStateField("HZDWID", "-1", TGSPDataType.dtInteger);//主合同状态项
            AddModuleStateField("DJLX", string.Empty, TGSPDataType.dtString);//主合同状态项
        }

        protected override void OnDetachTriggers()
        {
            // Mirrors the attaches in OnAfterLoadData, using the same handler objects and field
            // lists.
            if (string.Equals(ModuleCode, "MODULE.CLCGHT", StringComparison.OrdinalIgnoreCase))
            {
                TriggerInstaller.DetachAfterInsertRecordTrigger(BizDB.TableByName("CL_CGHT_MX"), _afterInsertCLCGMXRecordHandler, true);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblHT, GetSyncChildHTFields().Split(';'), _syncHT, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, GetSyncChildBillFields().Split(';'), _syncBill, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "BGJE", _syncBGJE, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "JE", _syncJE, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            #region 挂接同步触发器
            // Adds a model trigger only when GetNeedClearDetailView returns views.
            AttachClearDataTrigger();
            // Each sync trigger is attached only when its configured field list is not empty.
            if (!string.IsNullOrEmpty(GetSyncChildHTFields()))
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblHT, GetSyncChildHTFields().Split(';'), _syncHT, true, true);
            if (!string.IsNullOrEmpty(GetSyncChildBillFields()))
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, GetSyncChildBillFields().Split(';'), _syncBill, true, true);
            // BGJE and JE changes on bill rows go through the SyncJE instances, which may copy the
            // new value into HJJE.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "BGJE", _syncBGJE, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "JE", _syncJE, true, true);
            // Both state triggers on the XTDJ table end in CalculateAuditorFullEditAttachRight, so
            // either field change recomputes the attachment right.
            if (CurrentBill != null && CurrentBill.XTDJRecord != null)
            {
                if (_afterUpdateDistributeStateFieldTrigger == null)
                {
                    _afterUpdateDistributeStateFieldTrigger = new TGSPAfterUpdateFieldHandler(OnAfterUpdateDistributeStateField);
                }
                TriggerInstaller.AttachAfterUpdateFieldTrigger(CurrentBill.XTDJRecord.Table, "DJReported", _afterUpdateDistributeStateFieldTrigger, true, false);
            }
            if (CurrentBill != null && CurrentBill.XTDJRecord != null)
            {
                if (_afterUpdateReportStateFieldTrigger == null)
                {
                    _afterUpdateReportStateFieldTrigger = new TGSPAfterUpdateFieldHandler(OnAfterUpdateReportStateField);
                }
                TriggerInstaller.AttachAfterUpdateFieldTrigger(CurrentBill.XTDJRecord.Table, "DJDistributed", _afterUpdateReportStateFieldTrigger, true, false);
            }
            #endregion
            #region JE 同步
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "JE", _syncJE, true, true);
            #endregion
            // Stores the current HZDWID so module state expressions can read it.
            SetModuleStateValue("HZDWID", HZDWID);

            // Reads PreviousPageChildrenCount from the first _PageInfo record; without that table
            // the row-number offset is 0.
            if (BizModel != null && BizModel.FindTable("", "_PageInfo") != null)
            {
                _previousPageChildrenCount = BizModel.TableByName("_PageInfo", "").GetRecords(0).GetAsInteger("PreviousPageChildrenCount");
            }
            else
            {
                _previousPageChildrenCount = 0;
            }
            //bug37742 增加一个材料采购合同明细的After插入处理
            if (string.Equals(ModuleCode, "MODULE.CLCGHT", StringComparison.OrdinalIgnoreCase))
            {
                if (_afterInsertCLCGMXRecordHandler == null)
                {
                    _afterInsertCLCGMXRecordHandler = new TGSPAfterInsertRecordHandler(AfterInsertCLCGMXRecord);
                }
                TriggerInstaller.AttachAfterInsertRecordTrigger(BizDB.TableByName("CL_CGHT_MX"), _afterInsertCLCGMXRecordHandler, true, true);
            }
        }
        private void OnAfterUpdateDistributeStateField(IGSPField field, bool isExprUpdate)
        {
            CalculateAuditorFullEditAttachRight();
        }

        //bug37742
        private void AfterInsertCLCGMXRecord(IGSPRecord ARecord)
        {
            // A row inserted with CLID set gets CLLBID cleared; rows without CLID keep CLLBID.
            if (!ARecord.GetIsNull("CLID"))
            {
                ARecord.SetIsNull("CLLBID", true);
            }
        }
        private void OnAfterUpdateReportStateField(IGSPField field, bool isExprUpdate)
        {
            CalculateAuditorFullEditAttachRight();
        }

        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            // Skips rows inserted in any command mode other than dcmNormal.
            if (record == null || record.Table.Model.DoCommandMode != TGSPDoCommandMode.dcmNormal) return;

            // Static view of ZY_HTFL rows whose ~HTFLSXID.BizTypeID equals the module's BizTypeID;
            // it is used only if it holds exactly one row.
            IGSPView tmpView = BizModel.TableByName("ZY_HTFL", "").CreateStaticView(string.Format("~HTFLSXID.BizTypeID = {0}", Module.BizTypeID), null);

            //根据配置设置HTFLID
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcmNormal || record.FindField("PID") == null) return;
            // A row with a PID copies the configured bill fields from its source row, if
            // CanSyncBill allows it.
            if (!record.GetIsNull("PID") && !string.IsNullOrEmpty(GetSyncChildBillFields()) && CanSyncBill(record))
            {
                IGSPRecord tmpSourceRecord = record.GetMasterRecord("~PID");
                GEPSClientUtils.UpdateRecord(tmpSourceRecord, record, GetSyncChildBillFields());
            }
            // HTFieldValues run first, so a single-row ZY_HTFL match overwrites any HTFLID value
            // they set.
            AssignHTFieldValues(record.GetMasterRecord("~HTID"));
            if (tmpView.RecordCount == 1)
            {
                record.GetMasterRecord("~HTID").SetAsInteger("HTFLID", tmpView.GetRecords(0).ID);
            }
        }

        private void AssignHTFieldValues(IGSPRecord AHTRecord)
        {
            string varCode;
            IGSPField field;
            GSPDBVarCodeInfo varInfo;
            //按[HTFieldValues]设置HT表的其他字段值
            foreach (string fieldName in HTFieldValues.Keys)
            {
                // An unknown field name or an empty value aborts with a GEPSException.
                varCode = HTFieldValues[fieldName].Trim();
                field = AHTRecord.FindField(fieldName);
                if (field == null)
                    throw new GEPSException(string.Format("[{0}.HTFieldValues]中字段名[{1}]非法", Name, fieldName), -1);
                if (string.IsNullOrEmpty(varCode))
                    throw new GEPSException(string.Format("[{0}.HTFieldValues]中字段名[{1}]对应的字段值为空", Name, fieldName), -1);

                // Plain expressions are evaluated on the HT record itself. "@" codes are resolved
                // against a data source and applied only if parsing succeeds, the source has a
                // current record, and that record's table is the view's table; otherwise the field
                // is left unchanged.
                if (!varCode.StartsWith("@"))
                {
                    field.SetAsVariant(AHTRecord.EvalExpr(varCode).AsVariant);
                }
                else
                {
                    if (GSPDataSourceVarHandler.ParserDataSourceVarCode(
                        tblHT,
                        varCode,
                        out varInfo,
                        null)
                        && (varInfo.DataSource.CurrentRecord != null)
                        && (varInfo.View.ViewIntf != null)
                        && (varInfo.DataSource.CurrentRecord.Table == varInfo.View.ViewIntf.Table))
                    {
                        field.SetAsVariant(varInfo.DataSource.CurrentRecord.EvalExpr(varInfo.VarCode).AsVariant);
                    }
                }
            }
        }

        /// <summary>
        /// 需要清空的子级表格
        /// </summary>
        /// <returns></returns>
        protected virtual List<IGSPView> GetNeedClearDetailView()
        {
            // The default empty list means AttachClearDataTrigger adds nothing.
            return new List<IGSPView>();
        }

        private void AttachClearDataTrigger()
        {
            List<IGSPView> needClearView = GetNeedClearDetailView();
            if (needClearView != null && needClearView.Count > 0)
            {
                // Registers a GEPSClearDataTrigger on the HT table for field QYRQ with the
                // returned views and the condition HTPID<>Null.
                ModelTriggers.Add(new GEPSClearDataTrigger(tblHT.TableIntf,
                    new List<string>(new[] { "QYRQ" }), needClearView, null, null, @"HTPID<>Null"));
            }
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            base.OnBeforeInsertBill(index, record, ref canInsert);
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcmNormal) return;
            //根据DJID创建合同记录
            IGSPRecord tmpRecord = tblHT.NewRecord();
            tmpRecord.SetAsInteger("DJID", record.GetAsInteger("DJID"));
            tblHT.Append(tmpRecord);
            record.SetAsInteger("HTID", tmpRecord.ID);

            // Links to the root source rather than the selected row. Example: original A and
            // change B with PID=A; adding a change while B is selected gives PID=A and HTPID set
            // to A's HT record.
            if (_isOnNewBG)
            {
                IGSPRecord tmpHTRecord = dsBillList.CurrentRecord;
                if (!tmpHTRecord.GetIsNull("PID")) tmpHTRecord = tmpHTRecord.GetMasterRecord("~PID");//源单据记录
                record.SetAsInteger("PID", tmpHTRecord.ID);

                tmpHTRecord = dsBillList.CurrentRecord.GetMasterRecord("~HTID");
                if (!tmpHTRecord.GetIsNull("HTPID")) tmpHTRecord = tmpHTRecord.GetMasterRecord("~HTPID");//源合同记录
                tmpRecord.SetAsInteger("HTPID", tmpHTRecord.ID);

                // The new HT record starts with the source HT record's sync fields.
                GEPSClientUtils.UpdateRecord(tmpHTRecord, tmpRecord, GetSyncChildHTFields());

                tmpHTRecord = dsBillList.CurrentRecord.GetMasterRecord("~DJID");
                tblXTDJ.FindByID(record.GetAsInteger("DJID"));
            }
        }

        public override bool BrowseBill(List<int> billIDList, bool canEdit, bool singleBill, string billContext = "", bool forceToolbar = false)
        {
            bool reVal = false;
            reVal = base.BrowseBill(billIDList, canEdit, singleBill, billContext, forceToolbar);
            // A billContext of "ZFFS" opens the tsZFFS tab, but only if that page is visible.
            if (!string.IsNullOrEmpty(billContext) && billContext.Equals("ZFFS") && tsZFFS.PageVisible)
            {
                pcBillDetail.SelectedTabPage = tsZFFS;
            }
            return reVal;
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // Runs only when saving is still allowed, the module is not browsing, and a bill is
            // current.
            if (canSave && DataStateModulePream != DataState.dsBrowse && !CurrentBill.IsEmpty)
            {
                bool logCommand1 = false;
                bool logCommand2 = false;
                // If the bill row has a JE field, its value is copied into the HT record's HTJE.
                if (CurrentBill.DataRecord.FindField("JE") != null)
                {
                    IGSPRecord tmpRecord = CurrentBill.DataRecord.GetMasterRecord("~HTID");
                    tmpRecord.SetAsFloat("HTJE", CurrentBill.DataRecord.GetAsFloat("JE"));
                    logCommand1 = true;
                }
                IGSPTable htfjTable = this.BizDB.FindTable(CHTFJTableName);
                if (htfjTable != null)
                {
                    GEPSChangeLog changeLog = GEPSChangeLogBuilder.BuildFromGSPCommandLog(((GEPSSubModel)this.BizModel).CommandLog.CommandLog);
                    GEPSTableChangeLog tableChangeLog = changeLog.Find(CHTFJTableName);
                    if (tableChangeLog != null)
                    {
                        for (int i = 0; i < tableChangeLog.Count; i++)
                        {
                            GEPSRecordChangeType type = tableChangeLog[i].ChangeType;
                            if (type == GEPSRecordChangeType.Update)
                            {
                                // Updates whose only changed field is HasFullEditAttachRight are
                                // not stamped; any update with another changed field gets SJC set
                                // to server time as an OLE date.
                                if (!(tableChangeLog[i].Count == 1 && string.Equals(tableChangeLog[i][0].FieldName, "HasFullEditAttachRight", StringComparison.OrdinalIgnoreCase)))
                                {
                                    htfjTable.Locate("HTFJID", tableChangeLog[i].RecordID).SetAsFloat("SJC",
                                        GEPSClientRuntime.ServerDateTime.ToOADate());
                                    logCommand2 = true;
                                }
                            }
                        }
                    }
                }
                // LogCommand is called only when this method changed data itself.
                if (logCommand1 || logCommand2)
                {
                    LogCommand();
                }
            }
                
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
        }


        /// <summary>
        /// 是否需要合同对应的附件
        /// </summary>
        /// <returns></returns>
        private bool NeedHTFJDetailFrame()
        {
            // Defaults to true, so the HT attachment frame is used unless the config turns it off.
            return GetConfigBoolVal("NeedHTFJDetailFrame", true);
        }

        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        {
            if (NeedHTFJDetailFrame())
            {
                return new GEPSHTFJDetailFrame();
            }
            return base.CreateFJDetailFrame();
        }
        protected virtual void OnViewDetail()
        {
            // Uses the HTID of the current bill list row.
            GEPSHTDetailInfoForm.Execute(this, this, _DetailInfoModuleCodes, dsBillList.GetAsInteger("HTID"));
        }
        #endregion 触发器

        #region 组件事件句柄

        private void grgBillInfo_BeginBindEvents(object sender, EventArgs e)
        {
            // The rule file always comes from MODULE.HT's config, whatever ModuleCode is, and is
            // merged before the grid binds events.
            MergeRGFRules(((GEPSRecordGrid)sender).GridSetting, GEPSClientUtils.GetConfigFile("MODULE.HT", @"BillInfoRules.RGF"));
        }
        private void ggBillList_BeginBindEvents(object sender, EventArgs e)
        {
            MergeGSFRules(((GEPSGrid)sender).GridSetting, GEPSClientUtils.GetConfigFile("MODULE.HT", @"BillListRules.GSF"));         
        }
        protected virtual void acNewHTBG_Executing(object sender, EventArgs e)
        {
            // The flag is reset in finally, so a failing insert does not leave later plain inserts
            // linked to a source.
            _isOnNewBG = true;
            try
            {
                acNew.ExecuteTarget(sender);
            }
            finally
            {
                _isOnNewBG = false;
            }
            // LogCommand runs after the flag is cleared; the bill info is shown only if acNew
            // reports success.
            LogCommand();
            if (acNew.Successed) ShowBillInfo();
        }

        protected virtual void acNewHTBG_Updating(object sender, EventArgs e)
        {
            // Skipped while the model is updating; the same guard is used in
            // acViewDetail_Updating.
            if (ModelInUpdate()) return;
            // Besides the EnableExpr state, requires nothing pending to save and CanAddHTBG.
            acNewHTBG.Enabled = acNewHTBG.EnableState && !CanSave() && CanAddHTBG();
        }

        protected override string GetExpression(string filter)
        {
            // Every "@" becomes HJJE, e.g. "@>100" becomes "HJJE>100".
            return filter.Replace("@", "HJJE");
        }

        private void acViewDetail_Executing(object sender, EventArgs e)
        {
            OnViewDetail();
        }

        private void acViewDetail_Updating(object sender, EventArgs e)
        {
            if (ModelInUpdate()) return;
            // Enabled only for a current row with a null PID and no unsaved changes.
            acViewDetail.Enabled = acViewDetail.EnableState && dsBillList.CurrentRecord != null
                && dsBillList.GetIsNull("PID") && !HasDataChanged();
        }

        private bool ModelInUpdate()
        {
            return BizModel != null && BizModel.InUpdate();
        }

        private void acDistribute_Updating(object sender, EventArgs e)
        {
            // ANDs the existing Enabled value with CanDistribute.
            acDistribute.Enabled = acDistribute.Enabled && CanDistribute();
        }

        private void c1pmBillList_Popup(object sender, EventArgs e)
        {
            // Walks backwards so removing a link does not shift the links still to be checked;
            // failures while removing are ignored.
            for (int i = c1pmBillList.CommandLinks.Count; i > 0; i--)
            {
                C1CommandLink link = c1pmBillList.CommandLinks[i - 1];
                if (GrandStrUtils.SameText(link.Command.Text, GridContextMenuAspectOriented.SContextMenuExpandAllCaption, true)
                    || GrandStrUtils.SameText(link.Command.Text, GridContextMenuAspectOriented.SContextMenuCollapseAllCaption, true)
                    || GrandStrUtils.SameText(link.Command.Text, GridContextMenuAspectOriented.SContextMenucExpandCaption, true))
                {
                    try
                    {
                        c1pmBillList.CommandLinks.Remove(link);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion 组件事件句柄
        #region 数据同步处理

        protected override bool IsSatisfyRelevantHT()
        {
            // True when ModuleCode contains any of the eight listed type codes.
            return ModuleCode.Contains(GEPSModelTypes.DJ_CLCGHT) || ModuleCode.Contains(GEPSModelTypes.DJ_JXGZHT)
                || ModuleCode.Contains(GEPSModelTypes.DJ_SGHT) || ModuleCode.Contains(GEPSModelTypes.DJ_CLZLHT)
                || ModuleCode.Contains(GEPSModelTypes.DJ_JXZLHT) || ModuleCode.Contains(GEPSModelTypes.DJ_SHGYHT)
                || ModuleCode.Contains(GEPSModelTypes.DJ_LWFBHT) || ModuleCode.Contains(GEPSModelTypes.DJ_ZYFBHT);
        }

        /// <summary>
        /// Copies the changed field's value into HJJE on the same record. As wired, BGJE copies
        /// when CanSyncBGJE holds, and JE copies when CanSyncJE holds.
        /// </summary>
        private class SyncJE : IGSPAfterUpdateFieldEvent
        {
            public CanSyncBGJEHandler ACanSyncBGJEHandler;
            public CanSyncJEHandler ACanSyncJEHandler;

            #region IGSPAfterUpdateFieldEvent 成员

            public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
            {
                // Example: in a module where CanSyncBGJE holds, setting BGJE to 500 sets HJJE to
                // 500.
                if (ACanSyncBGJEHandler != null && ACanSyncBGJEHandler())
                {
                    AField.Record.SetAsFloat("HJJE", AField.Record.GetAsFloat(AField.FieldName));
                    return;
                }
                if (ACanSyncJEHandler != null && ACanSyncJEHandler())
                {
                    AField.Record.SetAsFloat("HJJE", AField.Record.GetAsFloat(AField.FieldName));
                }
            }

            #endregion IGSPAfterUpdateFieldEvent 成员
        }

        /// <summary>
        /// After a field changes, finds rows of the same table whose PID equals the changed
        /// record's ID and copies the value to each one the predicate accepts; only direct children
        /// are reached.
        /// </summary>
        private class Sync : IGSPAfterUpdateFieldEvent
        {
            public CanSyncBillHandler ACanSyncFunc;

            #region IGSPAfterUpdateFieldEvent 成员

            public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
            {
                IGSPRecordList tmpRecords = AField.Record.Table.CreateRecordList(
                    string.Format("PID={0}", AField.Record.ID), null);
                for (int i = 0; i < tmpRecords.Count; i++)
                {
                    if (ACanSyncFunc(tmpRecords[i]))
                    {
                        tmpRecords[i].SetValue(AField.FieldName, AField.AsVariant);
                    }
                }
            }

            #endregion IGSPAfterUpdateFieldEvent 成员
        }

        /// <summary>
        /// Signature of the per-row predicate used by Sync.
        /// </summary>
        public delegate bool CanSyncBillHandler(IGSPRecord record);
        public delegate bool CanSyncBGJEHandler();
        public delegate bool CanSyncJEHandler();

        private Sync _syncHT;
        private Sync _syncBill;
        private SyncJE _syncBGJE;
        private SyncJE _syncJE;

        private bool CanSyncJE()
        {
            // JE copying needs a current bill-list row and one of the three listed module types.
            return dsBillList.CurrentRecord != null && (
                   ModuleCode.Contains(GEPSModelTypes.DJ_SGHT)
                || ModuleCode.Contains(GEPSModelTypes.DJ_ZYFBHT)
                || ModuleCode.Contains(GEPSModelTypes.DJ_LWFBHT));
        }

        /// <summary>
        /// BGJE copying applies to the related types except the three that use JE, so the two
        /// SyncJE conditions never hold together.
        /// </summary>
        private bool CanSyncBGJE()
        {
            return IsSatisfyRelevantHT() &&
                !ModuleCode.Contains(GEPSModelTypes.DJ_SGHT) &&
                !ModuleCode.Contains(GEPSModelTypes.DJ_ZYFBHT) &&
                !ModuleCode.Contains(GEPSModelTypes.DJ_LWFBHT);
        }
        #endregion

        protected override void OnBeforeActive(CancelEventArgs e)
        {
            base.OnBeforeActive(e);
            // Sets TreeGridPaging before activation completes.
            smModule.Arguments.SetValue<bool>("TreeGridPaging", true);
        }

        private int _previousPageChildrenCount;
        private void ggBillList_CustomRowNo(object sender, GEPSGridCustomRowNoEventArgs e)
        {
            // Example: Row 12, DataRowOffset 10, previous-page children 5 gives 12 - 10 + 1 + 5 =
            // 8.
            e.Row = e.Row - e.Grid.DataRowOffset + 1 + _previousPageChildrenCount;
        }
    }
}
