/*
 * Keeps the person rows of a bill in table AQ_PXJL_RYMX. After data loads, a before-insert trigger
 * is attached to the detail table; it stamps each inserted row with the current bill's ID in
 * PXJLID. The trigger is detached when triggers are torn down. DoHandleRYMXSelectedRecords merges
 * picked person records into the detail view, matching on SFZH so that a repeated pick does not
 * add a second row.
 */
using Braletor.GEPS.ClientFramework.Templates;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.AQPXJL
{
    /// <summary>
    /// 安全培训计划-明细
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Detail, Key = "TGEPSAQPXJLDetailFrame", DisplayName = "安全培训计划-明细")]
    public partial class GEPSAQPXJLDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// Cached so that attach and detach work with the same delegate instance.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _beforeInsertRYMXHanlder;

        /// <summary>
        /// 构造
        /// </summary>
        public GEPSAQPXJLDetailFrame()
        {
            InitializeComponent();
        }

        #region 触发器事件

        private void OnBeforeInsertRYMX(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Links every inserted detail row to the bill open in BillFrame. ACanInsert is left
            // unchanged, so the insert goes ahead.
            ARecord.SetAsInteger("PXJLID", BillFrame.CurrentBill.ID);
        }

        #endregion

        #region GEPSTableFrame 成员

        /// <summary>
        /// 加载数据后触发
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // The handler is created only on the first load, so later loads and the detach reuse
            // the same instance.
            if (_beforeInsertRYMXHanlder == null)
            {
                _beforeInsertRYMXHanlder = new TGSPBeforeInsertRecordHandler(OnBeforeInsertRYMX);
            }

            // Attached after the base load has finished, on the detail table's interface.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblBillDetail.TableIntf, _beforeInsertRYMXHanlder, true, true);
        }

        /// <summary>
        /// 卸载触发器
        /// </summary>
        protected override void OnDetachTriggers()
        {
            // Removes the cached handler attached in OnAfterLoadData before the base tears down
            // its own triggers.
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.tblBillDetail.TableIntf, _beforeInsertRYMXHanlder, true);
            base.OnDetachTriggers();
        }

        #endregion

        /// <summary>
        /// Works through each picked record in order and looks up a selected detail row with the
        /// same SFZH.
        /// </summary>
        public virtual void DoHandleRYMXSelectedRecords(IGSPRecordList ARecords, object AParam)
        {
            for (int i = 0; i < ARecords.Count; i++)
            {
                //Fix Bug#13697 - 创建计划（UI优化需求），选择人员时SFZH相同的重复添加，导致不能保存
                IGSPRecord lRYMX = this.vwBillDetail.Locate("SFZH;IsSelected", new object[] { ARecords[i].GetValue("SFZH"), true });
                // No selected row matches: a new row gets XM and SFZH copied from the pick, is
                // marked IsSelected and is appended.
                if (lRYMX == null)
                {
                    lRYMX = this.vwBillDetail.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARecords[i], lRYMX, "XM;SFZH");
                    lRYMX.SetAsBoolean("IsSelected", true);
                    this.vwBillDetail.Append(lRYMX);
                }
                else
                {
                    // A match exists, so only the name is refreshed. For example, two picks with
                    // the same SFZH give one row, and that row carries the second pick's XM.
                    lRYMX.SetAsString("XM", ARecords[i].GetAsString("XM"));
                }
            }
        }
   }
}
