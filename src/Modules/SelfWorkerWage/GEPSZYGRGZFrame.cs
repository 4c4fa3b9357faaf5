/*
 * When a new bill is inserted, copies every row of the ZY_GZMB template table into RY_GZD_GZMB
 * under the current bill and relinks each copy's PID to the copied parent. It then rebuilds the
 * SelfWorkerWageDetailFrame grid. The components container created in InitializeComponent is
 * released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System.Windows.Forms;
using Braletor.GEPS.ServiceAgent;
using DevExpress.XtraEditors;
using Braletor.GEPS.Business.Modules.SelfWorkerWage;
using Braletor.GEPS.Business;

namespace Braletor.GEPS.Business.Modules.SelfWorkerWage
{
    /// <summary>
    /// 自有人员工资
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSZYGRGZFrame, Key = "TGEPSZYGRGZFrame", DisplayName = "自有人员工资 ")]
    public class GEPSZYGRGZFrame : GEPSBillFrame
    {
        private System.ComponentModel.IContainer components;
        public GEPSZYGRGZFrame()
        {
            InitializeComponent();
        }

        private void CopyGZMB()
        {
            IGSPTable ZY_GZMB_table = this.BizDB.FindTable("ZY_GZMB");
            if (ZY_GZMB_table == null) return;
            
            IGSPRecordList newRecordList = GEPSUtils.CreateRecordList();
            // pIDList holds each source row's ID at the same index as its copy in newRecordList,
            // so an index found in one list selects the matching row in the other.
            List<int> pIDList = new List<int>(ZY_GZMB_table.RecordCount);
            IGSPTable RY_GZD_GZMB = this.BizDB.FindTable("RY_GZD_GZMB");
            for (int i = 0; i < ZY_GZMB_table.RecordCount; i++)
            {
                IGSPRecord record = RY_GZD_GZMB.NewRecord();
                record.SetAsString("MC", ZY_GZMB_table.GetRecords(i).GetAsString("MC"));
                record.SetAsBoolean("SFHJ", ZY_GZMB_table.GetRecords(i).GetAsBoolean("SFHJ"));
                record.SetAsInteger("GZDID", this.CurrentBill.ID);
                record.SetAsInteger("_SeqNo", ZY_GZMB_table.GetRecords(i).GetAsInteger("_SeqNo"));
                // The source parent ID is kept in Tag so the second loop can look up the copy of
                // that parent.
                record.Tag = ZY_GZMB_table.GetRecords(i).GetAsInteger("PID");
                RY_GZD_GZMB.Append(record);

                newRecordList.Add(record);
                pIDList.Add(ZY_GZMB_table.GetRecords(i).ID);
            }
            for (int i = 0; i < newRecordList.Count; i++)
            {
                for (int j = 0; j < pIDList.Count; j++)
                {
                    // Example: source rows 10 and 11, where 11 has PID 10, give pIDList [10, 11].
                    // The copy of 11 matches at j = 0 and takes the new ID of the copy of 10. A
                    // PID with no match leaves PID unset.
                    if (pIDList[j] == (int)newRecordList[i].Tag)
                    {
                        newRecordList[i].SetAsInteger("PID", newRecordList[j].ID);
                    }
                }
            }
        }
        protected override int GetBillOptimalDelta()
        {
            return 1;
        }

        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            // The template copy runs after the base handler, and the detail grid is rebuilt only
            // once the copied rows exist.
            base.OnAfterInsertBill(record);
            //拷贝工资模版
            CopyGZMB();
            (DetailFrameOfClass("SelfWorkerWageDetailFrame") as SelfWorkerWageDetailFrame).RebuildGrid();

            
        }
        #region IDisposable 成员

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
