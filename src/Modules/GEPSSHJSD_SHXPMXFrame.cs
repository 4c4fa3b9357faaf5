/*
 * Keeps a bill's detail rows (CL_SHJSD_SHXPMX) and two aggregate tables in step: material rows
 * (CL_SHJSD_CLMX) and surcharge rows (CL_SHJSD_SHFJF). Triggers attached in OnAfterLoadData do the
 * work. Inserting a detail row adds its quantity into aggregate rows. Deleting one subtracts it
 * and removes rows whose TJSL reaches zero. Selecting tickets appends detail rows and sets JSBZ on
 * their XTDJ records, and deleting clears it. Surcharge inserts or SHFJFID edits copy CBKM data
 * from a query. The lifecycle runs OnInit (bind tables), OnLoadData (activate), OnAfterLoadData
 * (attach) and OnDetachTriggers (detach).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
namespace Braletor.GEPS.Business.Modules
{
    /// <summary>
    /// 材料商混结算单——商混小票明细页面
    /// </summary>
    [GEPSTypeRegister(GEPSType.OpenFrame, Key = "TGEPSSHJSD_SHXPMXFrame", DisplayName = "材料商混结算单-商混小票明细")]
    public class GEPSSHJSD_SHXPMXFrame : GEPSBillDJDetailFrame
    {

        #region 变化值参数

        /// <summary>
        /// 采集信息表数据的来源：汇总单价
        /// </summary>
        protected internal const int conFromDJ = 0;
        /// <summary>
        /// 采集信息表数据的来源：合同
        /// </summary>
        protected internal const int conFromHT = 1;

        #endregion

        /// <summary>
        /// The two aggregate tables get their TableName in InitializeComponent, which leaves
        /// Database null. OnInit binds them and OnLoadData activates them, so neither can be read
        /// before load.
        /// </summary>
        protected Braletor.GSP.WinForm.GSPTable tblCLMX;
        protected Braletor.GSP.WinForm.GSPTable tblFJFMX;
        /// <summary>
        /// The four handler fields are created once and kept so that OnDetachTriggers removes the
        /// very delegate instances attached in OnAfterLoadData. A fresh delegate per load would
        /// leave the old ones attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _DoSynCLMXForAddXPHandler;
        private TGSPBeforeDeleteRecordHandler _DoSynCLMXForDelXPHandler;
        private TGSPAfterUpdateFieldHandler _DoSyncCBKMIDAfterUpdateFieldHandler;
        private TGSPAfterInsertRecordHandler _DoSyncCBKMIDAfterInsertBillHandler;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSSHJSD_SHXPMXFrame()
        {
            // Sets up the action links and table bindings that OnInit and OnLoadData rely on.
            InitializeComponent();
        }
        /// <summary>
        /// 根据小票明细获取对应的小票的采集信息
        /// </summary>
        /// <param name="ADJMXRecord"></param>
        /// <returns></returns>
        private IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            // Follows the detail row's SHXPID reference to its DJID, then finds the XTDJ row with
            // that ID. Select, delete and browse all reach the JSBZ flag or DJID this way.
            return BillFrame.XTDJTable.FindByID(ADJMXRecord.EvalExpr("~SHXPID.DJID").AsInteger);
        }

        /// <summary>
        /// 新增材料明细记录
        /// </summary>
        /// <param name="ACLID"></param>
        /// <param name="AHTDJ"></param>
        /// <param name="ARecordResult"></param>
        private void DoSynCLMXForAddXP_AddCLMX(int ACLID, double AHTDJ, out IGSPRecord ARecordResult)
        {
            // The new row starts with JSDJ equal to HTDJ and Type conFromDJ, which the later
            // Locate calls filter on. Quantities are left unset here, and the caller adds them
            // through DoSynCLMXForAddXP_UpdateCLMX.
            IGSPRecord lvResult = tblCLMX.NewRecord();
            lvResult.SetAsInteger("SHJSDID", BillFrame.CurrentBill.ID);
            lvResult.SetAsInteger("CLID", ACLID);
            lvResult.SetAsFloat("HTDJ", AHTDJ);
            lvResult.SetAsFloat("JSDJ", AHTDJ);
            lvResult.SetAsInteger("Type", conFromDJ);
            tblCLMX.Append(lvResult);
            ARecordResult = lvResult;
        }

        /// <summary>
        /// 根据小票明细的数量累加材料明细的数量
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACLMXRecord"></param>
        private void DoSynCLMXForAddXP_UpdateCLMX(IGSPRecord ARecord, IGSPRecord ACLMXRecord)
        {
            // TJSL and JSSL get the same increment, so any gap between them is kept. For example,
            // TJSL 10, JSSL 8 and SL 3 give 13 and 11.
            ACLMXRecord.SetAsFloat("TJSL", ACLMXRecord.GetAsFloat("TJSL") + ARecord.GetAsFloat("SL"));
            ACLMXRecord.SetAsFloat("JSSL", ACLMXRecord.GetAsFloat("JSSL") + ARecord.GetAsFloat("SL"));
        }

        /// <summary>
        /// For each CL_SHXP_SHFJF row of the ticket, finds or creates a surcharge row keyed by
        /// SHFJFID, bill ID, price DJ and Type. It adds the master ticket's SL, not the detail
        /// row's SL.
        /// </summary>
        private void DoSynCLMXForAddXP_DoProcessFJF(IGSPRecord ARecord, IGSPRecord ASHXPRecord)
        {
            int lvSHXPID = ARecord.GetAsInteger("SHXPID");
            string lvFilter = string.Format(@"SHXPID = {0}", lvSHXPID);
            IGSPRecordList lvSHXPSHFJFRecords = BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList(lvFilter, null);
            IGSPRecordList lvAddRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < lvSHXPSHFJFRecords.Count; i++)
            {
                // DJ is part of the key, so the same SHFJFID at two different prices yields two
                // separate surcharge rows.
                IGSPRecord lvRecord = tblFJFMX.Locate("SHFJFID;SHJSDID;HTDJ;Type", new object[] { lvSHXPSHFJFRecords[i].GetAsInteger("SHFJFID"), BillFrame.CurrentBill.ID, lvSHXPSHFJFRecords[i].GetAsFloat("DJ"), conFromDJ });
                if (lvRecord == null)
                {
                    // New rows are not appended one by one. They are collected and inserted
                    // together by the batch call at the end.
                    lvRecord = tblFJFMX.NewRecord();
                    lvRecord.SetAsInteger("SHJSDID", BillFrame.CurrentBill.ID);
                    lvRecord.SetAsInteger("SHFJFID", lvSHXPSHFJFRecords[i].GetAsInteger("SHFJFID"));
                    lvRecord.SetAsInteger("Type", conFromDJ);
                    lvRecord.SetAsFloat("HTDJ", lvSHXPSHFJFRecords[i].GetAsFloat("DJ"));
                    lvRecord.SetAsFloat("TJSL", ASHXPRecord.GetAsFloat("SL"));
                    lvRecord.SetAsFloat("JSDJ", lvSHXPSHFJFRecords[i].GetAsFloat("DJ"));
                    lvRecord.SetAsFloat("JSSL", ASHXPRecord.GetAsFloat("SL"));
                    lvAddRecords.Add(lvRecord);
                }
                else
                {
                    lvRecord.SetAsFloat("TJSL", lvRecord.GetAsFloat("TJSL") + ASHXPRecord.GetAsFloat("SL"));
                    lvRecord.SetAsFloat("JSSL", lvRecord.GetAsFloat("JSSL") + ASHXPRecord.GetAsFloat("SL"));
                }
            }
            // Runs even when no new rows were collected.
            this.BizModel.ModelIntf.BatchInsertRecord(lvAddRecords, (ICollection<int>)null);
        }
        /// <summary>
        /// 根据商混小票明细汇总材料明细和附加费明细
        /// </summary>
        /// <param name="ARecord"></param>
        private void DoSynCLMXForAddXP(IGSPRecord ARecord)
        {
            // CLID is reached through two reference hops: SHXPID, then SHHTMXID.
            int lvCLID = ARecord.EvalExpr(@"~SHXPID.~SHHTMXID.CLID").AsInteger;
            double lvHTDJ = ARecord.GetAsFloat("HTDJ");
            // The lookup uses the detail row's SHJSDID, while AddCLMX stamps
            // BillFrame.CurrentBill.ID. A created row is found again only when the two agree.
            IGSPRecord lvRecord = tblCLMX.Locate("SHJSDID;Type;CLID;HTDJ", new object[] { ARecord.GetAsInteger("SHJSDID"),conFromDJ, lvCLID, lvHTDJ });
            // Both branches add the quantity and process surcharges, and only a missing row is
            // created first. Two tickets with the same CLID and HTDJ 300 and SL 5 and 7 give one
            // row with TJSL 12.
            if (lvRecord == null)
            {
                DoSynCLMXForAddXP_AddCLMX(lvCLID, lvHTDJ, out lvRecord);
                DoSynCLMXForAddXP_UpdateCLMX(ARecord, lvRecord);
                DoSynCLMXForAddXP_DoProcessFJF(ARecord, ARecord.GetMasterRecord("~SHXPID"));
            }
            else
            {
                DoSynCLMXForAddXP_UpdateCLMX(ARecord, lvRecord);
                DoSynCLMXForAddXP_DoProcessFJF(ARecord, ARecord.GetMasterRecord("~SHXPID"));
            }
        }

        /// <summary>
        /// 根据商混小票明细扣减对应的附加费明细
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ASHXPRecord"></param>
        private void DoSynCLMXForDelXP_DoSyncFJFForDelXP(IGSPRecord ARecord, IGSPRecord ASHXPRecord)
        {
            // Mirrors DoSynCLMXForAddXP_DoProcessFJF by subtracting the master ticket's SL from
            // each matching surcharge row. Rows that cannot be located are skipped.
            int lvSHXPID = ARecord.GetAsInteger("SHXPID");
            string lvFilter = string.Format(@"SHXPID = {0}", lvSHXPID);
            IGSPRecordList lvSHXPSHFJFRecords = BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList(lvFilter, null);
            for (int i = 0; i < lvSHXPSHFJFRecords.Count; i++)
            {
                IGSPRecord lvRecord = tblFJFMX.Locate("SHFJFID;SHJSDID;HTDJ;Type", new object[] { lvSHXPSHFJFRecords[i].GetAsInteger("SHFJFID"), BillFrame.CurrentBill.ID, lvSHXPSHFJFRecords[i].GetAsFloat("DJ"), conFromDJ });
                if (lvRecord != null)
                {
                    lvRecord.SetAsFloat("TJSL", lvRecord.GetAsFloat("TJSL") - ASHXPRecord.GetAsFloat("SL"));
                    lvRecord.SetAsFloat("JSSL", lvRecord.GetAsFloat("JSSL") - ASHXPRecord.GetAsFloat("SL"));
                    // The comparison is exact. With TJSL 5 and SL 5 the result is 0 and the row is
                    // deleted, while a remainder of 0.0001 keeps it.
                    if (lvRecord.GetAsFloat("TJSL") == 0)
                    {
                        lvRecord.Delete();
                    }
                }
            }
        }
        /// <summary>
        /// 根据商混小票明细扣减对应的材料明细
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACanDelete"></param>
        private void DoSynCLMXForDelXP(IGSPRecord ARecord, ref bool ACanDelete)
        {
            //恢复采集表标志
            GetXTDJRecord(ARecord).SetAsBoolean("JSBZ", false);
            // The JSBZ flag is already cleared above, so a zero-quantity row still releases its
            // ticket but leaves both aggregate tables untouched. ACanDelete is never set, so the
            // deletion always proceeds.
            if (ARecord.GetAsFloat("SL") == 0)
            {
                return;
            }
            // Resolved the same way as in DoSynCLMXForAddXP, so the lookup below matches the row
            // that insert created or updated.
            int lvCLID = ARecord.EvalExpr(@"~SHXPID.~SHHTMXID.CLID").AsInteger;
            // The material-row update happens only when the CLMX schema has a TJSL field.
            if (tblCLMX.TableSchema.FieldSchemas.Find("TJSL") != null)
            {
                IGSPRecord lvRecord = tblCLMX.Locate("SHJSDID;Type;CLID;HTDJ", new object[] { ARecord.GetAsInteger("SHJSDID"),conFromDJ, lvCLID, ARecord.GetAsFloat("HTDJ") });
                lvRecord.SetAsFloat("TJSL", lvRecord.GetAsFloat("TJSL") - ARecord.GetAsFloat("SL"));
                lvRecord.SetAsFloat("JSSL", lvRecord.GetAsFloat("JSSL") - ARecord.GetAsFloat("SL"));
                // Deletion requires both a zero TJSL and Type conFromDJ.
                if (lvRecord.GetAsFloat("TJSL") == 0 && lvRecord.GetAsInteger("Type")== conFromDJ)
                {
                    lvRecord.Delete();
                }
            }
            // The surcharge step runs whether or not the TJSL field exists.
            DoSynCLMXForDelXP_DoSyncFJFForDelXP(ARecord, ARecord.GetMasterRecord("~SHXPID"));

        }

        /// <summary>
        /// 获取商混小票在单据引用类型中的编码
        /// </summary>
        /// <returns></returns>
        protected internal override string GetDJMXModuleCode()
        {
            // Code identifying the referenced bill module for the base frame.
            return "MODULE.SHXP";
        }
        /// <summary>
        /// 选择商混小票单据
        /// </summary>
        protected override void OnSelectBill()
        {
            // The editor is built on the detail view's interface and disposed when Activate
            // returns.
            using (GEPSEditor editor = CreateEditor("edtrSelectSHXP", vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }

        /// <summary>
        /// 浏览材料商混小票单据
        /// </summary>
        protected override void OnBrowseBill()
        {
            // Browses a single DJ_SHXP bill, whose ID comes from the DJID of the XTDJ row behind
            // the current grid row.
            GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_SHXP, new int[] { GetXTDJRecord(ggBillDetail.GetCurRecord()).GetAsInteger("DJID") }, Module.ModuleContext);
        }

        protected override void OnInit()
        {
            //按初始化柜原则，行数据框架初始化先执行，然后再对子数据显示框架进行初始化。
            //若子框架存在，或子框架中存在引用事件取数据，这时行列配置格式才能生效。
            base.OnInit();

            // Bound here because InitializeComponent leaves Database null. This must happen before
            // Active is called in OnLoadData.
            tblCLMX.Database = BillFrame.BizDB;
            tblFJFMX.Database = BillFrame.BizDB;

        }
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activated after the base load, so both tables read from the database just bound in
            // OnInit.
            tblCLMX.Active();
            tblFJFMX.Active();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handlers are built only on the first load and reused on later loads.
            if (_DoSynCLMXForAddXPHandler == null)
            {
                _DoSynCLMXForAddXPHandler = new TGSPAfterInsertRecordHandler(DoSynCLMXForAddXP);
            }

            if (_DoSynCLMXForDelXPHandler == null)
            {
                _DoSynCLMXForDelXPHandler = new TGSPBeforeDeleteRecordHandler(DoSynCLMXForDelXP);
            }
            if (_DoSyncCBKMIDAfterUpdateFieldHandler == null)
            {
                _DoSyncCBKMIDAfterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(DoSyncCBKMIDAfterUpdateField);
            }
            if (_DoSyncCBKMIDAfterInsertBillHandler == null)
            {
                _DoSyncCBKMIDAfterInsertBillHandler = new TGSPAfterInsertRecordHandler(DoSyncCBKMIDAfterInsertBill);
            }
            // Insert and delete on the detail table drive the aggregation. Edits to SHFJFID and
            // inserts on the surcharge table drive CBKMID sync.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _DoSynCLMXForAddXPHandler, true,true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail, _DoSynCLMXForDelXPHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblFJFMX, "SHFJFID", _DoSyncCBKMIDAfterUpdateFieldHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblFJFMX, _DoSyncCBKMIDAfterInsertBillHandler, true, true);
            // The browse action is shown only when the Option table's ExistsSHXP flag is true.
            var option = BizDB.TableByName("Option") as IGSPPropTable;
            acBrowseBill.Visible = option.GetAsBoolean(@"ExistsSHXP");
        }


        protected override void OnDetachTriggers()
        {
            // Detaches the same cached delegates before the base detaches its own triggers.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _DoSynCLMXForAddXPHandler, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail, _DoSynCLMXForDelXPHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblFJFMX, "SHFJFID", _DoSyncCBKMIDAfterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblFJFMX, _DoSyncCBKMIDAfterInsertBillHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 保存前校验引用的商混小票是否已被修改
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="canSave"></param>
        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            
            // The base check runs first. The ticket comparison below still runs even if the base
            // already set canSave to false.
            base.OnBeforeSave(arguments, ref canSave);
            GEPSFrame module = this.Module as GEPSFrame;
            if (module != null && module.Actived)
            {
                // Loads a fresh sub-model of tickets. For each detail row, it compares the CLID
                // reached through that row (held in lvHTDJ) with the CLID of the reloaded CL_SHXP
                // row.
                GEPSSubModel lvModel = new GEPSSubModel();
                lvModel.PersistentValue = "Module.SHJSD.XP";
                lvModel.Active();
                IGSPRecordList lvXPRecordList = module.BizModel.TableByName("CL_SHJSD_SHXPMX", "").CreateRecordList("", null);
                IGSPTable lvSHXPTable = lvModel.TableByName("CL_SHXP", "");
                foreach (var lvMxRecord in lvXPRecordList)//临时表界面上可能已经删除的小票明细
                {
                    var lvHTDJ = lvMxRecord.EvalExpr("~SHXPID.~SHHTMXID.CLID").AsInteger;
                    int lvSHXPID = lvMxRecord.GetAsInteger("SHXPID");
                    var lvXPRecord = lvSHXPTable.Locate("SHXPID", lvSHXPID);
                    int lvSHXPHTDJ = lvXPRecord.EvalExpr("~SHHTMXID.CLID").AsInteger;
                    if (lvHTDJ != lvSHXPHTDJ)
                    {
                        // The first mismatch prompts the user, blocks the save and stops the loop.
                        MsgBox.PromptDlg("被引用的商混小票已被修改，请取消保存，刷新后重新选择");
                        canSave = false;
                        break;
                    }
                }
            }
        }
        #region 选择单据
        /// <summary>
        /// 选择商混小票处理
        /// </summary>
        /// <param name="ARecords"></param>
        /// <param name="AParam"></param>
        public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {
            // AParam must be an IGSPModel. Its CL_SHXP_SHFJF prices are first copied onto matching
            // local rows, then the model's rows are synced into this BizModel.
            IGSPRecordList lvSHXPSHFJFRecords = (AParam as IGSPModel).TableByName("CL_SHXP_SHFJF", "").CreateRecordList("", null);
            DoSynFJFData(lvSHXPSHFJFRecords);
            GEPSClientUtils.SyncModuleModel(this.BizModel, this.BizDB.TableByName("CL_SHXP_SHFJF"), (AParam as IGSPModel).TableByName("CL_SHXP_SHFJF", "").CreateRecordList("", null),"*",false);
            //将选择的小票记录增加到小票明细工作表
            IGSPTable lvSHXPTable = BizDB.TableByName("CL_SHXP");
            IGSPRecordList lvCallList = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                int lvSHXPID = ARecords[i].GetAsInteger("SHXPID");
                // Tickets already in this bill's detail are skipped. Reselecting them does not add
                // a row or fire the insert trigger twice.
                IGSPRecord lvRecord = vwBillDetail.Locate("SHXPID;SHJSDID", new int[] { lvSHXPID, BillFrame.CurrentBill.ID });
                if (lvRecord == null)
                {
                    lvRecord = vwBillDetail.NewRecord();
                    lvRecord.SetAsInteger("SHXPID", lvSHXPID);
                    //如果明细中汇总单价变了，则SHJSD_SHXPMX中的也要修改
                    var lvXPRecord=lvSHXPTable.Locate("SHXPID", lvSHXPID);//SHXP  中的  
                    // Copies DJ and JE from the selected record onto the local CL_SHXP row, so the
                    // HTDJ read next is the selected price.
                    GEPSClientUtils.UpdateRecord(ARecords[i], lvXPRecord, "DJ;JE");
                    lvRecord.SetAsInteger("SHJSDID", BillFrame.CurrentBill.ID);
                    lvRecord.SetAsFloat("HTDJ", lvXPRecord.GetAsFloat("DJ"));
                    lvRecord.SetAsFloat("FJFDJ", lvXPRecord.GetAsFloat("FJFDJ"));
                    // Append fires the after-insert trigger, which aggregates using HTDJ. That is
                    // why HTDJ and SHJSDID are set before this call.
                    vwBillDetail.Append(lvRecord);
                    lvCallList.Add(lvRecord);
                }
            }
            // JSBZ is set only for the rows newly appended in this selection.
            for (int i = 0; i < lvCallList.Count; i++)
            {
                GetXTDJRecord(lvCallList[i]).SetAsBoolean("JSBZ", true);
            }
        }
        #endregion

        /// <summary>
        /// 将所选小票附加费的单价同步到当前窗口的小票附加费表
        /// </summary>
        /// <param name="ARecords"></param>
        private void DoSynFJFData(IGSPRecordList ARecords)
        {
            // Bracketed by BeginUpdate and EndUpdate, with EndUpdate in finally so an exception
            // cannot leave the model in update mode.
            this.BizModel.BeginUpdate();
            try
            {
                for (int i = 0; i < ARecords.Count; i++)
                {
                    // The local list is rebuilt for every incoming record, so the work grows with
                    // incoming rows times local rows.
                    IGSPRecordList lvLocalRecords = BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList("", null);
                    for (int j = 0; j < lvLocalRecords.Count; j++)
                    {
                        // A local row is changed only when its SHXPSHFJFID matches and its DJ
                        // differs.
                        if (ARecords[i].GetAsInteger("SHXPSHFJFID") == lvLocalRecords[j].GetAsInteger("SHXPSHFJFID") && ARecords[i].GetAsFloat("DJ") != lvLocalRecords[j].GetAsFloat("DJ"))
                        {
                            lvLocalRecords[j].SetAsFloat("DJ", ARecords[i].GetAsFloat("DJ"));
                        }
                    }
                }
            }
            finally
            {
                this.BizModel.EndUpdate();
            }
        }

        /// <summary>
        /// 增加主框架到当前窗口的FJF_CBKM表
        /// 一般是新增或次哦单位是时出发
        /// </summary>
        /// <param name="AModel"></param>
        /// <param name="ARecord"></param>
        private void DoSyncCBKMID_SyncCBKMID(GEPSSubModel AModel,IGSPRecord ARecord)
        {
            //添加到主框架的FJF_CBKM表中对应科目明细
            IGSPTable lvTable = AModel.TableByName("QueryResult", "");
            // Acts only when the query returned rows and the first has a CBKMID. Otherwise the
            // target record is left unchanged.
            if (lvTable.RecordCount > 0 && !lvTable.GetRecords(0).GetIsNull("CBKMID"))
            {
                IGSPTable lvResultTable = AModel.TableByName("CBKMZD", "");
                // Every CBKMZD row is copied into CB_CBKMZD while commands are paused. The pause
                // is resumed in finally.
                this.BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    for (int i = 0; i < lvResultTable.RecordCount; i++)
                    {
                        GEPSClientUtils.CopyRecord(lvResultTable.GetRecords(i), BizModel.TableByName("CB_CBKMZD", ""), "!CBKMID;*", null);
                    }
                }
                finally
                {
                    this.BizModel.ModelIntf.EndPauseCommand();
                }
                // Takes CBKMID from the first query row only.
                GEPSClientUtils.UpdateRecord(lvTable.GetRecords(0), ARecord, "CBKMID");
            }
        }
        /// <summary>
        /// 附加费新增后操作
        /// </summary>
        /// <param name="ARecord"></param>
        private void DoSyncCBKMIDAfterInsertBill(IGSPRecord ARecord)
        {
            // Inserted surcharge rows without an SHFJFID trigger no query and no LogCommand.
            if (!ARecord.GetIsNull("SHFJFID"))
            {
                GEPSSubModel lvModel = new GEPSSubModel();
                try
                {
                    // Filter parameters are added before PersistentValue is set and Active is
                    // called, so the query opens with them in place.
                    GEPSDBUtils.AddIntegerFilterParameter(lvModel, "OrgID", ModuleContext.OrgID, true);
                    GEPSDBUtils.AddIntegerFilterParameter(lvModel, "SHFJFID", ARecord.GetAsInteger("SHFJFID"), true);
                    lvModel.PersistentValue = @"Module.SHFJF.SyncFJFCBKM";
                    lvModel.Active();
                    DoSyncCBKMID_SyncCBKMID(lvModel, ARecord);
                }
                finally
                {
                    // Only drops the local reference to the sub-model.
                    lvModel = null;
                }
                LogCommand();
            }
        }
        
        /// <summary>
        /// 附加费修改后，同步该附加费的成本科目
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void DoSyncCBKMIDAfterUpdateField(IGSPField AField,bool AIsExprUpdate)
        {
            // Runs on each SHFJFID change, querying with the field's new value and writing CBKMID
            // back onto the same record.
            GEPSSubModel lvModel = new GEPSSubModel();
            try
            {
                GEPSDBUtils.AddIntegerFilterParameter(lvModel, "OrgID", ModuleContext.OrgID, true);
                GEPSDBUtils.AddIntegerFilterParameter(lvModel, "SHFJFID", AField.AsInteger, true);
                lvModel.PersistentValue = @"Module.SHFJF.SyncFJFCBKM";
                lvModel.Active();
                DoSyncCBKMID_SyncCBKMID(lvModel, AField.Record);
            }
            finally
            {
                lvModel = null;
            }
            // Logs the command after the sync, as the insert path does.
            LogCommand();
        }

        /// <summary>
        /// Select and delete are shown only when dsBillList exists and its SYDZD flag is off.
        /// Import is hidden by the expression "false", and the detail table is bound to
        /// CL_SHJSD_SHXPMX.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblCLMX = new Braletor.GSP.WinForm.GSPTable();
            this.tblFJFMX = new Braletor.GSP.WinForm.GSPTable();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelectBill
            // 
            this.acSelectBill.VisibleExpr = "( @dsBillList<>null) and (not @dsBillList.SYDZD)";
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "SHXPMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_SHJSD_SHXPMX";
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "(@dsModule.CanModify) and( @dsBillDetail<>null)";
            this.acDelete.VisibleExpr = "( @dsBillList<>null) and (not @dsBillList.SYDZD)";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // tblCLMX
            // 
            this.tblCLMX.Database = null;
            this.tblCLMX.Name = "tblCLMX";
            this.tblCLMX.Owner = this;
            this.tblCLMX.TableName = "CL_SHJSD_CLMX";
            // 
            // tblFJFMX
            // 
            this.tblFJFMX.Database = null;
            this.tblFJFMX.Name = "tblFJFMX";
            this.tblFJFMX.Owner = this;
            this.tblFJFMX.TableName = "CL_SHJSD_SHFJF";
            // 
            // GEPSSHJSD_SHXPMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSSHJSD_SHXPMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
