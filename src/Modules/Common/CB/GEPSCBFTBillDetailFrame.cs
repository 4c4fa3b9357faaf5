/*
 * Keeps an allocation table (FTMXTable) in step with a detail table whose name a subclass supplies
 * through DTMXTableName, with subject rows (CBKMZDTable) pointing at detail rows through
 * CBKMZDToDTMXFieldName. When the model sync events are attached, edits on a subject row are
 * copied to its detail row. In manual mode a JE handler then re-sums subject amounts and
 * recomputes BL; otherwise two triggers keep BZSL/JE and BL/JE consistent. On New, a single
 * CB_KFTHSDX target gets one allocation row at 100 for each detail row that has a CBKMID. Saving
 * requires the subclass's CheckFTBalanceSQL to return no rows, and OnDone detaches the handlers
 * and disposes the triggers.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSCBFTBillDetailFrame : GEPSCBMXBillDetailFrame
    {
        /// <summary>
        /// Handler instances are kept in fields so the same object can be checked with Exist,
        /// attached once and later detached in OnDone.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateFTFieldHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateCBKMZDFieldHandler;

        /// <summary>
        /// Both triggers are rebuilt, with the old one disposed first, each time the automatic sync
        /// path runs, and are disposed again in OnDone.
        /// </summary>
        protected GEPSSLAndJESyncTrigger FSLJESyncTrigger;
        protected GEPSCalcJEBLFeedBackBLTrigger FBLJESyncTrigger;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 检测待分摊金额和已分摊金额是否相等的SQL语句，因为不同的问题需要有条件的限制，所以需要重载才行
        /// </summary>
        protected virtual string CheckFTBalanceSQL
        {
            // The empty base value makes OnBeforeSave throw in any non-browse state, so an editing
            // subclass must override it; every row the query returns blocks the save.
            get { return string.Empty; }
        }

        protected virtual string DTMXTableName
        {
            // Left empty here, which makes DTMXTable throw, so a subclass must supply it before
            // any detail-table access.
            get { return string.Empty; }
        }

        protected IGSPTable DTMXTable
        {
            get
            {
                // SetDefaultHSDXBL, the subject-field copy handler and
                // FTMXToDTMXForeignKeyFieldName all reach this check.
                if (string.IsNullOrEmpty(DTMXTableName)) { throw new Exception("DTMXTableName不能为空！"); }
                return smData.TableByName(DTMXTableName, string.Empty);
            }
        }

        protected virtual string CBKMZDToDTMXFieldName
        {
            // Field on the subject row that holds the ID of its detail row; used to stamp new
            // allocation rows, to find allocation rows and to copy subject edits onto the detail
            // row.
            get { return string.Empty; }
        }

        protected string FTMXToDTMXForeignKeyFieldName
        {
            get
            {
                // DTMXTable is evaluated here, so an empty DTMXTableName throws rather than
                // returning an empty string.
                if (FTMXTable == null || DTMXTable == null) { return string.Empty; }

                // The link field is taken from the foreign key in FTMXTable's schema that targets
                // the detail table; it is used as a plain field name and, with a "~" prefix, as a
                // master-relation name in expressions.
                var fkSchema = FTMXTable.TableSchema.FindForeignKey(DTMXTableName);
                if (fkSchema != null) { return fkSchema.FieldName; }

                return string.Empty;
            }
        }

        public GEPSCBFTBillDetailFrame()
        {
            InitializeComponent();
        }

        #region 加载后设置默认值

        protected override void OnAfterNewFTMXRecord(IGSPRecord newRecord)
        {
            // 这里必确保新建的业务单据记录集，比分摊明细记录集，有主外键关系，否则或出错。
            newRecord.SetAsInteger(FTMXToDTMXForeignKeyFieldName, dsCBKMZD.CurrentRecord.GetAsInteger(CBKMZDToDTMXFieldName));
        }

        #endregion

        #region 业务流程控制---保存前控制

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);

            // Runs after the base check; in browse state nothing is edited, so the balance query
            // is skipped.
            if (ModuleFrame.DataStateModulePream == GEPS.Data.DataState.DataStateBrowse)
            {
                return;
            }

            if (string.IsNullOrEmpty(CheckFTBalanceSQL))
            {
                throw new Exception("检查分摊金额的SQL不能为空！");
            }

            IGSPTable checkTable = smData.ExecuteSQL(CheckFTBalanceSQL);

            // Any returned row counts as an imbalance; canSave is only ever set to false here, so
            // a false from the base call is kept.
            if (checkTable.RecordCount > 0)
            {
                MsgBox.PromptDlg("待分摊金额和已分摊金额不等，不能保存");
                canSave = false;
            }
        }

        #endregion

        #region 业务流程控制------新增控制


        protected override void OnNew()
        {
            base.OnNew();

            IGSPTable table = smData.TableByName("CB_KFTHSDX", string.Empty);
            // Default rows are created only when exactly one target exists; with zero or several,
            // none are added.
            if (table.RecordCount == 1)
            {
                SetDefaultHSDXBL(table[0]);
            }

            if (MasterFrame is GEPSTZBillFrame)
            {
                ((GEPSTZBillFrame)MasterFrame).UpdateNeedReloadDataDetailFrame("NeedReloadDataOnNew");
            }
        }

        private void SetDefaultHSDXBL(IGSPRecord hsdxRecord)
        {
            // Detail rows without a CBKMID are skipped, so a detail with no subject gets no
            // allocation row.
            for (int i = 0; i < DTMXTable.RecordCount; i++)
            {
                IGSPRecord dtmxRecord = DTMXTable[i];

                // 只有科目被赋值才分摊
                if (!dtmxRecord.GetIsNull("CBKMID"))
                {
                    // Column names and values pair up by position: CBHSTZID takes BillID, the link
                    // field takes the detail row ID, HSDXID comes from the single target, JLDW,
                    // BZSL and JE are copied, and BL is 100, so the whole amount goes to that
                    // target.
                    IGSPRecord ftmxRecord = FTMXTable.NewRecord(string.Format("CBHSTZID;{0};CBKMID;HSDXID;JLDW;BZSL;JE;BL", FTMXToDTMXForeignKeyFieldName),
                        new object[] { dtmxRecord.GetAsInteger("BillID"), dtmxRecord.ID, dtmxRecord.GetAsInteger("CBKMID"), hsdxRecord.GetAsInteger("HSDXID"), 
                        dtmxRecord.GetAsString("JLDW"), dtmxRecord.GetAsFloat("BZSL"), dtmxRecord.GetAsFloat("JE"), 100d });
                    FTMXTable.Append(ftmxRecord);
                }
            }

            LogCommand();
        }

        #endregion

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();

            // 这个一定要放在这里。
            AttachSyncTableTrigger(DTMXTableName);
        }

        #region 签价、汇总、直接费、分摊各单据同步实时回填

        protected override void AttachModelSyncEvents()
        {
            base.AttachModelSyncEvents();

            // 同步明细触发器
            AttachSyncDTMXTriggers();

            // 如果是手工分摊模式
            if (((GEPSTZBillFrame)BillFrame).ManualMode)
            {
                AttachSyncSumValueTriggers();
            }
            else
            {
                AttachSyncFTJEAndFTSLFieldTriggers();

                AttachSyncFTBLAndFTJEFieldTriggers();
            }
        }

        private void AttachSyncDTMXTriggers()
        {
            if (_afterUpdateCBKMZDFieldHandler == null)
            {
                _afterUpdateCBKMZDFieldHandler = new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(OnAfterUpdateCBKMZDField));
            }

            // The Exist check keeps repeated calls from attaching the handler a second time, which
            // would make each update run it twice.
            if (!CBKMZDTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(_afterUpdateCBKMZDFieldHandler))
            {
                CBKMZDTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(_afterUpdateCBKMZDFieldHandler, string.Empty, true);
            }
        }

        private void AttachSyncFTJEAndFTSLFieldTriggers()
        {
            if (FTMXTable.TableSchema.FindFieldSchema("BZSL") == null) { return; }

            // The replacement trigger pairs BZSL with JE, using the linked detail row's JE / BZSL
            // as the unit value: a detail with JE 500 and BZSL 20 gives 25, and a BZSL of 0 or
            // null gives 0 or null.
            if (FSLJESyncTrigger != null)
            {
                FSLJESyncTrigger.Dispose();
                FSLJESyncTrigger = null;
            }

            // 材料费单据没有BZSL字段，而分摊有BZSL字段
            FSLJESyncTrigger = new GEPSSLAndJESyncTrigger(FTMXTable, "BZSL", "JE",
                string.Format("IIF(~{0}.BZSL = Null, Null, ~{0}.BZSL = 0, 0, ~{0}.JE / ~{0}.BZSL)", FTMXToDTMXForeignKeyFieldName));
        }

        private void AttachSyncFTBLAndFTJEFieldTriggers()
        {
            if (FTMXTable.TableSchema.FindFieldSchema("BL") == null) { return; }

            if (FBLJESyncTrigger != null)
            {
                FBLJESyncTrigger.Dispose();
                FBLJESyncTrigger = null;
            }

            // Links allocation rows to detail rows through the link field matched against the
            // detail "ID", with JE and BL as the fields it watches and writes.
            FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(FTMXTable, DTMXTableName, "ID", FTMXToDTMXForeignKeyFieldName, "JE", "BL", "JE");
        }

        #endregion

        #region 其他

        private void OnAfterUpdateCBKMZDField(IGSPField AField, bool AIsExprUpdate)
        {
            // The subject row's link field finds the detail row; the field with the same name
            // there receives the new value, and nothing is written when either the row or the
            // field is missing.
            IGSPRecord dtmxRecord = DTMXTable.FindByID(AField.Record.GetAsInteger(CBKMZDToDTMXFieldName));
            if (dtmxRecord == null) { return; }

            IGSPField byFieldNameField = dtmxRecord.FindField(AField.FieldName);
            if (byFieldNameField == null) { return; }

            byFieldNameField.SetAsVariant(AField.AsVariant);
        }

        #endregion

        #region 当分摊手工时计算分摊的数量和金额，同时计算分摊比率

        private void AttachSyncSumValueTriggers()
        {
            if (_afterUpdateFTFieldHandler == null)
            {
                _afterUpdateFTFieldHandler = new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(OnAfterUpdateFTField));
            }

            if (!FTMXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(this._afterUpdateFTFieldHandler))
            {
                FTMXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(this._afterUpdateFTFieldHandler, string.Empty, true);
            }
        }

        private void OnAfterUpdateFTField(IGSPField AField, bool AIsExprUpdate)
        {
	        // Only JE edits trigger recalculation, so editing BL or BZSL by hand leaves the totals
	        // alone.
	        if (!string.Equals(AField.FieldName, "JE")) { return; }

            // 分摊信息
            IGSPRecord ftRecord = AField.Record;

            // 取得与的主记录
            IGSPRecord dtmxRecord = ftRecord.GetMasterRecord(string.Format("~{0}", FTMXToDTMXForeignKeyFieldName));

            // 计算的科目金额
            IGSPRecord cbkmRecord = CBKMZDTable.Locate(CBKMZDToDTMXFieldName, dtmxRecord.ID);
            // The subject row's JE becomes the sum over all allocation rows under the detail row,
            // so allocations of 300 and 200 give 500.
            cbkmRecord.SetAsFloat(AField.FieldName, CalcSumValue(dtmxRecord, AField.FieldName));

            // 计算分摊所占的比例。
            // 注1：查询时一定加上科目名称的查询条件，否则会可能出现将多个是从明细记录集的值全部更新为项分摊比率的问题，原因是LOCATE是查询的第一条记录满足条件的记录，如果科目名称没有加到条件中的话，就很有可能机会第一条是非此行科目，那么就会造成将多个科目的问题改变，是没有达到划分成两行的目的。。。。比如说如果人工费在表格第一行，那么材料费将会全部更新为该人工费行的分摊比率。。。应防止这种意外情况。
            // 注2：明细记录一定不能为空，所以此处加一个判断，避免异常。
            // 注3：分摊一定和明细记录有关系，否则无法修改成功。
            IGSPRecord dtmxRecord2 = DTMXTable.Locate("CBHSTZID;CBKMID", new object[] { CurrentBill.DataRecord.GetAsInteger("CBHSTZID"), ftRecord.GetAsInteger("CBKMID") });

            // 如果找不到的话，那么比率就为零
            if (dtmxRecord2 == null || Math.Abs(dtmxRecord2.GetAsFloat("JE") - 0) <= 0)
            {
                // A missing detail or a zero detail JE sets only the edited row's BL to 0, which
                // avoids dividing by zero.
                ftRecord.SetAsFloat("BL", 0);
                return;
            }

            // 取得相同明细和科目的多条分摊记录
            //注意，如果不加科目的话，很可能机会第一条是非此行科目的却满足了分摊单据的要求
            IGSPRecordList ftRecordList = AField.Record.Table.CreateRecordList(string.Format("({0}={1}) and (CBKMID={2})", FTMXToDTMXForeignKeyFieldName,
                ftRecord.GetAsInteger(FTMXToDTMXForeignKeyFieldName), ftRecord.GetAsInteger("CBKMID")), null);

            // 循环所有的分摊记录
            for (int i = 0; i < ftRecordList.Count; i++)
            {
                // Each row with the same link and CBKMID gets BL = JE / detail JE * 100, so 300
                // out of a detail JE of 500 gives 60.
                ftRecordList[i].SetAsFloat("BL", ftRecordList[i].GetAsFloat("JE") / dtmxRecord2.GetAsFloat("JE") * 100);
            }
        }

        private double CalcSumValue(IGSPRecord iDTMXRecord, string ASumFieldName)
        {
            double SumValue = 0;

            // !!!!!!!!!!!!!!!!!!!! 这里必须确保明细的记录集与分摊的记录集有源主关系，否则无法取得从记录！！！！！！！！！！！！！！！
            IGSPRecordList ftRecordList = iDTMXRecord.GetDetailRecords(FTMXTableName, string.Empty, false);

            for (int i = 0; i < ftRecordList.Count; i++)
            {
                SumValue += ftRecordList[i].GetAsFloat(ASumFieldName);
            }

            return SumValue;
        }

        #endregion

        protected override IGSPRecord GetFTMXRowKeyRecord(IGSPRecord AHSDXRecord)
        {
            // With no current subject row there is no key to match, so null is returned.
            IGSPRecord cbkmRecord = dsCBKMZD.CurrentRecord;
            if (cbkmRecord != null)
            {
                // The subject row's detail ID is matched against the link field. The match uses
                // link, subject, unit and target ID.
                return FTMXTable.Locate(string.Format("{0};CBKMID;JLDW;HSDXID", FTMXToDTMXForeignKeyFieldName),
                    new object[] { cbkmRecord.GetAsInteger(CBKMZDToDTMXFieldName), cbkmRecord.GetAsInteger("CBKMID"), cbkmRecord.GetAsString("JLDW"), AHSDXRecord.ID });
            }

            return null;
        }

        protected override void OnDone()
        {
            // Handlers are detached only while smData is active, the triggers are disposed in any
            // case, and base.OnDone runs last.
            if (smData.Actived)
            {
                if (FTMXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(_afterUpdateFTFieldHandler))
                {
                    FTMXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(_afterUpdateFTFieldHandler);
                }
                if (CBKMZDTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(_afterUpdateCBKMZDFieldHandler))
                {
                    CBKMZDTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(_afterUpdateCBKMZDFieldHandler);
                }
            }

            if (FSLJESyncTrigger != null)
            {
                FSLJESyncTrigger.Dispose();
                FSLJESyncTrigger = null;
            }

            if (FBLJESyncTrigger != null)
            {
                FBLJESyncTrigger.Dispose();
                FBLJESyncTrigger = null;
            }

            base.OnDone();
        }

        public override IGSPView GetModifyView()
        {
            // The view covers the rows of the detail table whose BillID equals the current bill
            // ID, so bill 42 gives the filter "BillID =42".
            return BizModel.TableByName(DTMXTableName, string.Empty).CreateView(string.Format("BillID ={0}", CurrentBill.ID), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
