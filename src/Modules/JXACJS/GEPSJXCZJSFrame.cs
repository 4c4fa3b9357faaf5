/*
 * Keeps a settlement bill's detail lines in step with its contract. When the bill's contract field
 * changes, the frame reloads that contract's fee rows through a private sub-model and rebuilds the
 * bill's detail lines from them. OnInitialize creates the sub-model. OnAfterLoadData hooks the
 * field trigger on the bill list, and OnDetachTriggers unhooks that same handler. Before saving,
 * the current bill's ID is passed on as the primary key argument.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.JXACJS
{
    [GEPSTypeRegister("TGEPSJXCZJSFrame", "大型机械设备按拆结算", GEPSType.gtFrame)]
    public class GEPSJXCZJSFrame : GEPSBillFrame
    {
        private GEPSSubModel smFYMX; //为了避免对方法重写,这里采用子类方式对费用明细进行
        private IContainer components;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSJXCZJSFrame()
        {
            InitializeComponent();
            //增加费用明细对应的合同修改事件
            _GSPAfterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterHTIDUpdate);
        }

        #region 费用明细增加合同修改响应事件
        /// <summary>
        /// Kept in a field so the detach call receives the very delegate instance that was attached
        /// in OnAfterLoadData.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _GSPAfterUpdateFieldHandler;
        private void DoAfterHTIDUpdate(IGSPField AField, Boolean AIsExprUpdate)
        {
            // A cleared contract field leaves the existing detail lines as they are.
            if (AField.IsNull) return;
            IGSPTable table = GetFYMXTable(AField.MasterRecord.GetAsInteger("HTID"));
            // When the contract has no fee rows, nothing is synced and the bill's old detail lines
            // are not deleted.
            if (table.RecordCount > 0)
            {
                // Copies the fee rows into the module's HT_FY table, carrying only the listed
                // fields.
                GEPSClientUtils.SyncModuleModel(smModule, smModule.TableByName("HT_FY"), table.CreateRecordList(), "HTFYID; MC; BM; JE");
                IGSPTable mx = BizDB.TableByName("JX_ACJSD_MX");
                // One settlement detail line per fee row. The bill's lines of an earlier contract
                // are deleted first, so each contract change replaces the set.
                IGSPRecordList old = mx.CreateRecordList("CZJSID = " + AField.Record.ID);
                for (int i = 0; i < old.Count; i++) old[i].Delete();
                for (int i = 0; i < table.RecordCount; i++)
                {
                    IGSPRecord record = mx.NewRecord();
                    record.SetAsInteger("HTFYID", table.GetRecords(i).GetAsInteger("HTFYID"));
                    // The fee amount JE becomes the line's settled amount JSJE, so a fee of 1200.5
                    // gives a line with JSJE 1200.5.
                    record.SetAsFloat("JSJE", table.GetRecords(i).GetAsFloat("JE"));
                    record.SetValue("CBKMID", table.GetRecords(i).GetValue("CBKMID"));
                    mx.Append(record);
                }
                LogCommand();
            }
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "ACHTID", _GSPAfterUpdateFieldHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached after each load with the same table, field name and handler that
            // OnDetachTriggers passes when removing it.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "ACHTID", _GSPAfterUpdateFieldHandler, true, true);
        }

        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            base.OnBeforeSave(AArguments, ref ACanSave);
            //解决付款保存了两条数据，导致修改该单据时取数表达式取不到数据而报错问题
            if (ACanSave)
            {
                if (!CurrentBill.IsEmpty)
                {
                    // Set only when a bill is current; an empty bill passes no primary key
                    // argument.
                    AArguments.SetValue<Int32>("PrimaryKeyValue", CurrentBill.ID);
                }
            }
        }

        #endregion

        #region 根据合同ID获取HT_FY表数据
        /// <summary>
        /// 根据合同ID获取HT_FY表数据
        /// </summary>
        /// <param name="AHTID">合同ID</param>
        /// <returns></returns>
        private IGSPTable GetFYMXTable(Int32 AHTID)
        {
            //防止前后两个合同ID不同，导致重复执行Active方法，导致界面重用时报“已添加对象”的错误
            GEPSDBUtils.AddFilterParameter(smFYMX, "HTID", AHTID.ToString(), GEPDataType.dtInteger, true);
            // On later calls Rebuild re-reads the already active sub-model under the new HTID
            // filter; only the first call activates it.
            if (smFYMX.Actived) smFYMX.Rebuild();
            else smFYMX.Active();
            // The fee table is read from the sub-model's first database.
            IGSPTable tbl = smFYMX.ModelIntf.GetDatabases(0).TableByName("HT_FY");
            return tbl;
        }
        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            smFYMX = new GEPSSubModel();
            smFYMX.Owner = this;
            // Must run before any contract change, because GetFYMXTable uses smFYMX without
            // checking it for null.
            smFYMX.PersistentValue = ModuleSubModelID("FYMXData");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
