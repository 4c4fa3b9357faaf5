/*
 * Runs the window for initial supplier evaluation bills, where each bill record points to a master
 * row through ~HZDWCPID. Inserting a bill first appends an HZDW_CP row with the same DJID and
 * links it to the bill. Before a save, configured unique rules become a filter for the
 * smCheckUnique sub-model, and the user must confirm the save if matching HZDW rows exist. The
 * acJRML action takes the selected or current records and passes each eligible one to the virtual
 * AddGYS. Each success appends an HZDW row that points back at the record's HZDWCPID. OnLoadConfig
 * must run first, because it supplies the rules, the supplier type and the module code that the
 * other steps read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.Common;
using Braletor.Common.Xml;

namespace Braletor.GEPS.Business.Modules
{
    /// <summary>
    /// 供应商初评单据窗口框架
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSGYSCPFrame, Key = "TGEPSGYSCPFrame", DisplayName = "供应商初评")]
    public class GEPSGYSCPFrame : GEPSBillFrame
    {
        /// <summary>
        /// InitializeComponent creates acJRML, its toolbar command and smCheckUnique, so none of
        /// them exist until the constructor finishes.
        /// </summary>
        public GEPSGYSCPFrame()
            : base()
        {
            InitializeComponent();
        }

        protected internal C1.Win.C1Command.C1Command c1CommandJRML;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkJRML;
        /// <summary>
        /// The action is enabled only when there are no unsaved changes, the list has a current
        /// record with SXBZ set and YJRML clear, and the HasMLModifyRight state field added in
        /// BuildModuleState is true.
        /// </summary>
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acJRML;

        private void acJRML_Executing(object sender, EventArgs e)
        {
            JRML();
        }

        /// <summary>
        /// A sub-model bound to MODULE.CheckHZDWCPUnique; CheckUniqueRule gives it new filter
        /// arguments and reactivates it before each check, then reads its HZDW table.
        /// </summary>
        private GEPSSubModel smCheckUnique;
        //初评供应商到名录供应商的常规字段映射关系
        private const string sAddGYSMapFileds = "BM; HZDWCPID; MC;FZR;FZRDH;ZCH;ZCZJ;ZCDID;GM;CLRQ;JYFW;BABH;QYXZ;QYRZ;ZZDJ;KHYH;YHZH;YYZZH;YYZZNJ;WTDL;WTDLLXDH;LXR;LXDH;LXRZW;PDDJ=PJDJ;PDZT=PJZT;YB;DZ;CZ;WZ;EMail;BZ=~DJID.BZ";
        //初评资质附件到名录资质附件的相关字段映射关系
        private const string sAddTattachMapFileds = "ZXZZ;AQSCXKZBH;AQSCXKZYXRQ;AQSCXKZFZJG";

        /// <summary>
        /// {0} is filled with the MC of the first record whose BM is empty.
        /// </summary>
        private const string rsBMInfo = "供应商{0}的编码为空，请输入编码!";
        private const string rsSuccess = "加入名录操作成功!";

        //唯一性检查规则
        private IXMLNode _UniqueRules;

        /// <summary>
        /// Read from the GYSLX config value and appended to the uniqueness filter as an LX term, so
        /// only rows of the same type count as duplicates.
        /// </summary>
        private int FGYSLX;//统一供应商类型

        /// <summary>
        /// Module code whose modify right decides HasMLModifyRight.
        /// </summary>
        protected string strHZDWModuleCode;

        /// <summary>
        /// Created once and kept, so the detach call passes the same delegate instance that was
        /// attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _syncFSRQFromBZRQHandler;

        /// <summary>
        /// Copies the new BZRQ value, as a float, into FSRQ on the current list record's ~HZDWCPID
        /// master; if that master has no FSRQ field, nothing happens.
        /// </summary>
        private void DoSyncFSRQFromBZRQ(IGSPField field, bool isExprUpdate)
        {
            IGSPField fsrqField = ((GSPDBDataSource)(this.dsBillList)).CurrentRecord.GetMasterRecord("~HZDWCPID").FindField("FSRQ");
            if (fsrqField != null)
                fsrqField.AsFloat = field.AsFloat;
        }

        /// <summary>
        /// On the list tab it returns the grid selection, which may be empty; otherwise it wraps
        /// the current bill's record in a new one-item list.
        /// </summary>
        private IGSPRecordList GetJRMLRecordList()
        {
            if (wpWorkSpace.SelectedTab == tsBillList)
                return ggBillList.GetSelectedRecords();
            else
            {
                IGSPRecordList jRMLRecordList = GSPEngine.Instance().CreateRecordList();
                jRMLRecordList.Add(CurrentBill.DataRecord);
                return jRMLRecordList;
            }
        }

        /// <summary>
        /// Stops at the first master record with an empty BM, shows its MC and returns false; an
        /// empty list passes.
        /// </summary>
        private bool CheckBM()
        {
            IGSPRecordList jRMLRecordList = GetJRMLRecordList();
            for (int i = 0; i < jRMLRecordList.Count; i++)
            {
                IGSPRecord hZDW_CP = jRMLRecordList[i].GetMasterRecord("~HZDWCPID");
                if (String.IsNullOrEmpty(hZDW_CP.GetAsString("BM")))
                {
                    MsgBox.PromptDlg(String.Format(rsBMInfo, hZDW_CP.GetAsString("MC")));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Without configured rules nothing is checked; if CheckModelRule throws, the uniqueness
        /// check is never reached.
        /// </summary>
        private void ProcessUniqueRule(ref bool canSave)
        {
            if (_UniqueRules == null)
                return;
            CheckModelRule();
            CheckUniqueRule(ref canSave);
        }

        /// <summary>
        /// 默认情况下,新增业务单据必须检查简易模式(唯一性)规则
        /// </summary>
        private Boolean NeedCheckUniqueRule(GEPSArguments args)
        {
            // The order matters: view mode and empty bills never check, and inserts always check
            // even when AuditProcessID is present; edits skip the check only when AuditProcessID
            // is passed.
            if (dataStateModule == DataState.dsView)
                return false;
            if (CurrentBill.IsEmpty)
                return false;
            if (dataStateModule == DataState.dsInsert)
                return true;
            if (args.Exists("AuditProcessID"))
                return false;
            return true;
        }

        /// <summary>
        /// Ending the ignore mode applies the model's field constraints; errors are rethrown as
        /// GSPModelConstraintException with the COM error code, or 0 for other exceptions, and
        /// ignoring resumes only after success.
        /// </summary>
        private void CheckModelRule()
        {
            try
            {
                this.smModule.ModelIntf.EndIgnoreFieldConstraint();
            }
            catch (System.Runtime.InteropServices.COMException ec)
            {
                throw new GSPModelConstraintException(ec.Message, ec.ErrorCode);
            }
            catch (Exception e)
            {
                throw new GSPModelConstraintException(e.Message, 0);
            }
            this.smModule.ModelIntf.BeginIgnoreFieldConstraint();
        }

        /// <summary>
        /// Each child of _UniqueRules holds field names separated by ';'. For example, with rules
        /// "MC" and "ZCH;YYZZH", MC set and ZCH null, only the MC rule adds a term to the filter.
        /// </summary>
        private bool CheckUniqueRule(ref bool canSave)
        {
            if (_UniqueRules == null)
                return true;
            if (((GSPDBDataSource)(this.dsBillList)).CurrentRecord == null)
                return true;
            IGSPRecord hzdwcpRecord = ((GSPDBDataSource)(this.dsBillList)).CurrentRecord.GetMasterRecord("~HZDWCPID");
            IGSPField field;
            //1.检查候选列表是否存在相同记录
            IGSPRecordList recordList;
            string displayName;
            string whereClause = String.Empty;
            string aindWhereClause = String.Empty;
            Boolean hasRecord = false;
            // The first pass joins every complete rule into one filter, so a single server query
            // covers all rules; a rule with any null field adds nothing.
            for (int i = 0; i < _UniqueRules.Childs.Count; i++)
            {
                #region 组件搜索条件
                whereClause = String.Empty;
                string[] fields = _UniqueRules.Childs[i].Text.Split(';');
                foreach (string s in fields)
                {
                    field = hzdwcpRecord.FindField(s);
                    if (field.IsNull)
                    {
                        //字段为空则忽略此规则
                        whereClause = String.Empty;
                        break;
                    }
                    string aWhereClause = string.Format("{0}={1}", s, GrandStrUtils.QuotedStr(field.AsString, '\''));
                    whereClause = GEPSUtils.MergeAndStr(whereClause, aWhereClause);
                }
                aindWhereClause = GEPSUtils.MergeOrStr(aindWhereClause, whereClause);
                #endregion
            }
            // No rule had all of its fields filled, so there is nothing to compare and the save
            // goes on.
            if (String.IsNullOrEmpty(aindWhereClause))
                return true;
            #region 服务端获取相同的记录
            aindWhereClause = GEPSUtils.MergeAndStr(aindWhereClause, "LX=" + FGYSLX);
            smCheckUnique.Arguments.SetValue("CheckUniqueFilter", aindWhereClause);
            smCheckUnique.Arguments.SetValue("OrgID", this.ModuleContext.OrgID);
            // Rebuild is used when the sub-model is already active, so that the new filter and
            // OrgID take effect.
            if (smCheckUnique.Actived)
                smCheckUnique.Rebuild();
            else
                smCheckUnique.Active();
            IGSPModel model = smCheckUnique.ModelIntf;
            if (model.TableByName("HZDW").RecordCount == 0)
                return true;
            #endregion
            #region 检查本地供应商库中是否有相同的记录
            // The second pass tests each rule locally against the returned rows to find which rule
            // matched. That lets the prompt name that rule's fields, joined with '、'.
            for (int i = 0; i < _UniqueRules.Childs.Count; i++)
            {
                whereClause = String.Empty;
                displayName = String.Empty;
                hasRecord = false;
                displayName = String.Empty;
                string[] fields = _UniqueRules.Childs[i].Text.Split(';');
                foreach (string s in fields)
                {
                    field = hzdwcpRecord.FindField(s);
                    if (field.IsNull)
                    {
                        break;
                    }
                    string aWhereClause = string.Format("{0}={1}", s, GrandStrUtils.QuotedStr(field.AsString, '\''));
                    whereClause = GEPSUtils.MergeAndStr(whereClause, aWhereClause);
                    if (String.IsNullOrEmpty(displayName))
                        displayName = field.FieldSchema.DisplayName;
                    else
                        displayName = displayName + '、' + field.FieldSchema.DisplayName;
                }
                if (!string.IsNullOrEmpty(whereClause))
                {
                    recordList = model.TableByName("HZDW").CreateRecordList(whereClause, null);
                    hasRecord = true;
                    if (recordList.Count > 0)
                    {
                        // The prompt names the organisation of the first matching row; Yes sets
                        // canSave to true and No sets it to false, and only the first matching
                        // rule asks.
                        DialogResult dlgResult = MsgBox.ConfirmDlgYesNo(String.Format("相同{0}的分供商已在[{1}]名录中存在，是否继续保存？"
                                                                    , displayName, recordList[0].EvalExpr("~BZJGID.Name").AsString));
                        if (dlgResult == DialogResult.Yes)
                            canSave = true;
                        else
                            canSave = false;
                        break;
                    }
                    else
                        hasRecord = false;
                    if (hasRecord)
                        break;
                }
            }
            #endregion 
            // OnBeforeSave ignores this return value and uses only canSave.
            return hasRecord;
        }

        /// <summary>
        /// The base config loads first; _UniqueRules may be null, and that turns off both
        /// uniqueness checks.
        /// </summary>
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            strHZDWModuleCode = GetConfigStrVal("HZDWModuleCode");
            _UniqueRules = GetConfigNode("UniqueRules", false);
            //统一供应商类型,其目的是为了隔离分供商类别
            this.FGYSLX = GetConfigEnumVal("GYSLX");
        }

        /// <summary>
        /// Turns the modify right on strHZDWModuleCode into the boolean state field
        /// HasMLModifyRight, which the acJRML enable expression reads.
        /// </summary>
        protected override void BuildModuleState()
        {
            base.BuildModuleState();

            UpdateModuleRightRecord(strHZDWModuleCode);
            bool hasRight = GEPSClientRightUtils.RightCalculator().CanOperate(strHZDWModuleCode, GEPSOperateType.otlModify
                   , null, "HZDWID", ModuleContext, true, false);
            AddModuleStateField("HasMLModifyRight", GrandStrUtils.BoolToStr(hasRight, true), TGSPDataType.dtBoolean);
        }

        /// <summary>
        /// 获取初评到名录的常规字段映射
        /// </summary>
        /// <returns></returns>
        protected virtual string GetMappingFieldsFromCPToML()
        {
            // Entries are separated by ';', and "A=B" pairs two differently named fields; this
            // class never parses the string, and overriding frames can return another list.
            return sAddGYSMapFileds;
        }

        protected virtual String GetAttachMappingFields()
        {
            return sAddTattachMapFileds;
        }

        /// <summary>
        /// Runs after each data load; the cached handler makes repeated attaches use one instance,
        /// and OnDetachTriggers removes it.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_syncFSRQFromBZRQHandler == null)
            {
                _syncFSRQFromBZRQHandler = new TGSPAfterUpdateFieldHandler(DoSyncFSRQFromBZRQ);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblXTDJ, "BZRQ", _syncFSRQFromBZRQHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblXTDJ, "BZRQ", _syncFSRQFromBZRQHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            // While the model replays commands, the insert skips both the base logic and the
            // master-row creation.
            if (this.BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.None)
                return;
            base.OnBeforeInsertBill(index, record, ref canInsert);
            IGSPTable hzdwTable = dbModule.TableByName("HZDW_CP");
            IGSPRecord hzdwRecord = hzdwTable.NewRecord();
            hzdwRecord.SetAsInteger("DJID", record.GetAsInteger("DJID"));
            hzdwTable.Append(hzdwRecord);
            // Links the bill to its new master row so that later ~HZDWCPID lookups find it.
            record.SetAsInteger("HZDWCPID", hzdwRecord.ID);
        }

        /// <summary>
        /// 加入名录检查，决定是否显示加入名录按钮
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanJRML()
        {
            return true;
        }

        protected virtual void JRML()
        {
            if (!CheckBM())
                return;
            bool hasSuccess = false;
            string BMString = string.Empty;
            string BMString2 = string.Empty;
            IGSPRecordList recordList = GetJRMLRecordList();
            for (int i = 0; i < recordList.Count; i++)
            {
                // Records already flagged YJRML are skipped and are listed in neither outcome.
                if (recordList[i].GetAsBoolean("YJRML"))
                    continue;
                IGSPRecord hzdwRecord = recordList[i].GetMasterRecord("~HZDWCPID");
                // Only PJZT values equal to HZDW_PDZT_HG or HZDW_PDZT_SY are processed; others are
                // skipped silently.
                if (hzdwRecord.GetAsInteger("PJZT") == GEPSModelTypes.HZDW_PDZT_HG || hzdwRecord.GetAsInteger("PJZT") == GEPSModelTypes.HZDW_PDZT_SY)
                {
                    if (CanJRML())
                    {
                        // The base AddGYS returns false, so without an override every eligible
                        // record goes to the failure list.
                        hasSuccess = AddGYS(recordList[i]);
                        if (hasSuccess)
                        {
                            if (String.IsNullOrEmpty(BMString))
                                BMString = hzdwRecord.GetAsString("BM");
                            else
                                BMString = BMString + ';' + hzdwRecord.GetAsString("BM");
                            SyncHZDW(recordList[i].GetAsInteger("HZDWCPID"));
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(BMString2))
                                BMString2 = hzdwRecord.GetAsString("BM");
                            else
                                BMString2 = BMString2 + ';' + hzdwRecord.GetAsString("BM");
                        }
                    }
                }
            }

            String tempStr = String.Empty;
            // For example, if A1 succeeds and A2 fails, the prompt shows both sentences in
            // sequence; if nothing was processed, an empty prompt is still shown.
            if (!String.IsNullOrEmpty(BMString))
                tempStr = String.Format("初评编码为[{0}]分供商加入名录成功！", BMString);
            if (!String.IsNullOrEmpty(BMString2))
                tempStr = tempStr + String.Format("初评编码为[{0}]分供商加入名录失败！", BMString2);

            MsgBox.PromptDlg(tempStr);
        }

        /// <summary>
        /// 同步HZDW表记录
        /// </summary>
        private void SyncHZDW(Int32 AHZDWCPID)
        {
            //临时禁用触发
            smModule.ModelIntf.BeginPauseCommand();
            // Commands are paused while the HZDW row is appended, and the finally block resumes
            // them even if the append throws; the row ID comes from the session.
            try
            {
                IGSPTable hzdwTable = dbModule.FindTable("HZDW");
                IGSPRecord hzdwRecord = hzdwTable.NewRecord();
                hzdwRecord.ID = FrameworkAuthorization.GetCurrentSession().FetchNewRecordID();
                hzdwRecord.SetAsInteger("HZDWCPID", AHZDWCPID);
                hzdwTable.Append(hzdwRecord);
            }
            finally
            {
                smModule.ModelIntf.EndPauseCommand();
            }
        }

        protected virtual Boolean AddGYS(IGSPRecord gysRecord)
        {
            // Overrides return true once the record has been added; this default reports failure.
            return false;
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            // The base may already clear canSave, but the uniqueness prompt can set it back to
            // true when the user answers Yes.
            base.OnBeforeSave(arguments, ref canSave);
            if (!NeedCheckUniqueRule(arguments))
                return;
            ProcessUniqueRule(ref canSave);
        }

        /// <summary>
        /// Adds acJRML to alModule and places its toolbar link at sort order 3, after delete and
        /// before undo; it also sets the module code on smCheckUnique.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGYSCPFrame));
            this.acJRML = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkJRML = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandJRML = new C1.Win.C1Command.C1Command();
            this.smCheckUnique = new Braletor.GEPS.Data.GEPSSubModel();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(1027, 172);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(987, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(1027, 35);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, ((Braletor.GSP.WinForm.Actions.Action)(this.acNew)));
            // 
            // c1pmBillList
            // 
            ((C1.Win.C1Command.C1CommandMenu)(this.c1pmBillList)).CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, ((Braletor.GSP.WinForm.Actions.Action)(this.acDelete)));
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, ((Braletor.GSP.WinForm.Actions.Action)(this.acExportExcel)));
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, ((Braletor.GSP.WinForm.Actions.Action)(this.acSwitch)));
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, ((Braletor.GSP.WinForm.Actions.Action)(this.acFirst)));
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, ((Braletor.GSP.WinForm.Actions.Action)(this.acPrior)));
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, ((Braletor.GSP.WinForm.Actions.Action)(this.acNext)));
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, ((Braletor.GSP.WinForm.Actions.Action)(this.acLast)));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            ((System.Windows.Forms.Control)(this.ggBillList)).Size = new System.Drawing.Size(1027, 172);
            // 
            // grgBillInfo
            // 
            ((System.Windows.Forms.Control)(this.grgBillInfo)).Size = new System.Drawing.Size(1027, 137);
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 8;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 9;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 10;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 11;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
            // 
            // spStrech
            // 
            ((System.Windows.Forms.Control)(this.spStrech)).Size = new System.Drawing.Size(1035, 602);
            // 
            // wpWorkSpace
            // 
            ((System.Windows.Forms.Control)(this.wpWorkSpace)).Size = new System.Drawing.Size(1035, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(1027, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)(this.pcBillDetail)).Size = new System.Drawing.Size(1035, 398);
            // 
            // tbModule
            // 
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).Border.BottomEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).Border.LeftEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).Border.RightEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).Border.TopEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).Border.Width = 0F;
            ((C1.Win.C1Command.C1ToolBar)(this.tbModule)).CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.c1CommandLinkJRML,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            ((System.Windows.Forms.Control)(this.tbModule)).Size = new System.Drawing.Size(1050, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandJRML);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 7;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 12;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 15;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 17;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 18;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // dkModule
            // 
            ((System.Windows.Forms.Control)(this.dkModule)).Size = new System.Drawing.Size(1035, 48);
            // 
            // tbOrgFilter
            // 
            ((C1.Win.C1Command.C1ToolBar)(this.tbOrgFilter)).Border.BottomEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbOrgFilter)).Border.LeftEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbOrgFilter)).Border.RightEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbOrgFilter)).Border.TopEdge = false;
            ((C1.Win.C1Command.C1ToolBar)(this.tbOrgFilter)).Border.Width = 0F;
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, ((Braletor.GSP.WinForm.Actions.Action)(this.acFlowMenu)));
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, ((Braletor.GSP.WinForm.Actions.Action)(this.acFlowNext)));
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, ((Braletor.GSP.WinForm.Actions.Action)(this.acFlowRollBack)));
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acJRML);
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
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // acJRML
            // 
            this.acJRML.EnableExpr = null;
            this.acJRML.Image = ((System.Drawing.Image)(resources.GetObject("acJRML.Image")));
            this.acJRML.ImageIndex = 61;
            this.acJRML.Name = "acJRML";
            this.acJRML.Owner = this;
            this.acJRML.Text = "加入名录";
            this.acJRML.VisibleExpr = null;
            this.acJRML.EnableExpr = "not @dsModule.Datachanged and not IsNull(@dsBillList) and @dsBillList.SXBZ and not" +
                " @dsBillList.YJRML and @dsModule.HasMLModifyRight";
            this.acJRML.Executing += new System.EventHandler(this.acJRML_Executing);
            // 
            // smCheckUnique
            // 
            this.smCheckUnique.ModuleCode = "MODULE.CheckHZDWCPUnique";
            this.smCheckUnique.Name = "d1a5973d-b98c-41de-be6f-2f35cc1bf8dd";
            this.smCheckUnique.Owner = this;
            this.smCheckUnique.PersistentValue = null;
            // 
            // c1CommandLinkJRML
            // 
            this.c1CommandLinkJRML.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkJRML.Command = this.c1CommandJRML;
            this.c1CommandLinkJRML.SortOrder = 3;
            this.c1CommandLinkJRML.Text = "加入名录";
            // 
            // c1CommandJRML
            // 
            this.alModule.SetAction(this.c1CommandJRML, this.acJRML);
            this.c1CommandJRML.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandJRML.Image")));
            this.c1CommandJRML.Name = "c1CommandJRML";
            this.c1CommandJRML.Text = "加入名录";
            // 
            // GEPSGYSCPFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSGYSCPFrame";
            this.Size = new System.Drawing.Size(1035, 650);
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
    }
}
