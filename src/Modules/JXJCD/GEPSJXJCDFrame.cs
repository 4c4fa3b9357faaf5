/*
 * Editor frame for a bill type registered with the frame registry, whose header rows carry a type
 * field LX and whose detail rows live in JX_JCD_MX. After each data load it attaches two triggers
 * to the bill list. One clears three header fields whenever LX changes. The other sets a default
 * LX on new rows. The header LX is passed to the detail frame whenever the field or the current
 * bill changes. Before saving it sends BZJGID and LX as arguments, and for LX 1 or 2 it may show a
 * notice that does not change canSave.
 */
namespace Braletor.GEPS.Business.Modules.JXJCD
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    
    [GEPSTypeRegister(GEPSType.EditorFrame, Key="TGEPSJXJCDFrame", DisplayName="进场验收单")]
    public class GEPSJXJCDFrame : GEPSBillFrame
    {
        /// <summary>
        /// Looked up once in OnInitialize and null when no detail frame of that class exists, so
        /// every use checks it first.
        /// </summary>
        private GEPSJXJCDDetailFrame FJXMX;
        private IContainer components = null;
        /// <summary>
        /// Both handlers are created once and kept, so OnDetachTriggers removes the same delegate
        /// instances that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateJCLXHandler = null;
        private TGSPAfterInsertRecordHandler _afterInsertRecordHandler = null;

        public GEPSJXJCDFrame()
        {
            this.InitializeComponent();
        }

        private void OnAfterUpdateJCLX(IGSPField AField, bool AIsExprUpdate)
        {
            ((GSPModelProvider) this.smModule).ModelIntf.BeginPauseEvents();
            AField.Record.SetIsNull("GYSID", true);
            AField.Record.SetIsNull("ZLHTID", true);
            AField.Record.SetIsNull("GZHTID", true); 
            ((GSPModelProvider)this.smModule).ModelIntf.EndPauseEvents();

            if (FJXMX != null)
            {
                // The new LX value is passed on so the detail frame can adjust to the new type.
                FJXMX.OnChangeJXLX(AField.AsInteger);
            }
        }


        private void OnAfterInsertRecord(IGSPRecord ARecord)
        {
            // Every inserted bill row starts with this LX constant until the user changes it.
            ARecord.SetAsInteger("LX", GEPSModelTypes.JX_ZLSQ_MX_ZLFS_WZ);
        }

        /// <summary>
        /// 明细中是否有未填写启租日期的记录
        /// </summary>
        private bool CheckQZRQ()
        {

            IGSPRecordList table = GetCurrentDetailRecords();

            // Returns true at the first detail row with no QZRQ; an empty detail list gives false.
            for (int i = 0; i < table.Count; i++)
            {
                if (table[i].GetIsNull("QZRQ"))
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// 设备编码是否为空
        /// </summary>
        private bool IsNull()
        {
            IGSPRecordList detailRecords = GetCurrentDetailRecords();
            for (int i = 0; i < detailRecords.Count; i++)
            {
                if (detailRecords[i].GetIsNull("GLBH"))
                {
                    return true;
                }
            }
            return false;

        }

        private bool CheckGLBHRepeat()
        {
            // Runs the server query Module.CheckGLBH, filtered by the parameters set in
            // InitFilterParameter, and reads its QueryResult table.
            GEPSSubModel jcdSub = new GEPSSubModel();
            ArrayList jcdAr = new ArrayList();
            jcdSub.PersistentValue = "Module.CheckGLBH";
            this.InitFilterParameter(jcdSub);
            jcdSub.Active();

            IGSPRecordList rd = jcdSub.TableByName("QueryResult", "").CreateRecordList("", null);

            IGSPRecordList detailRecords = GetCurrentDetailRecords();
            // With no query rows, only duplicates inside the current details can make this true.
            if (rd.Count == 0 && CheckCurrentGlbhIsRepeat(detailRecords))
            {
                return true;
            }
            for (int i = 0; i < rd.Count; i++)
            {
                jcdAr.Add(rd[i].GetAsString("GLBH"));
            }

            for (int i = 0; i < detailRecords.Count; i++)
            {
                // True when a detail GLBH was returned by the query, or when the current details
                // repeat a GLBH among themselves.
                if (jcdAr.Contains(detailRecords[i].GetAsString("GLBH")) || CheckCurrentGlbhIsRepeat(detailRecords))
                {
                    return true;
                }
            }
            return false;
        }

        private IGSPRecordList GetCurrentDetailRecords()
        {
            // JX_JCD_MX rows linked to the current bill through JCDID.
            return this.CurrentBill.DataRecord.GetDetailRecords("JX_JCD_MX", "~JCDID", false);
        }

        private bool CheckCurrentGlbhIsRepeat(IGSPRecordList records)
        {
            ArrayList ar = new ArrayList();
           for (int i = 0; i < records.Count; i++)
            {
                ar.Add(records[i].GetAsString("GLBH"));
            }
           for (int i = 0; i < records.Count; i++)
           {
               for (int j = i + 1; j < records.Count; j++)
               {
                   // The search starts at j, which is always at least 1, so any hit is a later
                   // duplicate and a > 0 is the same as found. For GLBH values A, B, A: i=0, j=1
                   // finds A at index 2, which returns true. An empty or single-row list returns
                   // false.
                   int a = ar.IndexOf(records[i].GetAsString("GLBH"), j);
                   if (a > 0)
                   {
                       return true;
                   }
               }
           }
           return false;
        }

        private string GetJCDMXIDs()
        {
            IGSPRecordList records = GetCurrentDetailRecords();
            // Every ID is followed by a comma, so IDs 5 and 7 give "[5,7,]" and no rows give "[]".
            string result = "[";
            for (int i = 0; i < records.Count; i++)
            {
               result = result + records[i].ID.ToString()+",";
            }
            return result + "]";
        }
        
        private void InitFilterParameter(GEPSSubModel ASubModelInfo)
        {
            // These four parameters give the query the current detail IDs, organisation, bill ID
            // and the quoted JCRQ date.
            GEPSDBUtils.AddFilterParameter(ASubModelInfo, "JCDMXIDs", this.GetJCDMXIDs(), GEPDataType.TEXT, true);
            GEPSDBUtils.AddFilterParameter(ASubModelInfo, "OrgID", this.ModuleContext.OrgID.ToString(), GEPDataType.INTEGER, true);
            GEPSDBUtils.AddFilterParameter(ASubModelInfo, "JCDID", this.CurrentBill.DataRecord.ID.ToString(), GEPDataType.INTEGER, true);
            GEPSDBUtils.AddFilterParameter(ASubModelInfo, "JCRQ", GEPSUtils.QuoteDatetimeStr(this.CurrentBill.DataRecord.GetAsString("JCRQ")), GEPDataType.DATETIME, true);
        }

      
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast with as gives null instead of throwing when the found frame has another
            // class.
            FJXMX = this.DetailFrameOfClass("GEPSJXJCDDetailFrame") as GEPSJXJCDDetailFrame;
        }

        protected override void OnDetachTriggers()
        {
            // Triggers are detached before the base call, with the handlers cached in the fields.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, "LX", this._afterUpdateJCLXHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillList, this._afterInsertRecordHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            if (this._afterUpdateJCLXHandler == null)
            {
                this._afterUpdateJCLXHandler = new TGSPAfterUpdateFieldHandler(this.OnAfterUpdateJCLX);
            }
            if (this._afterInsertRecordHandler == null)
            {
                this._afterInsertRecordHandler = new TGSPAfterInsertRecordHandler(this.OnAfterInsertRecord);
            }
            // Attach runs after every load, and the handlers are created only on the first load.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, "LX", this._afterUpdateJCLXHandler, false, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillList, this._afterInsertRecordHandler, true, true);
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);

            // With no current bill, the detail frame is reset with type 0.
            if (record != null && this.FJXMX != null)
            {
                this.FJXMX.OnChangeJXLX(record.GetAsInteger("LX"));
            }
            else if (this.FJXMX != null)
            {
                this.FJXMX.OnChangeJXLX(0);
            }
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            arguments.SetValue<int>("BZJGID", this.Module.ModuleContext.OrgID);
            if (this.CurrentBill.DataRecord != null)
            {
                arguments.SetValue<int>("LX", this.CurrentBill.DataRecord.GetAsInteger("LX"));

                // The prompt is informational only, and canSave keeps whatever the base call set.
                // Because && short-circuits, the query in CheckGLBHRepeat runs only when a row
                // lacks QZRQ and every row has a GLBH. The notice is shown only when no GLBH is
                // duplicated and the frame is not in Browse state.
                if (this.CurrentBill.DataRecord.GetAsInteger("LX") == 1 || this.CurrentBill.DataRecord.GetAsInteger("LX") == 2)//内租, 外租
                {
                    if (this.CheckQZRQ() && (!this.IsNull()) && (!this.CheckGLBHRepeat()) && (this.DataStateModulePream != DataState.Browse))
                    {
                        MsgBox.PromptDlg("所选机械没有填写启租日期，将不能计算租赁费");
                    }
                }
            }

        }


        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and disposed only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
