/*
 * A bill frame for tracking project records. Its designer part wires the contract-implementation
 * action to acHTSSExecute, which hands the current record to GEPSXMJBXXFrame.AddFromXMXXGZ and
 * then copies the YHTSS flag back from the smUpdate sub-model. InsertHTSS builds a frame without
 * showing it, selects a record, adds one detail row to the "跟踪进展" page and saves. A GCLBID trigger
 * is attached after each data load and detached with the same delegate, and it clears fields that
 * do not apply to the chosen category.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Business.Modules.XMJBXX;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Helpers;
using System.Data;
using DevExpress.XtraTab;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.XMXXGZ
{
    [GEPSTypeRegister(GEPSType.BillFrame,
                    Key = "TGEPSXMXXGZFrame", DisplayName = "项目信息跟踪")]

    public partial class GEPSXMXXGZFrame : GEPSBillFrame
    {
        /// <summary>
        /// Created once and reused so the delegate passed to DetachAfterUpdateFieldTrigger is the
        /// one that was attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateFieldHandler;
        public GEPSXMXXGZFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bound in the designer to acHTSS, which is enabled only when nothing is unsaved and the
        /// current record is not yet YHTSS.
        /// </summary>
        public void acHTSSExecute(object Sender, EventArgs e)
        {
            int GCLBID = CurrentBill.DataRecord.GetAsInteger("GCLBID");
            // An unset GCLBID reads as 0 here, so the exception stops the hand-off before anything
            // is written.
            if (GCLBID == 0)
            {
                throw new GEPSException("请先选择工程类别,保存项目信息跟踪后，再进行合同实施", -1);
            }
            
            GEPSXMJBXXFrame.AddFromXMXXGZ(CurrentBill.DataRecord, ModuleContext);
            // Runs before DoRefresh so the refreshed view already shows the copied YHTSS value.
            UpdateStatus();
            DoRefresh();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the module
        /// context is set.
        /// </summary>
        public GEPSXMXXGZFrame(GSPComponent AOwner, String modelCode, IGEPSModuleContext AModuleContext)
            : this()
        {
            ModuleCode = modelCode;
            Owner = AOwner;
            SetModuleContext(AModuleContext);
        }

        /// <summary>
        /// Keeps the date part of the OLE Automation value d and replaces its time with the current
        /// clock time. At 9:05:07 the string ends in " 09:05:07" before it is parsed back.
        /// </summary>
        static double AppendHMS(double d)
        {
            string date;
            date = DateTime.FromOADate(d).ToString("yyyy-MM-dd");
            int h=DateTime.Now.Hour;
            int m=DateTime.Now.Minute;
            int s=DateTime.Now.Second;
            string h1 = h<10? "0" + h.ToString():h.ToString();
            string m1 = m<10? "0" + m.ToString():m.ToString();
            string s1 = s<10? "0" + s.ToString():s.ToString();
            date=date + " " + h1 + ":" + m1 + ":" + s1;
            return Convert.ToDateTime(date).ToOADate();
        }

        private void UpdateStatus()
        {
            GEPSModuleUtils.RebuildModel(smUpdate);
            // Commands are paused only while the field is copied, and the finally block resumes
            // them even if UpdateRecord throws.
            BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                // The smUpdate parameter XMXXGZID is bound to @dsBillList.ID, so the rebuilt
                // sub-model holds data for the current bill.
                GEPSClientUtils.UpdateRecord(smUpdate.ModelIntf.GetDatabases(GEPSDatabaseType.Main).Tables[0].GetRecords(GEPSRecordFilterType.WithoutCurrent) ,
                    CurrentBill.DataRecord, "YHTSS");
            }
            finally
            {
                BizModel.ModelIntf.EndPauseCommand();
            }
        }

        public static void InsertHTSS(int XMXXGZID , IGEPSModuleContext AModuleContext)
        {    
            // The frame has no owner and is disposed when the block ends, so the inserted row
            // persists only through the Save call below.
            using (GEPSXMXXGZFrame Frame = new GEPSXMXXGZFrame(null, "MODULE.XMXXGZ", AModuleContext))
            {
                Frame.Active();
                Frame.dkModule.Visible = true;
                var Record = Frame.tblBillList.Locate("XMXXGZID", XMXXGZID);
                // If no record matches, the frame's current record is left as it was and the
                // detail row is still added.
                if (Record != null)
                {
                    Frame.dsBillList.CurrentRecord = Record;
                }
                
                // The cast throws if the page's detail frame is not a GEPSBillGridDetailFrame.
                GEPSBillGridDetailFrame GZJCFrame = (GEPSBillGridDetailFrame)Frame.DetailFrameOfPage("跟踪进展");

                var vwBillDetail = GZJCFrame.vwBillDetail;
                IGSPRecord rd = vwBillDetail.NewRecord();
                vwBillDetail.Insert(-1, rd);
                rd.SetAsInteger("XMXXGZID", XMXXGZID);
                rd.SetAsInteger("JZQKID", 870);
                // GZSJ is today at midnight, while PXZD adds the current time, so rows added on
                // the same day sort by insertion time.
                rd.SetAsFloat("GZSJ", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")).ToOADate());
                rd.SetAsFloat("PXZD", AppendHMS(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")).ToOADate()));
            
                Frame.LogCommand();
                Frame.Save((GEPSArguments)null);
            }
        }

        //添加工程类别联动   公路，铁路等
        private void DoAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if(AField.FieldName == "GCLBID")
            {
                // MC is read from the record linked through "~GCLBID". BDQC is kept only for "铁路",
                // and GCYTID, CS, YG and JZMJ only for "房建". KD is always cleared.
                IGSPField f = AField.Record.GetMasterRecord("~GCLBID").FindField("MC");
                string MC = f.AsString;
                if(MC == "房建")
                {
                    AField.Record.SetIsNull("BDQC",true);
                    AField.Record.SetIsNull("KD",true);
                }
                else
                {
                    AField.Record.SetIsNull("GCYTID",true);
                    AField.Record.SetIsNull("CS",true);
                    AField.Record.SetIsNull("YG",true);
                    AField.Record.SetIsNull("JZMJ",true);
                    if(MC == "公路"||MC == "市政")
                    {
                        AField.Record.SetIsNull("BDQC",true);
                        AField.Record.SetIsNull("KD",true);
                    }
                    else if(MC == "铁路")
                    {
                        AField.Record.SetIsNull("KD",true);
                    }
                    else
                    {
                        AField.Record.SetIsNull("BDQC",true);
                        AField.Record.SetIsNull("KD",true);
                    }
                }
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            if (_DoAfterUpdateFieldHandler == null)
            {
                _DoAfterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateField);
            }


            TriggerInstaller.AttachAfterUpdateFieldTrigger(MainTable,
                                                             "GCLBID", _DoAfterUpdateFieldHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detached before the base call, using the cached handler attached in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(MainTable,"GCLBID", _DoAfterUpdateFieldHandler, true);
            base.OnDetachTriggers();
        }
    }
}
