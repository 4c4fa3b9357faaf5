/*
 * Manages a bill whose creation is tied to a year and month period. It can also create, and later
 * delete, companion documents in other modules listed in configuration. OnBeforeInsertBill builds
 * the progress form, fixes the period on the new record and runs the creation checks. OnNew then
 * runs InitNewData, which creates the configured documents and loads default rows from a submodel.
 * The IDs of created documents are kept per module code in FCreatedTzdIds. Before a cancel, save
 * or failed save, they are turned into a delete list in FDeleteTzdIds, and DeleteTZD removes each
 * listed document through a hidden module frame. Detail tabs are dropped or rebuilt according to
 * boolean properties found on the detail frames at runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.Business.Modules.JSTZD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using DevExpress.XtraTab;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSTZBillFrame : GEPSBillFrame
    {

        /// <summary>
        /// Progress form created in OnBeforeInsertBill with GetNewEventCount() steps;
        /// OnBeforeInsertBill, AutoCreateTZDs and InitNewData advance it, and OnNew ends it, so it
        /// must exist before OnNew runs.
        /// </summary>
        protected GEPSTZProcessForm _process;

        /// <summary>
        /// Module codes from the comma-separated AutoCreateJSTZDs setting. Splitting an empty
        /// string yields one empty entry, so Count is at least 1 after OnLoadConfig and the Count
        /// &gt; 0 checks pass; empty codes are skipped where each code is processed.
        /// </summary>
        private List<string> FAutoCreateJSTZDs;
        /// <summary>
        /// Per module code, the IDs returned by AutoNewJSTZD for the bill being created; cleared
        /// when AutoCreateTZDs starts and after every save or failed save.
        /// </summary>
        private Dictionary<string, List<int>> FCreatedTzdIds;
        /// <summary>
        /// Per module code, the IDs DeleteTZD will remove. DeleteTZD indexes it directly, so
        /// SetDeleteTzdIds or DeleteNonRefTZDs must fill it for each non-empty code before any
        /// delete pass.
        /// </summary>
        private Dictionary<string, List<int>> FDeleteTzdIds;
        /// <summary>
        /// OnAfterLoadData runs on every load; this flag keeps the tab-change handler from being
        /// attached more than once.
        /// </summary>
        private bool _hasHookSelectedPageChanged;
        private IContainer components;
        /// <summary>
        /// DJID of the bill whose companion documents may be deleted; -1 means none. It is set in
        /// OnNew and OnBeforeDelete and reset after cancel, save or failed save.
        /// </summary>
        private int FDeleteTzdForBillId = -1;

        public GEPSTZBillFrame()
        {
            InitializeComponent();
            FCreatedTzdIds = new Dictionary<string, List<int>>();
            FDeleteTzdIds = new Dictionary<string, List<int>>();
            acNew.Tag = Int32.MinValue;
        }

        /// <summary>
        /// When true, OnNew skips default-data loading and document creation, OnCancel skips
        /// deletion, and the value is published as module state.
        /// </summary>
        public virtual bool ManualMode
        {
            get { return false; }
        }

        /// <summary>
        /// When true, the period comes from CycleYear/CycleMonth instead of the selection editor,
        /// CheckCBKMGJ is skipped and AutoCreateTZDs and InitNewData post no progress steps.
        /// </summary>
        public virtual bool IsAutoNewTZ { get; set; }
        protected virtual int CycleMonth { get; set; }
        protected virtual int CycleYear { get; set; }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            var sAutoCreateJSTZDs = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode,
                "AutoCreateJSTZDs",
                "");
            FAutoCreateJSTZDs = new List<string>(sAutoCreateJSTZDs.Split(','));
        }

        /// <summary>
        /// Looks the code up in the deploy table's Code column and returns its Name; when no row
        /// matches, the code itself is returned. Used only for progress text.
        /// </summary>
        private string getJSTZDModuleName(string AModuleCode)
        {
            Braletor.GSP.Core.IGSPRecord record = GEPSClientRuntime.Session.ModuleDeployTable.Locate("Code",
                AModuleCode);
            if (record != null)
            {
                return record.GetAsString("Name");
            }
            return AModuleCode;
        }

        /// <summary>
        /// Runs first inside InitNewData, so the companion documents exist before the default-data
        /// query is issued.
        /// </summary>
        protected virtual void OnBeforeInitNewData()
        {
            // Auto create jstzds.
            if (FAutoCreateJSTZDs.Count > 0 && !ManualMode)
            {
                AutoCreateTZDs();
            }
        }
        protected virtual void OnInitNewData(Braletor.GSP.Core.IGSPModel ANewDataModel)
        {
        }

        /// <summary>
        /// Default data is loaded only outside manual mode; the finally block closes the progress
        /// form even if loading or logging throws.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            if (!ManualMode)
            {
                try
                {
                    InitNewData();
                    LogCommand();
                }
                finally
                {
                    // _process.End is called here even in auto mode, where Start may never have
                    // been called on it.
                    if (needShowProcess())
                    {
                        _process.End();
                    }
                }
            }
            
            //记录bilID，撤销时删除对应的TZD
            FDeleteTzdForBillId = CurrentBill.DJID;
        }

        /// <summary>
        /// With the setting "A,B", Count is 2 and the result is 1 + 2 + 1 = 4 progress steps; an
        /// empty setting still counts one code, giving 3.
        /// </summary>
        protected virtual int GetNewEventCount()
        {
            // 新增时结转期间的词条 + 自动新增TZD的词条个数 + 自动生成默认数据
            return 1 + FAutoCreateJSTZDs.Count + 1;
        }

        /// <summary>
        /// Gates the Start, Step and End calls in this class except in AutoCreateTZDs, which steps
        /// whenever IsAutoNewTZ is false without consulting it.
        /// </summary>
        protected virtual bool needShowProcess()
        {
            return true;
        }

        protected override void OnBeforeInsertBill(int AIndex, Braletor.GSP.Core.IGSPRecord ARecord, ref bool ACanInsert)
        {
            
            // The progress form is rebuilt on every insert attempt, before the command-mode check,
            // so OnNew always has one to end.
            _process = new GEPSTZProcessForm(GetNewEventCount(), 1000);
            // Outside Normal command mode, period setup and all checks are skipped, ACanInsert
            // keeps its incoming value and the base handler is not called.
            if (BizModel.ModelIntf.DoCommandMode != Braletor.GSP.Core.TGSPDoCommandMode.Normal)
            {
                return;
            }
            if (IsAutoNewTZ)
            {
                ARecord.SetAsInteger("NF", CycleYear);
                ARecord.SetAsInteger("YF", CycleMonth);
            }
            else
            {
                // The cycle editor edits this record in place, and its Activate result decides
                // whether insertion goes on. If no editor is created, ACanInsert stays as passed
                // in and the record's current NF/YF are used.
                using (GEPSEditor editor = GEPSEditor.CreateEditor(Module, this, "edtrSelectCycle", null))
                {
                    if (editor != null)
                    {
                        ((GEPSModifyFieldEditor)editor).EditRecord = ARecord;
                        ACanInsert = editor.Activate();
                    }
                }
                // The period is copied back before the cancel check, so a cancelled dialog still
                // overwrites CycleYear/CycleMonth with whatever the record holds.
                CycleYear = ARecord.GetAsInteger("NF");
                CycleMonth = ARecord.GetAsInteger("YF");
            }
            if (!ACanInsert)
            {
                return;
            }
            // Checks run in order, each only if the previous one passed: CheckCanCreateTZ, then
            // CheckCBKMGJ for interactive non-manual inserts.
            ACanInsert = CheckCanCreateTZ(CycleYear, CycleMonth);
            if (ACanInsert && !IsAutoNewTZ && !ManualMode)
            {
                if ( needShowProcess () )
                {
                    _process.Start("检查科目挂接");
                }
                ACanInsert = CheckCBKMGJ(CycleYear, CycleMonth);
            }
            if (ACanInsert)
            {
                // JSRQ is stored as an OLE Automation date double derived from the period. The
                // base handler runs only when every check passed.
                ARecord.SetAsFloat("JSRQ", GEPSCBBizUtils.GetJSRQ(CycleYear, CycleMonth).ToOADate());
                base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            }
        }

        /// <summary>
        /// 新增时需要检查科目挂接情况.
        /// </summary>
        protected virtual bool CheckCBKMGJ(int AYear, int AMonth)
        {
            // Default accepts every period.
            return true;
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            //撤销时删除TZDIDs
            if (FAutoCreateJSTZDs.Count > 0 && !ManualMode && FDeleteTzdForBillId != -1)
            {
                // SetDeleteTzdIds must run first because DeleteAutoCreatedTZDs deletes only what
                // it places in FDeleteTzdIds.
                SetDeleteTzdIds();
                DeleteAutoCreatedTZDs();
                FDeleteTzdForBillId = -1;
            }
        }

        protected override void OnBeforeDelete(IGSPRecordList deleteRecords, ref bool canDelete)
        {
            base.OnBeforeDelete(deleteRecords, ref canDelete);
            // Recording the bill ID here lets SetDeleteTzdIds in OnBeforeSave find the companion
            // documents of the bill being deleted.
            FDeleteTzdForBillId = CurrentBill.DJID;
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // The delete list is built before saving so that OnAfterSave and the failure path in
            // OnSave can use it.
            SetDeleteTzdIds();
        }

        protected override IGEPSArguments OnSave(GEPSArguments arguments)
        {
            try
            {
                // On a server error, the prepared list and any non-referenced documents are
                // deleted and state is reset. One specific server message is replaced by a
                // friendlier exception with the same code; other errors are rethrown with their
                // stack intact.
                return base.OnSave(arguments);
            }
            catch(GEPSServerException exception)
            {
                //保存失败时删除生成的TZD
                if (FAutoCreateJSTZDs.Count > 0)
                {
                    DeleteAutoCreatedTZDs();
                    DeleteNonRefTZDs();
                    FDeleteTzdForBillId = -1;
                    FCreatedTzdIds.Clear();
                }

                if (exception.Message == "引用了一条不存在的记录，无法保存")
                {                   
                    GEPSException exceptionTip = new GEPSException("数据已过期，请重新打开模块或执行刷新", exception.Code);
                    throw exceptionTip;
                }
                else
                {
                    throw;
                }
            }                      
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);

            if (FAutoCreateJSTZDs.Count > 0)
            {
                // After an insert, documents listed by SetDeleteTzdIds during OnBeforeSave are
                // removed. DeleteNonRefTZDs then clears and refills the list, so it must come
                // second.
                if (DataStateModulePream == DataState.Insert)
                {
                    DeleteAutoCreatedTZDs();
                }
                DeleteNonRefTZDs();
            }

            FDeleteTzdForBillId = -1;
            FCreatedTzdIds.Clear();
        }

        protected virtual string GetDeleteTzdIdModelName()
        {
            // Name of the query used by SetDeleteTzdIds; the empty default fails its debug assert,
            // so subclasses that use auto-created documents return a real name.
            return "";
        }

        /// <summary>
        /// For each non-empty code, runs the same named query filtered by FDeleteTzdForBillId and
        /// collects the DJID column of its Result table. The module code itself is not passed to
        /// the query.
        /// </summary>
        private void SetDeleteTzdIds()
        {
            FDeleteTzdIds.Clear();

            foreach (string jstzdModuleCode in FAutoCreateJSTZDs)
            {
                if (!String.IsNullOrEmpty(jstzdModuleCode))
                {
                    string modelName = GetDeleteTzdIdModelName();
                    GSPDebug.Assert(!String.IsNullOrEmpty(modelName), "");

                    GEPSSubModel subModel = new GEPSSubModel() { PersistentValue = modelName };
                    GEPSDBUtils.AddIntegerFilterParameter(subModel, "DJID", FDeleteTzdForBillId, true);
                    // The NewTZDIDs filter is added only for codes that produced IDs in this
                    // session.
                    if (FCreatedTzdIds.ContainsKey(jstzdModuleCode) && FCreatedTzdIds[jstzdModuleCode].Count > 0)
                    {
                        GEPSDBUtils.AddIntegerListFilterParameter(subModel, "NewTZDIDs",
                            FCreatedTzdIds[jstzdModuleCode], true);
                    }
                    subModel.Active();

                    IGSPRecordList list = subModel.TableByName("Result").CreateRecordList();

                    // Dictionary.Add throws on a repeated key, so each non-empty code may appear
                    // only once in the setting.
                    FDeleteTzdIds.Add(jstzdModuleCode, new List<int>());
                    foreach (IGSPRecord record in list)
                    {
                        FDeleteTzdIds[jstzdModuleCode].Add(record.GetAsInteger("DJID"));
                    }
                }
            }
        }

        private void AutoCreateTZDs()
        {
            FCreatedTzdIds.Clear();
            // The IDs of earlier attempts are cleared first, so only documents from this creation
            // are recorded.
            foreach (string jstzdModuleCode in FAutoCreateJSTZDs)
            {   
                if (!IsAutoNewTZ )
                {
                    _process.Step(string.Format("自动生成{0}", getJSTZDModuleName(jstzdModuleCode)));  
                }
                AddTZD(jstzdModuleCode);
            }
        }

        private void DeleteAutoCreatedTZDs()
        {
            // Deletes whatever FDeleteTzdIds currently holds for each code; it queries nothing
            // itself.
            foreach (string jstzdModuleCode in FAutoCreateJSTZDs)
            {
                DeleteTZD(jstzdModuleCode);
            }
        }

        /// <summary>
        /// For each code, queries documents of that module and the current organisation that are no
        /// longer referenced, then deletes them at once. The list is rebuilt per code before each
        /// DeleteTZD call.
        /// </summary>
        private void DeleteNonRefTZDs()
        {
            FDeleteTzdIds.Clear();

            foreach (string jstzdModuleCode in FAutoCreateJSTZDs)
            {
                GEPSSubModel subModel = new GEPSSubModel() { PersistentValue = "Module.GetNonRefTZDs" };
                GEPSDBUtils.AddStringFilterParameter(subModel, "ModuleCode", jstzdModuleCode, false, true);
                GEPSDBUtils.AddIntegerFilterParameter(subModel, "BZJGID", ModuleContext.OrgID, true);
                subModel.Active();

                IGSPRecordList list = subModel.TableByName("Result").CreateRecordList();
                FDeleteTzdIds.Add(jstzdModuleCode, new List<int>());
                foreach (IGSPRecord record in list)
                {
                    FDeleteTzdIds[jstzdModuleCode].Add(record.GetAsInteger("DJID"));
                }
                DeleteTZD(jstzdModuleCode);
            }
        }

        /// <summary>
        /// Opens the target module as a hidden frame, switches it into auto mode before activation
        /// and asks it to create documents for the date. The date is computed from the cycle and
        /// the CBZZQ and CBZLW system options. The frame is disposed when the using block ends.
        /// </summary>
        private void AddTZD(string moduleCode)
        {
            if (string.IsNullOrEmpty(moduleCode))
            {
                return;
            }
            IGEPSFrame frame = GEPSModuleUtils.CreateModuleByModuleCode(this, moduleCode, ModuleContext, false);
            using (GEPSModuleFrame autoFrame = (GEPSModuleFrame)frame)
            {
                IJSTZDProxy proxy = (IJSTZDProxy)autoFrame;
                proxy.IsAutoNewTZD = true;
                autoFrame.Active();

                var jsrq =
                      GEPSUtils.GetCBZTJRQ(CycleYear, CycleMonth, FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsInteger("CBZZQ"),
                          FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("CBZLW"));
                // Add throws if the same code is processed twice before FCreatedTzdIds is cleared.
                FCreatedTzdIds.Add(moduleCode, proxy.AutoNewJSTZD(jsrq, Module.BizType));
            }
        }

        private void DeleteTZD(string moduleCode)
        {
            // The empty-code check runs first so that empty codes never index FDeleteTzdIds; codes
            // with no IDs skip opening a frame.
            if (string.IsNullOrEmpty(moduleCode) || FDeleteTzdIds[moduleCode].Count <= 0)
            {
                return;
            }
            IGEPSFrame frame = GEPSModuleUtils.CreateModuleByModuleCode(this, moduleCode, ModuleContext, false);
            using (GEPSModuleFrame autoFrame = (GEPSModuleFrame)frame)
            {
                IJSTZDProxy proxy = (IJSTZDProxy)autoFrame;
                // Both filters are set on the frame's model before Active(), so they apply to the
                // load that ClearAllTZD then acts on.
                GEPSDBUtils.AddIntegerListFilterParameter((GEPSSubModel)(object)autoFrame.BizModel, "TZDIDs",
                    FDeleteTzdIds[moduleCode], true);
                GEPSDBUtils.AddBooleanFilterParameter((GEPSSubModel)(object)autoFrame.BizModel, "IsDeleteAutoCreatedTZDs",
                    true, true);
                autoFrame.Active();
                proxy.ClearAllTZD();
            }
        }

        /// <summary>
        /// Passes the bill type and the period and JSRQ written by OnBeforeInsertBill to the
        /// default-data query; subclasses may add parameters.
        /// </summary>
        protected virtual void AddNewDataParameter(GEPSSubModel ASubModel)
        {
            GEPSDBUtils.AddStringFilterParameter(ASubModel, "BizType", Module.BizType, false, true);
            GEPSDBUtils.AddIntegerFilterParameter(ASubModel, "NF", CurrentBill.DataRecord.GetAsInteger("NF"), true);
            GEPSDBUtils.AddIntegerFilterParameter(ASubModel, "YF", CurrentBill.DataRecord.GetAsInteger("YF"), true);
            GEPSDBUtils.AddDateTimeFilterParameter(ASubModel, "JSRQ", CurrentBill.DataRecord.GetAsFloat("JSRQ"), true);
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // The field is declared here with the current value, and OnAfterLoadData refreshes it
            // after each load.
            AddModuleStateField("ManualMode", ManualMode.ToString(), TGSPDataType.Boolean);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            SetModuleStateValue("ManualMode", ManualMode);
            if (!_hasHookSelectedPageChanged)
            {
                pcBillDetail.SelectedPageChanged += new TabPageChangedEventHandler(pcBillDetail_SelectedPageChanged);
                _hasHookSelectedPageChanged = true;
            }
        }

        protected override void OnLoadDataBeforeRecordChanged()
        {
            base.OnLoadDataBeforeRecordChanged();
            // Frames whose NeedShow is false are removed before the new record is bound.
            RemoveDetailFrames();
        }

        /// <summary>
        /// Works in two passes: it collects frames while indexing DetailFrames, then removes them,
        /// so removal never shifts the indices being read. Frames without a bool NeedShow property
        /// are kept.
        /// </summary>
        private void RemoveDetailFrames()
        {
            // Get all frame to be removed.
            List<GEPSDetailFrame> dellist = new List<GEPSDetailFrame>();
            for (int i = 0; i < DetailFrames.Count; i++)
            {
                GEPSDetailFrame detailframe = DetailFrames[i];
                System.Reflection.PropertyInfo pro = detailframe.GetType().GetProperty("NeedShow");
                if (pro != null && pro.PropertyType == typeof(bool))
                {
                    bool val = (bool)pro.GetValue(DetailFrames[i], null);
                    if (!val)
                    {
                        dellist.Add(detailframe);
                    }
                }
            }

            // Remove the detailframes.
            foreach (GEPSDetailFrame control in dellist)
            {
                // Each frame removed here is expected to sit inside an XtraTabPage, because page
                // is used without a null check.
                XtraTabPage page = FindParentTabPage(control);
                // Remove related taboage.
                page.TabControl.TabPages.Remove(page);
                DetailFrames.Remove(control);
                // The page is detached from the tab control and the frame from DetailFrames before
                // being finished and disposed. The page is disposed last.
                control.Done();
                control.Owner = null;
                control.Dispose();
                page.Dispose();
            }
            // Active first tabpage.
            if (pcBillDetail.TabPages.Count > 0)
            {
                // Reselects the first remaining tab, since the selected one may have been removed.
                pcBillDetail.SelectedTabPage = pcBillDetail.TabPages[0];
            }
        }

        private XtraTabPage FindParentTabPage(Control ctl)
        {
            // Walks up the parent chain and returns the nearest XtraTabPage ancestor, or null when
            // there is none.
            Control p = ctl.Parent;

            while (p != null)
            {
                if (p is XtraTabPage)
                {
                    return p as XtraTabPage;
                }
                p = p.Parent;
            }
            return null;
        }

        protected virtual bool CheckCanCreateTZ(int AYear, int AMonth)
        {
            // Default allows any period.
            return true;
        }

        private IGSPModel FetchInitNewDataModel()
        {
            // The query ID comes from the InitNewDataSubModelID setting, defaulting to ConfigPath
            // plus ".InitNewData"; for a ConfigPath of "M" that is "M.InitNewData".
            GEPSSubModel subModel = new GEPSSubModel()
            {
                Owner = this,
                PersistentValue = GetConfigStrVal("InitNewDataSubModelID",
                    String.Format("{0}.InitNewData", ConfigPath))
            };
            AddNewDataParameter(subModel);
            subModel.Active();
            return subModel.ModelIntf;
        }

        /// <summary>
        /// 对数据集进行新增处理
        /// </summary>
        private void InitNewData()
        {
            // Companion documents are created before the default data is fetched.
            OnBeforeInitNewData();

            if (!IsAutoNewTZ && needShowProcess())
            {
                _process.Step("生成默认数据");  
            }
            IGSPModel newDataModel = FetchInitNewDataModel();
            if (newDataModel != null)
            {
                OnInitNewData(newDataModel);
                // Rows of the RelatedBills table are copied as link records onto the current bill.
                MarkJZBill(newDataModel.TableByName("RelatedBills"));
            }
        }

        // Create markeditor for TZBill.
        protected void MarkJZBill(IGSPTable ARelatedBillTable)
        {
            // Copies each related-bill row into DJJZMX using the field string built from the
            // current bill; for DJID 57 the string is "DJID;JZDJID=57".
            GEPSClientUtils.CopyRecords(ARelatedBillTable.CreateRecordList(), BizModel.TableByName("DJJZMX"),
                String.Format("DJID;JZDJID={0}", CurrentBill.DJID));
        }

        /// <summary>
        /// For each detail frame that has a bool property with the given name set to true, reloads
        /// it if it is a mirror detail frame; other frames are left alone.
        /// </summary>
        public void UpdateNeedReloadDataDetailFrame(string notifyDetailFramePropertyName)
        {
            for (int i = 0; i < DetailFrames.Count; i++)
            {
                GEPSDetailFrame detailframe = DetailFrames[i];
                System.Reflection.PropertyInfo prop = detailframe.GetType().GetProperty(notifyDetailFramePropertyName);
                if (prop != null && prop.PropertyType == typeof(bool))
                {
                    bool needReload = (bool)prop.GetValue(detailframe, null);
                    if (needReload && detailframe is GEPSBillMirrorDetailFrame)
                    {
                        ((GEPSBillMirrorDetailFrame)detailframe).ReloadMirrorModel();
                    }
                }
            }
        }

        void pcBillDetail_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // If the frame need rebuild on selected-page-changed build it.
            GEPSDetailFrame detailFrame = FindChildDetailFrame(pcBillDetail.SelectedTabPage);
            // Only a frame with a bool NeedRebuildOnSelected property set to true is rebuilt;
            // frames without it are left as they are.
            if (detailFrame != null)
            {
                System.Reflection.PropertyInfo pro = detailFrame.GetType().GetProperty("NeedRebuildOnSelected");
                if (pro != null && pro.PropertyType == typeof(bool))
                {
                    bool val = (bool)pro.GetValue(detailFrame, null);
                    if (val)
                    {
                        detailFrame.Rebuild();
                    }
                }
            }
        }

        private GEPSDetailFrame FindChildDetailFrame(Control ctl)
        {
            // A null tab page, as when no tab is selected, yields null.
            if (ctl == null)
            {
                return null;
            }
            Control.ControlCollection controls = ctl.Controls;

            // Depth-first search: each child is tested, then searched into, before the next
            // sibling, and the first GEPSDetailFrame found is returned.
            for (int i = 0; i < controls.Count; i++)
            {
                if (controls[i] is GEPSDetailFrame)
                    return (GEPSDetailFrame)controls[i];
                GEPSDetailFrame found = FindChildDetailFrame(controls[i]);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">若为true，则表示要释放托管资源和非托管资源；
        /// 若为false，则表示要释放非托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows 窗体设计器生成的代码"

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSTZBillFrame));
            pnlBillHeader.SuspendLayout();
            ((ISupportInitialize)(this.spStrech)).BeginInit();
            spStrech.SuspendLayout();
            wpWorkSpace.SuspendLayout();
            tsBillList.SuspendLayout();
            tsBillInfo.SuspendLayout();
            ((ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((ISupportInitialize)(this.dkModule)).BeginInit();
            dkModule.SuspendLayout();
            ((ISupportInitialize)(this.alModule)).BeginInit();
            SuspendLayout();
            // 
            // pnlBillHeader
            // 
            pnlBillHeader.Size = new Size(758, 172);
            // 
            // alModule
            // 
            alModule.SetAction(c1commandNew, acNew);
            c1commandNew.Image = ((Image)(resources.GetObject("c1commandNew.Image")));
            c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] {
            c1tbiNew,
            c1tbiDelete,
            c1tbiSave,
            c1tbiCancel,
            c1tbxExportExcelPopupItem,
            c1tbiClose});
            alModule.SetAction(c1CommandDelete, acDelete);
            c1CommandDelete.Image = ((Image)(resources.GetObject("c1CommandDelete.Image")));
            alModule.SetAction(c1CommandacExportExcel, acExportExcel);
            c1CommandacExportExcel.Image = ((Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            alModule.SetAction(c1CommandSwitch, acSwitch);
            c1CommandSwitch.Image = ((Image)(resources.GetObject("c1CommandSwitch.Image")));
            alModule.SetAction(c1CommandFirst, acFirst);
            c1CommandFirst.Image = ((Image)(resources.GetObject("c1CommandFirst.Image")));
            alModule.SetAction(c1CommandPrior, acPrior);
            c1CommandPrior.Image = ((Image)(resources.GetObject("c1CommandPrior.Image")));
            alModule.SetAction(c1CommandNext, acNext);
            c1CommandNext.Image = ((Image)(resources.GetObject("c1CommandNext.Image")));
            alModule.SetAction(c1CommandLast, acLast);
            c1CommandLast.Image = ((Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            c1CommandHolder1.SetC1ContextMenu(ggBillList, c1pmBillList);
            // 
            // pcBillDetail
            // 
            btnSwitch.OwnerDraw = true;
            btnNew.OwnerDraw = true;
            c1btndelete.OwnerDraw = true;
            c1CommandLinkFirst.OwnerDraw = true;
            c1CommandLinkPrior.OwnerDraw = true;
            c1CommandLinkNext.OwnerDraw = true;
            c1CommandLinkLast.OwnerDraw = true;
            c1CommandLinkExportExcel.OwnerDraw = true;
            pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            pcBillDetail.Appearance.Options.UseBackColor = true;
            // 
            // pcBillDetail.Header
            // 
            pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            // 
            // pcBillDetail.HeaderActive
            // 
            pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(236, 233, 216);
            pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            // 
            // PageClient
            // 
            pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            pcBillDetail.Size = new System.Drawing.Size(766, 199);
            // 
            // tbModule
            // 
            tbModule.Border.BottomEdge = false;
            tbModule.Border.LeftEdge = false;
            tbModule.Border.RightEdge = false;
            tbModule.Border.TopEdge = false;
            tbModule.Border.Width = 0;
            tbModule.CommandLinks.AddRange(new C1CommandLink[] {
            btnSwitch,
            btnNew,
            c1btndelete,
            tbnUndo,
            tbnRedo,
            tbnSave,
            tbnCancel,
            c1CommandLinkFirst,
            c1CommandLinkPrior,
            c1CommandLinkNext,
            c1CommandLinkLast,
            tbnRefresh,
            c1CommandLinkExportExcel,
            tbnFlow,
            c1CommandLinkExportAll,
            c1tbxsOrgFlow,
            c1tbxiDistribute,
            tbnReport,
            tbnClose});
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
            this.c1CommandHolder1.Commands.Add(c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(c1BatchReject);
            this.c1CommandHolder1.Commands.Add(c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(c1Distribute);
            this.c1CommandHolder1.Commands.Add(c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(c1CommandExport);
            this.c1CommandHolder1.Commands.Add(c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.tbnUndo.OwnerDraw = true;
            this.tbnRedo.OwnerDraw = true;
            this.tbnSave.OwnerDraw = true;
            this.tbnCancel.OwnerDraw = true;
            this.tbnRefresh.OwnerDraw = true;
            this.tbnFlow.OwnerDraw = true;
            this.c1tbxsOrgFlow.OwnerDraw = true;
            this.tbnReport.OwnerDraw = true;
            this.tbnClose.OwnerDraw = true;
            this.c1tbxiDistribute.OwnerDraw = true;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.OwnerDraw = true;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { tbnDesign });
            ((C1Command)(this.c1commandReport)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            this.c1commandReport.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            ((C1Command)(this.c1commandFlowMenu)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            this.c1commandFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1DistributeFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
            ((C1Command)(this.c1commandReportFlowMenu)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            this.c1commandReportFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSTZBillFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
