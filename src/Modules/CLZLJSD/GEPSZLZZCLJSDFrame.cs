/*
 * Keeps the detail tables of a rental settlement bill in step with its header: when the bill
 * list's JSRQ or ZLHTID field changes, one handler clears the bill's rows from the NewCL table
 * held by the BSMX detail frame, and another loads a filtered sub-model and copies its tables into
 * the bill's detail tables. Both handlers are attached after data loads and detached on trigger
 * teardown, using the same stored handler instances.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLZLJSD
{
    [GEPSTypeRegister("TGEPSZLZZCLJSDFrame", "周转材料租赁结算单", GEPSType.Frame)]
    public class GEPSZLZZCLJSDFrame : GEPSBillFrame
    {
        /// <summary>
        /// The handler objects are stored in fields so that OnDetachTriggers can pass the exact
        /// instances that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoDeleteNewCLofCurJSDUpdateFieldEventHander;
        private TGSPAfterUpdateFieldHandler _DoDealDetailDataUpdateFieldEventHander;
        /// <summary>
        /// 容器
        /// </summary>
        private IContainer components;
        /// <summary>
        /// 构造函数：
        /// </summary>
        public GEPSZLZZCLJSDFrame()
        {
            InitializeComponent();

            // Each wrapper is built once per frame, so attach and detach always refer to the same
            // objects.
            _DoDeleteNewCLofCurJSDUpdateFieldEventHander = new TGSPAfterUpdateFieldHandler(
                new GSPAfterUpdateFieldEvent(DoDeleteNewCLofCurJSD));
            _DoDealDetailDataUpdateFieldEventHander = new TGSPAfterUpdateFieldHandler(
                new GSPAfterUpdateFieldEvent(DoDealDetailData));
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Both handlers watch the same two header fields; a change to either JSRQ or ZLHTID
            // fires both.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList,
                new string[] { "JSRQ", "ZLHTID" },
                _DoDeleteNewCLofCurJSDUpdateFieldEventHander, true, true);

            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList,
                new string[] { "JSRQ", "ZLHTID" },
                _DoDealDetailDataUpdateFieldEventHander, true, true);
        }
        protected override void OnDetachTriggers()
        {
            // Mirrors the attach calls with the same field list and handler instances, before the
            // base teardown runs.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList,
                new string[] { "JSRQ", "ZLHTID" },
                _DoDeleteNewCLofCurJSDUpdateFieldEventHander, true);

            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList,
                new string[] { "JSRQ", "ZLHTID" },
                _DoDealDetailDataUpdateFieldEventHander, true);

            base.OnDetachTriggers();
        }

        /// <summary>
        /// 获取明细的Model
        /// </summary>
        private GEPSSubModel GetDetailData()
        {
            // The returned sub-model is filtered by this bill's ID, ZLHTID and JSRQ and is
            // activated before return; the caller owns it and must dispose it, as DoDealDetailData
            // does with using.
            GEPSSubModel data = new GEPSSubModel();
            data.Owner = this;
            data.PersistentValue = ModuleSubModelID("ZLCLJSDDetail");

            GEPSDBUtils.AddFilterParameter(data, "JSDID", CurrentBill.DataRecord.GetAsString("ID"),
                GEPDataType.gdtInteger, true);
            GEPSDBUtils.AddFilterParameter(data, "ZLHTID", CurrentBill.DataRecord.GetAsString("ZLHTID"),
                GEPDataType.gdtInteger, true);
            // JSRQ is passed through QuoteDatetimeStr before it is used as a datetime filter
            // value.
            GEPSDBUtils.AddFilterParameter(data, "JSRQ", GEPSUtils.QuoteDatetimeStr(CurrentBill.DataRecord.GetAsString("JSRQ")),
                GEPDataType.gdtDatetime, true);

            data.Active();

            return data;
        }

        /// <summary>
        /// 拷贝明细数据
        /// </summary>
        private void CopyDetailData(IGSPModel ASrcModel)
        {
            // 钢管
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("ZLMX").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_CCMX"), // 数据库
                "CLID; ZLHTCLMXID;  ZLJCDMXID; KSRQ; JSRQ; JFDW; JFSJ; ZLDJ; ZLSL; JSSJ=JFSJ; JSDJ=ZLDJ; XZ; JLDW", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            // 铁制扣件
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("TZKJ").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_TZMX"), // 数据库
                "CLID; ZLHTCLMXID; ZLJCDMXID; KSRQ; JSRQ; TZDJ; TZSL=HTSL; JSSJ=Round(JSRQ-KSRQ)+1; JSDJ=TZDJ; JLDW", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            // As in the two copies above, an entry written X=expr fills target field X from the
            // source expression. For example, in the TZKJ copy a KSRQ and JSRQ nine days apart
            // give JSSJ = 9 + 1 = 10, so both end days are counted.
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("BSMX").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_BSMX"), // 数据库
                "CLID; PCDJ; BSSL=SL; JSDJ=PCDJ; JSSL=SL; JLDW", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            // Repair rows bring over ZLCCDMXID and take the internal _JE field from WXJE.
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("WXMX").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_WXMX"), // 数据库
                "ZLCCDMXID; _JE=WXJE", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            // These repair-item rows get their ZLJSDWXMXID link filled in by the loop below.
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("WXXMX").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_WXXMX"), // 数据库
                "ZLCCDWXXMXID; JE", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            // Entry and exit fee rows take JSDJ and JSSL from the source DJ and SL.
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("JCCFYMX").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_JCCFYMX"), // 数据库
                "ZLJCDFYMXID; ZLCCDFYMXID; JSDJ=DJ; JSSL=SL", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算

            //需要对tblWXXMX进行单独处理 其中的“ZLJSDWXMXID”仅从当前单据的进场单中找 
            IGSPRecordList JSDWXRecordList = ASrcModel.TableByName("WXXMX").CreateRecordList();
            // This pass must run after the WXMX and WXXMX copies above, because it locates rows
            // they have just written.
            IGSPTable JSDWXTable = BizDB.TableByName("CL_ZLJSD_WXMX");
            IGSPTable WXXMXTable = BizDB.TableByName("CL_ZLJSD_WXXMX");
            // For each source repair-item row, the loop finds the copied row by this bill's ID and
            // ZLCCDWXXMXID. It sets that row's ZLJSDWXMXID to the largest ZLJSDWXMXID among WXMX
            // rows with the same ZLCCDMXID. Rows that cannot be located are skipped.
            for (int nIndex = 0; nIndex <= JSDWXRecordList.Count - 1; nIndex++)
            {
                IGSPRecord JSDWXRecord = WXXMXTable.Locate("ZLJSDID;ZLCCDWXXMXID", new object[] { 
                    CurrentBill.ID,JSDWXRecordList[nIndex].GetValue("ZLCCDWXXMXID") } );
                if (JSDWXRecord != null)
                {
                    JSDWXRecord.SetValue("ZLJSDWXMXID", JSDWXTable.EvalExpr(
                        string.Format("ZLJSDWXMXID[ZLCCDMXID = {0}].Max", JSDWXRecordList[nIndex].GetAsInteger("ZLCCDMXID"))).AsVariant);
                }
            }

            // Newly generated materials are copied last into CL_ZLJSD_NewCL, the same table
            // DoDeleteNewCLofCurJSD clears.
            GEPSClientUtils.CopyRecords(
                smModule, // 源Model
                ASrcModel.TableByName("NewCL").CreateRecordList(),// 源数据集
                BizDB.TableByName("CL_ZLJSD_NewCL"), // 数据库
                "CLID; CCSL", // 拷贝字段名
                true, // 如果存在是否替换
                null); // 拷贝字段时的，IntraField的值计算
        }

        /// <summary>
        /// 当JSRQ/ZLHTID变化时
        /// </summary>
        private void DoDealDetailData(IGSPField AField, bool AIsExprUpdate)
        {
            // Nothing is copied until both the contract and the settlement date are set, because
            // both values feed the filters in GetDetailData.
            if (CurrentBill.DataRecord.GetIsNull("ZLHTID") || CurrentBill.DataRecord.GetIsNull("JSRQ"))
                return;
            // 拷贝 城拆 的数据
            using (GEPSSubModel SrcModel = GetDetailData())
            {
                // The sub-model is disposed as soon as the copy finishes.
                CopyDetailData(SrcModel.ModelIntf);
            }
        }

        /// <summary>
        /// 当JSRQ/ZLHTID变化时，删除现场生成材料表根当前结算单相关的数据
        /// </summary>
        private void DoDeleteNewCLofCurJSD(IGSPField AField, bool AIsExprUpdate)
        {
            // Relies on a detail frame of type GEPSZLZZCLJSD_BSMXFrame being present; its tblNewCL
            // is the table that is cleared.
            GEPSZLZZCLJSD_BSMXFrame frame = (GEPSZLZZCLJSD_BSMXFrame)DetailFrameOfClass("GEPSZLZZCLJSD_BSMXFrame");

            // Only NewCL rows whose CLZLJSDID equals the current bill's ID are removed, and they
            // are removed together in one batch call.
            BizModel.ModelIntf.BatchRemoveRecord(
                frame.tblNewCL.CreateRecordList(string.Format("CLZLJSDID={0}", CurrentBill.ID)));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container that the Dispose override releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
