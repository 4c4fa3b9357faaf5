/*
 * Edits the bills of table SR_SGHT on top of GEPSHTFrame, adding two variants that are told apart
 * by the LX field: supplementary agreements and split contracts. The field FNewHTLX carries the
 * chosen variant from the new-menu handler into the insert hooks and the child-field sync. After
 * each load or bill change, lookups in two flow-track tables set cached flags that feed the
 * IsReport and IsDistribute module-state fields. Before-update and detail-frame callbacks keep
 * project fields, contract totals and review-linked fields in step with the bill. Save hooks fill
 * SRJE and hand detail rows to GEPSDataFlower.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.Business.Modules.YS;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.SGHT
{
    [GEPSTypeRegister("TGEPSSGHTFrame", "施工合同", GEPSType.frameSR_Sght)]
    public class GEPSSGHTFrame : Braletor.GEPS.Business.Modules.HT.GEPSHTFrame
    {

        private enum HTLX
        {
            SR_SGHT_LX_FLHT = 2,  //分立合同
            SR_SGHT_LX_BCXY = 3  //补充协议
        }
        /// <summary>
        /// Type stamped on the next inserted bill. It stays at the plain contract value except
        /// while a supplementary agreement or a split contract is being added.
        /// </summary>
        private int FNewHTLX = GEPSModelTypes.SR_SGHT_LX_SGHT;

        public GEPSSGHTFrame()
        {
            InitializeComponent();
        }

        #region 覆盖model创建时间的默认值
        /// <summary>
        /// Once the base has created the new bill, focus goes to row 1 of grgBillInfo: column 0 for
        /// Branch deployments and column 1 otherwise. The two conditions are complementary, so
        /// exactly one FocusCell runs.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            
            // 修改默认焦点
            if (ModuleContext.EntDeploy == EntDeploy.Branch)
            {
                grgBillInfo.NativeGrid.FocusCell(1, 0, true);// 如果最外层没有项目，就默认为分公司
            }

            if (ModuleContext.EntDeploy != EntDeploy.Branch)
            {
                grgBillInfo.NativeGrid.FocusCell(1, 1, true);// 如果最外层没有项目，就默认为分公司
            }
        }
        #endregion

        #region 提交和审核        
        /// <summary>
        /// 增加模块状态---是否上报和是否分发
        /// </summary>
        protected override void BuildModuleState()
        {
            // Both fields start as "False" and keep that value until GetReportOrDistribute writes
            // them for a loaded bill through SetModuleStateValue.
            base.BuildModuleState();
            AddModuleStateField("IsReport", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("IsDistribute", "False", TGSPDataType.dtBoolean);
        }
        /// <summary>
        /// 当前分公司已经提交
        /// </summary>
        /// <param name="ADJID"></param>
        /// <returns></returns>
        protected bool IsReportRecord(int ADJID)
        {
            // True only when BizModel holds a ReportFlowTrack table with a row whose DataID equals
            // ADJID and whose JSJGID equals the current OrgID. The field names and the value array
            // are matched by position, and a missing table gives false.
            bool FResult = false;
            
            IGSPTable destTable = BizModel.FindTable("", "ReportFlowTrack");
            FResult = (destTable != null) &&
                        (destTable.Locate("DataID;JSJGID", new object[] { ADJID, ModuleContext.OrgID }) != null);        // 标是当前分公司自己提交的，提交后设置了标识；手工处理的没有提交设置标识，而是在OnBeforeSave中自动上报的，所以当前验证需要加入提交后检验
            return FResult;
        }
        /// <summary>
        /// 当前分公司已经分发
        /// </summary>
        /// <param name="ADJID"></param>
        /// <returns></returns>
        protected bool IsDistributeRecord(int ADJID)
        {
            // Works the same way as IsReportRecord, but looks in DistributeFlowTrack.
            bool FResult = false;
            IGSPTable destTable = BizModel.FindTable("", "DistributeFlowTrack");
            FResult = (destTable != null) && (destTable.Locate("DataID;JSJGID", new object[] { ADJID, ModuleContext.OrgID }) != null);        // 标是当前分公司自己提交的，提交后设置了标识；手工处理的没有提交设置标识，而是在OnBeforeSave中自动上报的，所以当前验证需要加入提交后检验
            return FResult;
        }

        protected override void acNewHTBG_Executing(object sender, EventArgs e)
        {
            // While the base handler inserts the bill, OnBeforeInsertBill and
            // GetSyncChildBillFields read this field. They see the supplementary agreement type
            // (the split contract type for 新增分立合同, which runs this handler too), and the field is put back afterwards so later inserts are plain contracts again.
            this.FNewHTLX = sender == acNewFLHT ? GEPSModelTypes.SR_SGHT_LX_FLHT : GEPSModelTypes.SR_SGHT_LX_BCXY;
            base.acNewHTBG_Executing(sender, e);
            // This reset is not in a finally block, so if the base handler throws, FNewHTLX keeps
            // the agreement or split value until OnInitialize or the next run of this handler.
            this.FNewHTLX = GEPSModelTypes.SR_SGHT_LX_SGHT;
        }

        #region 获得当前模块的状态（是否已进行上报）

        /// <summary>
        /// Flags for the current bill as last computed by GetReportOrDistribute.
        /// </summary>
        private bool FReport;
        private bool FDistribute;

        /// <summary>
        /// Does nothing when the current bill has no data record, so the module state keeps the
        /// previous bill's values. Otherwise it looks up both flags by DJID and pushes each one to
        /// module state only when it changed. Example: on the first bill with no track rows,
        /// _Report is null, so IsReport is set to false; a second bill that is also false pushes
        /// nothing.
        /// </summary>
        private void GetReportOrDistribute()
        {
            if (CurrentBill.DataRecord != null)
            {
                this.FReport = this.IsReportRecord(CurrentBill.DataRecord.GetAsInteger("DJID"));
                this.FDistribute = this.IsDistributeRecord(CurrentBill.DataRecord.GetAsInteger("DJID"));
                // A null cache compares unequal to any bool, so this test amounts to "no value
                // cached yet or value changed".
                if (!_Report.HasValue || (_Report.HasValue && _Report != this.FReport))
                {
                    _Report = this.FReport;
                    SetModuleStateValue("IsReport", this.FReport);
                }
                if (!_Distribute.HasValue || (_Distribute.HasValue && _Distribute != this.FDistribute))
                {
                    _Distribute = this.FDistribute;
                    SetModuleStateValue("IsDistribute", this.FDistribute);
                }
            }
        }
        /// <summary>
        /// Null until the first bill is evaluated. These hold the values last sent to module state,
        /// so SetModuleStateValue runs only on changes.
        /// </summary>
        private bool? _Report = null;
        private bool? _Distribute = null;
        #endregion

        protected override void OnBillChanging(object sender, IGSPRecord oldRecord, IGSPRecord newRecord, ref bool allowChange)
        {
            base.OnBillChanging(sender, oldRecord, newRecord, ref allowChange);
        }
        /// <summary>
        /// In audit view the new-menu and the agreement action are hidden by giving them the
        /// constant expression "false".
        /// </summary>
        protected override void OnInitAuditView()
        {
            base.OnInitAuditView();
            this.acDisplayNew.VisibleExpr = "false";
            this.acNewHTBG.VisibleExpr = "false";
        }
        #endregion

        #region 数据操作

        /// <summary>
        /// One sub-model shared by every SycXMJBXX call: the first call activates it, and later
        /// calls rebuild it with the new XMID filter.
        /// </summary>
        private GEPSSubModel smXMData = new GEPSSubModel();

        /// <summary>
        /// Loads the "Module.XM.Sync" sub-model filtered to one XMID and merges it into BizModel.
        /// An xmid of 0 returns at once without touching the sub-model.
        /// </summary>
        private void SycXMJBXX(int xmid)
        {
            if (xmid == 0)
                return;
            smXMData.PersistentValue = "Module.XM.Sync";
            smXMData.ModuleCode = null;
            GEPSDBUtils.AddIntegerFilterParameter(smXMData, "XMID", xmid, true);
            if (smXMData.Actived)
                smXMData.Rebuild();
            else
                smXMData.Active();
            // EndPauseCommand sits in finally, so an exception in either sync call still ends the
            // pause.
            BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                GEPSClientUtils.SyncModel(smXMData.ModelIntf, BizModel.ModelIntf);
                GEPSClientUtils.DoSyncModel(smXMData.ModelIntf, BizModel.ModelIntf, TSyncType.stSyncAppModel, "*");
            }
            finally
            {
                BizModel.ModelIntf.EndPauseCommand();
            }
        }


        #endregion

        #region HT
        /// <summary>
        /// Precondition: tblBillList must hold a row whose HTID equals record.ID, because the
        /// located row is used without a null check. Only supplementary agreements give true.
        /// </summary>
        protected override bool CanSyncHT(IGSPRecord record)
        {
            IGSPRecord billrecord = tblBillList.Locate("HTID", record.ID);
            //记录类型填写为补充协议时，同步关联合同的结束时间
            return (billrecord.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_BCXY);
        }

        /// <summary>
        /// Split contracts (LX FLHT) also qualify, besides agreements; plain contracts give false.
        /// </summary>
        protected override bool CanSyncBill(IGSPRecord record)
        {
            //记录类型填写为补充协议时，同步关联合同的结束时间
            return ((record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_BCXY) || (record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_FLHT));
        }

        /// <summary>
        /// Adding agreements is refused when the context is a child project.
        /// </summary>
        protected override bool CanAddHTBG()
        {
            return !ModuleContext.EntChildProject;
        }

        #endregion

        #region 保存后与工程量评审 联动分解

        //工程量审批--是否安合同金额送审（true是1阶段，false是2阶段）
        protected override bool AssignedAfterValid()
        {
            return false;
        }

        /// <summary>
        /// After the base save, and only when GEPSDataFlower allows assignment from the main table
        /// to its parent table, each record linked to the master through ~PID in the same table is
        /// assigned together with its ~DJID master. A null master or an empty list assigns nothing.
        /// </summary>
        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {

            base.OnAfterSave(responseArguments);
            GEPSDataFlower flower = new GEPSDataFlower(Module, this);
            if (flower.CanAssign(MainTable.FullName, GetParentTableName()))
            {
                IGSPRecord MasterRecord = GetMasterRecord();
                if (MasterRecord != null)
                {
                    IGSPRecordList detRecords = MasterRecord.GetDetailRecords(MasterRecord.Table.Name, "~PID", false);
                    for (int index = 0; index < detRecords.Count; index++)
                    {
                        flower.Assign(detRecords[index].GetMasterRecord("~DJID"), detRecords[index], null, AssignedAfterValid());
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// LX is stamped only when DoCommandMode is dcNone. In any other command mode the record
        /// keeps whatever the base produced.
        /// </summary>
        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            base.OnBeforeInsertBill(index, record, ref canInsert);
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcNone)
                return;

            record.SetAsInteger("LX", FNewHTLX);
        }

        /// <summary>
        /// Fills YFID on the ~HTID master from the HZDW row whose GLJGID is an org. In project
        /// enterprises that org is found by walking ~OrgPID upward from the current org until Type
        /// is Org_PROJDEPART, so such an ancestor must exist. Example: org 30 whose parent 20 is
        /// Org_PROJDEPART resolves to the HZDW row with GLJGID 20. Otherwise the current OrgID is
        /// used, and a matching HZDW row must exist.
        /// </summary>
        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);

            if (record == null || record.Table.Model.DoCommandMode != TGSPDoCommandMode.dcNone)
                return;

            IGSPRecord partyB;
            if (ModuleContext.EntProject)
            {
                IGSPRecord account = BizModel.TableByName("Org", "").Locate("OrgID", ModuleContext.OrgID);
                while (account.GetAsInteger("Type") != GEPSModelTypes.Org_PROJDEPART)
                    account = account.GetMasterRecord("~OrgPID");
                partyB = BizModel.TableByName("HZDW", "").Locate("GLJGID", account.GetAsInteger("OrgID"));
            }
            else
                partyB = BizModel.TableByName("HZDW", "").Locate("GLJGID", ModuleContext.OrgID);

            // This default is written for every kind first. The split and agreement branches below
            // then overwrite it, clearing both parties or copying YFID from the parent contract
            // through ~HTID.~HTPID.
            record.GetMasterRecord("~HTID").SetAsInteger("YFID", partyB.ID);

            if (record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_FLHT)
            {
                record.GetMasterRecord("~HTID").SetIsNull("JFID", true);
                record.GetMasterRecord("~HTID").SetIsNull("YFID", true);
            }
            else if (record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_BCXY)
                record.GetMasterRecord("~HTID").SetValue("YFID", record.EvalExpr("~HTID.~HTPID.YFID").AsVariant);

            // Only plain contracts in project enterprises get SGXMID and XMID from the context;
            // the other kinds leave them as inserted.
            if (ModuleContext.EntProject && record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_SGHT)
            {
                record.SetAsInteger("SGXMID", ModuleContext.OrgID);
                record.SetAsInteger("XMID", ModuleContext.EntID);
                record.GetIsNull("SGXMID");
            }
        }

        /// <summary>
        /// Steps after the base load: install the amount-sum trigger, set the splitter, compute the
        /// report and distribute state, attach DoSetSGXM before updates of SGXMID, and hook the
        /// callback. The loop breaks at the first GEPSSGHTYSSLBDetailFrame, so only that frame gets
        /// the callback.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            //下面这句表示合同金额是根据挂接的施工合同评审 这个费用项的值来累加的
            ModelTriggers.Add(new GEPSDefSumJETrigger(tblHT.TableIntf, "DJID", "SSDJID", "HTJE", "JE"));
            spStrech.SplitterPosition = 250;
            GetReportOrDistribute();
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList, "SGXMID", new TGSPBeforeUpdateFieldHandler(this.DoSetSGXM), true, true);
            foreach (GEPSDetailFrame frame in DetailFrames)
            {
                if (frame is GEPSSGHTYSSLBDetailFrame)
                {
                    (frame as GEPSYSSLBDetailFrame).sghtdjCallBackHandler = new GEPSYSSLBDetailFrame.CallBackHandler(CallBackHandler);
                    break;
                }
            }
        }

        /// <summary>
        /// Called back by the detail frame. The whole frame is rebuilt only when the current bill's
        /// SRJE is still null; a filled SRJE is left alone.
        /// </summary>
        private void CallBackHandler()
        {
            if (CurrentBill.DataRecord.GetIsNull("SRJE"))
            {
                this.Rebuild();
            }
        }

        protected override void OnDetachTriggers()
        {
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Net effect: for child projects all three new actions are hidden. Otherwise acDisplayNew
        /// is shown. Example: EntProject false and EntChildProject true makes the expression true,
        /// but the branch below then hides it.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            FNewHTLX = GEPSModelTypes.SR_SGHT_LX_SGHT;
            acDisplayNew.Visible = !ModuleContext.EntProject || !ModuleContext.EntChildProject;
            if (ModuleContext.EntChildProject)
            {
                acDisplayNew.Visible = false;
                acNewHTBG.Visible = false;
                acNew.Visible = false;
            }
        }

        /// <summary>
        /// The state refresh runs even for a null record. The tsZFFS tab is hidden for split
        /// contracts and shown for every other kind.
        /// </summary>
        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            GetReportOrDistribute();
            if (record != null)
            {
                this.tsZFFS.TabControl.Visible = !(record.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_FLHT);
            }
        }

        /// <summary>
        /// Outside acNewHTBG_Executing, FNewHTLX holds the plain type, so calls made then return an
        /// empty string. Agreements and split contracts each read their own configuration key.
        /// </summary>
        protected override string GetSyncChildBillFields()
        {
            string SyncFields = string.Empty;
            if (this.FNewHTLX == GEPSModelTypes.SR_SGHT_LX_BCXY)
            {

                SyncFields = GetConfigStrVal("SyncChildBillFields", "");
            }
            else if (this.FNewHTLX == GEPSModelTypes.SR_SGHT_LX_FLHT)
            {
                SyncFields = GetConfigStrVal("SyncChildFLHTBillFields", "");
            }

            return SyncFields;
        }

        protected override IGEPSBill CreateBill(IGSPRecord billRecord)
        {
            return new GEPSSGHTBill(this, billRecord);
        }

        /// <summary>
        /// Opens the detail form for the HTID of the current bill list row.
        /// </summary>
        protected override void OnViewDetail()
        {
            GEPSHTDetailInfoForm.Execute(null, this, DetailInfoModuleCodes, dsBillList.GetAsInteger("HTID"));
        }

        /// <summary>
        /// SRJE is set from JE only when save is allowed, the frame is not in copy-data state, the
        /// bill is not empty, SRJE is null, and both SXBZ and SFYSHJ are true. Example: JE 1200
        /// gives SRJE 1200. LogCommand runs whenever SRJE is null and SXBZ is true, even if SFYSHJ
        /// is false.
        /// </summary>
        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            //保存前如果SRJE为空，则取SRJE=JE
            if (canSave && (DataStateModulePream != DataState.dsCopyData) && !CurrentBill.IsEmpty)
            {
                if (CurrentBill.DataRecord.GetIsNull("SRJE") && CurrentBill.DataRecord.GetAsBoolean("SXBZ"))
                {
                    IGSPRecord billRecord = CurrentBill.DataRecord;
                    if (billRecord.GetAsBoolean("SFYSHJ"))
                        billRecord.SetAsFloat("SRJE", billRecord.GetAsFloat("JE"));
                    LogCommand();
                }
            }
        }

        /// <summary>
        /// With no SGHTPID, the base answer stands. With one, the base must also agree and
        /// GEPSDataFlower must report that distribution can be cancelled on the parent record
        /// reached through ~SGHTPID and its ~DJID master.
        /// </summary>
        protected override bool HTCanDistribute()
        {
            bool Result = base.HTCanDistribute();
            if (!CurrentBill.DataRecord.GetIsNull("SGHTPID"))
            {
                GEPSDataFlower df = new GEPSDataFlower(Module, this);
                IGSPRecord mRecord = CurrentBill.DataRecord.GetMasterRecord("~SGHTPID");
                Result = base.HTCanDistribute() &&
                        df.CanCancelDistribute(mRecord, mRecord.GetMasterRecord("~DJID"));
            }
            return Result;
        }

        /// <summary>
        /// Follows the same rule as HTCanDistribute, applied to the base CanDistribute.
        /// </summary>
        protected override bool CanDistribute()
        {
            bool Result = base.CanDistribute();
            if (!CurrentBill.DataRecord.GetIsNull("SGHTPID"))
            {
                GEPSDataFlower df = new GEPSDataFlower(Module, this);
                IGSPRecord mRecord = CurrentBill.DataRecord.GetMasterRecord("~SGHTPID");
                Result = base.CanDistribute() &&
                        df.CanCancelDistribute(mRecord, mRecord.GetMasterRecord("~DJID"));
            }
            return Result;
        }

        #region 施工合同评审
        /// <summary>
        /// Runs only when Module implements IGEPSEditorHost. The selection editor is built over the
        /// bill list view and disposed once Activate returns.
        /// </summary>
        private void acRefSGHTPS_Executing(object sender, EventArgs e)
        {
            IGEPSEditorHost host = Module as IGEPSEditorHost;
            if (host != null)
                using (GEPSEditor editor = (GEPSEditor)CreateEditorObject("edtrSelectSGHTPS", tblBillList.ViewIntf))
                    editor.Activate();
        }

        /// <summary>
        /// Before-update handler for SGXMID. A non-null value with XMID set syncs that project and
        /// copies its configured fields into the bill, then writes XMID and SGXMID into every
        /// detail row of the bill table. A null value clears both on those rows. A non-null value
        /// with a null XMID does nothing.
        /// </summary>
        private void DoSetSGXM(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (ANewValue != null && !AField.Owner.GetIsNull("XMID"))
            {
                // The old project is reached through the XMID field of the SGXMID field's current
                // master record. When that master is null, every configured field is overwritten.
                IGSPRecord oldRecord = AField.MasterRecord == null ? null : AField.MasterRecord.FindField("XMID").MasterRecord;

                int xmid = AField.Owner.GetAsInteger("XMID");
                SycXMJBXX(xmid);

                IGSPRecord record = BizModel.TableByName("XM", "").FindByID(xmid);
                string[] FromFields = GetConfigStrVal("SyncHTFields").Split(new char[] { ';' });    //支付方式中字段集            
                string[] ToFields = GetConfigStrVal("SyncXMFields").Split(new char[] { ';' });    //项目表中字段集
                // The lists are paired by index, so SyncXMFields needs at least as many entries as
                // SyncHTFields. A bill field is replaced only when it still equals the old
                // project's value. Example: old "A", bill "A", new "B" gives "B", while a bill
                // edited to "C" stays "C".
                for (int i = 0; i < FromFields.Length; i++)
                {
                    if (oldRecord == null ||
                        (oldRecord != null && string.Compare(oldRecord.FindField(ToFields[i]).AsString, CurrentBill.DataRecord.FindField(FromFields[i]).AsString) == 0))
                        CurrentBill.DataRecord.FindField(FromFields[i]).AsString = record.GetAsString(ToFields[i]);
                }

                foreach (IGSPRecord r in AField.Owner.GetDetailRecords(tblBillList.TableName, "", false))
                {
                    r.FindField("XMID").AsInteger = xmid;
                    // The unboxing cast requires ANewValue to be a boxed int.
                    r.FindField("SGXMID").AsInteger = (int)ANewValue;
                }
            }
            else if (ANewValue == null)
            {
                foreach (IGSPRecord r in AField.Owner.GetDetailRecords(tblBillList.TableName, "", false))
                {
                    r.FindField("XMID").IsNull = true;
                    r.FindField("SGXMID").IsNull = true;
                }
            }
        }

        /// <summary>
        /// Only the first selected record is used, and an empty selection clears SGHTPSID. Choosing
        /// the review that is already linked changes nothing. Agreements take their target field
        /// list from SyncBCXYFields instead of SyncSGHTFields.
        /// </summary>
        private void DoSetSGHTPS(IGSPRecordList records, object para)
        {
            IGSPField field = CurrentBill.DataRecord.FindField("SGHTPSID");
            if (records.Count == 0)
            {
                field.IsNull = true;
                return;
            }
            IGSPRecord linkedReview = field.IsNull ? null : field.MasterRecord;
            IGSPRecord record = records[0];
            if (linkedReview == null || linkedReview.ID != record.ID)
            {
                // The review's tables are merged into BizModel before SGHTPSID is set to its ID.
                SyncSGHTPSToBizModel(record);
                field.AsInteger = record.ID;
                string[] FromFields = GetConfigStrVal("SyncSGHTPSFields").Split(new char[] { ';' });     //施工合同评审的字段集
                string[] ToFields = GetConfigStrVal("SyncSGHTFields").Split(new char[] { ';' });         //施工合同录入界面的字段集
                if (CurrentBill.DataRecord.GetAsInteger("LX") == GEPSModelTypes.SR_SGHT_LX_BCXY)
                {
                    ToFields = GetConfigStrVal("SyncBCXYFields").Split(new char[] { ';' });         //补充协议界面的字段
                }
                BizModel.ModelIntf.BeginPauseEvents();
                try
                {
                    // Indexing runs over ToFields, so FromFields must be at least as long. The
                    // same keep-user-edits comparison as in DoSetSGXM decides which fields are
                    // copied.
                    for (int i = 0; i < ToFields.Length; i++)
                    {
                        if (linkedReview == null ||
                            (linkedReview != null && string.Compare(linkedReview.FindField(FromFields[i]).AsString, CurrentBill.DataRecord.FindField(ToFields[i]).AsString) == 0))
                        {
                            CurrentBill.DataRecord.FindField(ToFields[i]).AsString = record.GetAsString(FromFields[i]);
                            // For ZLMB, a null source removes the DJ_SX details of the current
                            // contract. Otherwise the review's DJ_SX rows are copied with SXID,
                            // TYPE and DATAID set from the format string.
                            if (string.Compare(FromFields[i], "ZLMB", true) == 0)//质量目标说明复制带过去
                                if (record.GetIsNull(FromFields[i]))
                                    this.BizModel.ModelIntf.BatchRemoveRecord(this.CurrentHTRecord.GetDetailRecords("DJ_SX", "", false));
                                else
                                    GEPSClientUtils.CopyRecords(record.GetDetailRecords("DJ_SX", "", false), BizModel.TableByName("DJ_SX", ""),
                                                                string.Format("SXID;TYPE='SGHTZLMB';DATAID={0}", this.CurrentHTRecord.ID), null);
                            else if (string.Compare(FromFields[i], "XMID", true) == 0)
                            //点击施工合同评审选择的时候，将施工合同工程量的项目ID和收入的项目ID赋值
                            {
                                // When XMID is copied, the bill's XMID and SGXMID are pushed to
                                // every detail row of the bill table.
                                foreach (IGSPRecord r in CurrentBill.DataRecord.GetDetailRecords(tblBillList.TableName, "", false))
                                {
                                    r.FindField("XMID").AsString = CurrentBill.DataRecord.GetAsString("XMID");
                                    r.FindField("SGXMID").AsString = CurrentBill.DataRecord.GetAsString("SGXMID");
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Events resume in finally, even if a copy throws.
                    this.BizModel.ModelIntf.EndPauseEvents();
                }
            }
        }

        /// <summary>
        /// Merges the tables named in the semicolon list from the review record's model into
        /// BizModel, with commands paused and resumed in finally.
        /// </summary>
        private void SyncSGHTPSToBizModel(IGSPRecord record)
        {
            BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                GEPSClientUtils.DoSyncModel(record.Table.Model, BizModel.ModelIntf, TSyncType.stSyncTable, "SR_SGHTPS;DJ;USER;HZDW;ZY_DYZD;ZY_SXZD;ZY_KZB;XM;ORG;");
            }
            finally
            {
                BizModel.ModelIntf.EndPauseCommand();
            }
        }
        #endregion

        #region 组件设计器生成的代码 ============================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private C1CommandMenu c1CommandDisplayNew;
        private C1.Win.C1Command.C1Command c1CommandRefSGHTPS;
        private C1CommandLink c1btnDisplayNew;
        private C1.Win.C1Command.C1CommandLink c1btnRefSGHTPS;
        private C1CommandLink c1btnNewSGHT;
        private C1.Win.C1Command.C1Command c1CommandNewSGHT;
        private C1CommandLink c1btnNewBCXY;
        private C1.Win.C1Command.C1Command c1CommandNewBCXY;
        private C1CommandLink c1btnNewFLHT;
        private C1.Win.C1Command.C1Command c1CommandNewFLHT;
        /// <summary>
        /// Hidden action bound in InitializeComponent to the inherited new and agreement commands,
        /// so those buttons stay invisible and the three-link new-menu takes their place.
        /// </summary>
        private GSPAction gspAction1;
        private GSPAction acNewFLHT;
        private GSPAction acDisplayNew;
        private GSPAction acRefSGHTPS;

        /// <summary>
        /// The new-menu links acNew, acNewHTBG and acNewFLHT. acNewFLHT shares the
        /// acNewHTBG_Executing handler, which is why that handler checks its sender. Its EnableExpr
        /// also requires a non-null SGXMID and either a non-project enterprise or a parent project.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSGHTFrame));
            this.c1btnDisplayNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDisplayNew = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnNewSGHT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewSGHT = new C1.Win.C1Command.C1Command();
            this.c1btnNewBCXY = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewBCXY = new C1.Win.C1Command.C1Command();
            this.c1btnNewFLHT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewFLHT = new C1.Win.C1Command.C1Command();
            this.c1btnRefSGHTPS = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandRefSGHTPS = new C1.Win.C1Command.C1Command();
            this.gspAction1 = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acNewFLHT = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDisplayNew = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acRefSGHTPS = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.xtraTabPage1.SuspendLayout();
            this.tsZFFS.SuspendLayout();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.pcBillDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // acNewHTBG
            // 
            this.acNewHTBG.EnableExpr = "@dsModule.CanAdd and not @dsModule.DataChanged and not IsNull(@dsBillList)";
            this.acNewHTBG.Text = "新增补充协议";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandNewHTBG, this.gspAction1);
            this.c1CommandNewHTBG.Image = null;
            this.c1CommandNewHTBG.Text = "隐藏的按钮";
            this.c1CommandNewHTBG.Visible = false;
            this.c1CommandLinkNewHTBG.SortOrder = 3;
            // 
            // gepshT_ZFFSDetailFrame1
            // 
            this.gepshT_ZFFSDetailFrame1.Size = new System.Drawing.Size(1018, 176);
            // 
            // tsZFFS
            // 
            this.tsZFFS.Size = new System.Drawing.Size(1018, 176);
            // 
            // c1CommandViewDetail
            // 
            this.alModule.SetAction(this.c1CommandViewDetail, this.acViewDetail);
            this.tbnViewDetail.SortOrder = 16;
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(970, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(1010, 35);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.gspAction1);
            this.c1commandNew.Image = null;
            this.c1commandNew.Text = "隐藏的按钮";
            this.c1commandNew.Visible = false;
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(1010, 137);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 4;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 10;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 11;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 12;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 13;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 19;
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Size = new System.Drawing.Size(1010, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.SelectedTabPage = this.xtraTabPage1;
            this.pcBillDetail.Size = new System.Drawing.Size(1018, 199);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "SR_SGHT";
            // 
            // acNew
            // 
            this.acNew.Text = "新增施工合同";
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.c1btnDisplayNew,
            this.btnNew,
            this.c1CommandLinkNewHTBG,
            this.c1btndelete,
            this.c1btnRefSGHTPS,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.c1CommandLinkExportAll,
            this.c1tbxiDistribute,
            this.tbnViewDetail,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1CommandLinkExportExcel,
            this.c1tbxsOrgFlow,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1477, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewHTBG);
            this.c1CommandHolder1.Commands.Add(this.c1CommandViewDetail);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDisplayNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandRefSGHTPS);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewSGHT);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewBCXY);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFLHT);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 6;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 7;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 8;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 9;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 17;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 18;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 20;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 21;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 22;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 15;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1018, 48);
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
            this.alModule.Actions.Add(this.acNewFLHT);
            this.alModule.Actions.Add(this.gspAction1);
            this.alModule.Actions.Add(this.acDisplayNew);
            this.alModule.Actions.Add(this.acRefSGHTPS);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 14;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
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
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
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
            // 
            // c1btnDisplayNew
            // 
            this.c1btnDisplayNew.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDisplayNew.Command = this.c1CommandDisplayNew;
            this.c1btnDisplayNew.SortOrder = 1;
            // 
            // c1CommandDisplayNew
            // 
            this.alModule.SetAction(this.c1CommandDisplayNew, this.acDisplayNew);
            this.c1CommandDisplayNew.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnNewSGHT,
            this.c1btnNewBCXY,
            this.c1btnNewFLHT});
            this.c1CommandDisplayNew.HideNonRecentLinks = false;
            this.c1CommandDisplayNew.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDisplayNew.Image")));
            this.c1CommandDisplayNew.Name = "c1CommandDisplayNew";
            this.c1CommandDisplayNew.ShowToolTips = true;
            this.c1CommandDisplayNew.Text = "新增";
            this.c1CommandDisplayNew.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.c1CommandDisplayNew.VisualStyleBase = C1.Win.C1Command.VisualStyle.Custom;
            // 
            // c1btnNewSGHT
            // 
            this.c1btnNewSGHT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnNewSGHT.Command = this.c1CommandNewSGHT;
            // 
            // c1CommandNewSGHT
            // 
            this.alModule.SetAction(this.c1CommandNewSGHT, this.acNew);
            this.c1CommandNewSGHT.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewSGHT.Image")));
            this.c1CommandNewSGHT.Name = "c1CommandNewSGHT";
            this.c1CommandNewSGHT.Text = "新增施工合同";
            // 
            // c1btnNewBCXY
            // 
            this.c1btnNewBCXY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnNewBCXY.Command = this.c1CommandNewBCXY;
            this.c1btnNewBCXY.SortOrder = 1;
            // 
            // c1CommandNewBCXY
            // 
            this.alModule.SetAction(this.c1CommandNewBCXY, this.acNewHTBG);
            this.c1CommandNewBCXY.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewBCXY.Image")));
            this.c1CommandNewBCXY.Name = "c1CommandNewBCXY";
            this.c1CommandNewBCXY.Text = "新增补充协议";
            // 
            // c1btnNewFLHT
            // 
            this.c1btnNewFLHT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnNewFLHT.Command = this.c1CommandNewFLHT;
            this.c1btnNewFLHT.SortOrder = 2;
            // 
            // c1CommandNewFLHT
            // 
            this.alModule.SetAction(this.c1CommandNewFLHT, this.acNewFLHT);
            this.c1CommandNewFLHT.Name = "c1CommandNewFLHT";
            this.c1CommandNewFLHT.Text = "新增分立合同";
            // 
            // c1btnRefSGHTPS
            // 
            this.c1btnRefSGHTPS.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnRefSGHTPS.Command = this.c1CommandRefSGHTPS;
            this.c1btnRefSGHTPS.SortOrder = 5;
            // 
            // c1CommandRefSGHTPS
            // 
            this.alModule.SetAction(this.c1CommandRefSGHTPS, this.acRefSGHTPS);
            this.c1CommandRefSGHTPS.Name = "c1CommandRefSGHTPS";
            this.c1CommandRefSGHTPS.Text = "参考施工合同评审";
            // 
            // gspAction1
            // 
            this.gspAction1.EnableExpr = null;
            this.gspAction1.Name = "gspAction1";
            this.gspAction1.Owner = this;
            this.gspAction1.Text = "隐藏的按钮";
            this.gspAction1.Visible = false;
            this.gspAction1.VisibleExpr = null;
            // 
            // acNewFLHT
            // 
            this.acNewFLHT.EnableExpr = "@dsModule.CanAdd and not @dsModule.DataChanged and not IsNull(@dsBillList) and (@d" +
    "sBillList.SGXMID<>Null) and (not @dsModule.EntProject or  @dsModule.EntParentPr" +
    "oject)";
            this.acNewFLHT.Image = ((System.Drawing.Image)(resources.GetObject("acNewFLHT.Image")));
            this.acNewFLHT.ImageIndex = 41;
            this.acNewFLHT.Name = "acNewFLHT";
            this.acNewFLHT.Owner = this;
            this.acNewFLHT.Text = "新增分立合同";
            this.acNewFLHT.VisibleExpr = null;
            this.acNewFLHT.Executing += new System.EventHandler(this.acNewHTBG_Executing);
            // 
            // acDisplayNew
            // 
            this.acDisplayNew.EnableExpr = null;
            this.acDisplayNew.Image = ((System.Drawing.Image)(resources.GetObject("acDisplayNew.Image")));
            this.acDisplayNew.ImageIndex = 6;
            this.acDisplayNew.Name = "acDisplayNew";
            this.acDisplayNew.Owner = this;
            this.acDisplayNew.Text = "新增";
            this.acDisplayNew.VisibleExpr = null;
            // 
            // acRefSGHTPS
            // 
            this.acRefSGHTPS.EnableExpr = "not IsNull(@dsBillList) and @dsModule.CanModify";
            this.acRefSGHTPS.ImageIndex = 19;
            this.acRefSGHTPS.Name = "acRefSGHTPS";
            this.acRefSGHTPS.Owner = this;
            this.acRefSGHTPS.Text = "参考施工合同评审";
            this.acRefSGHTPS.VisibleExpr = null;
            this.acRefSGHTPS.Executing += new System.EventHandler(this.acRefSGHTPS_Executing);
            // 
            // GEPSSGHTFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSSGHTFrame";
            this.xtraTabPage1.ResumeLayout(false);
            this.tsZFFS.ResumeLayout(false);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion ========================= 组件设计器生成的代码 =

    }
}
