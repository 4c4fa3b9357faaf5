/*
 * Detail frame for the CL_WXJSD_WXMX table. After each insert into that table, it copies the rows
 * of CL_WXD_MX_WXMX that share the new row's WXDMXID into CL_WXJSD_WXXMX. Each copy carries its
 * source's WXDMXWXMXID and JE, and points back to the new row through WXJSDWXMXID. OnInit binds
 * tblWXXMX to BizDB. OnAfterLoadData activates vwWXXMX and attaches the trigger, and
 * OnDetachTriggers removes it.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLWXJSD
{
	[ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSCLWXJSD_WXMXFrame", DisplayName = "维修结算单-维修明细")]
	public partial class GEPSCLWXJSD_WXMXFrame : GEPSBillGridDetailFrame
	{
        /// <summary>
        /// 同步维修明细保存时候的触发器
        /// </summary>
        private TGSPAfterInsertRecordHandler _synWXXMXAddHandler;
        /// <summary>
        /// 窗体构造函数。
        /// </summary>
        public GEPSCLWXJSD_WXMXFrame()
        {
            InitializeComponent();
        }

        protected void OnSynWXXMXAdd(IGSPRecord ARecord)
        {

            // The filter is built from the integer key. For example, WXDMXID 15 gives "WXDMXID =
            // 15". If nothing matches, the loop adds nothing and an empty list is batch-inserted.
            IGSPRecordList wxdmx = BizDB.TableByName("CL_WXD_MX_WXMX").CreateRecordList(
                 string.Format("WXDMXID = {0}", ARecord.GetAsInteger("WXDMXID")));
            IGSPRecordList records = GSPEngine.Instance().CreateRecordList();

            for (int i = 0; i < wxdmx.Count; i++)
            {
                // New rows come from vwWXXMX, which OnAfterLoadData activates before the trigger
                // is attached.
                IGSPRecord wxdmxrecord = vwWXXMX.NewRecord();
                wxdmxrecord.SetAsInteger("WXJSDWXMXID", ARecord.GetAsInteger("WXJSDWXMXID"));
                wxdmxrecord.SetAsInteger("WXDMXWXMXID", wxdmx[i].GetAsInteger("WXDMXWXMXID"));
                wxdmxrecord.SetAsFloat("JE", wxdmx[i].GetAsFloat("JE"));
                records.Add(wxdmxrecord);
            }

            // All copies go to the model in a single batch insert.
            BizModel.ModelIntf.BatchInsertRecord(records);


        }

        protected override void OnInit()
        {
            base.OnInit();
            this.tblWXXMX.Database = BizDB;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The view is activated before the trigger is attached, so it is open when the handler
            // first creates records from it.
            this.vwWXXMX.Active();
            if (_synWXXMXAddHandler == null)
            {
                _synWXXMXAddHandler = new TGSPAfterInsertRecordHandler(OnSynWXXMXAdd);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _synWXXMXAddHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _synWXXMXAddHandler, true);
            base.OnDetachTriggers();
        }
	}
}
