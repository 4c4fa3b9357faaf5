/*
 * Bill frame that fills each newly appended bill with copies of the template catalogue rows and
 * keeps a module-state flag for an unsaved bill. The flag is set after an insert and cleared after
 * save or cancel. InsertXTNZBDML copies each JG_DBGF_ZJML row with a null DBGFID and its detail
 * rows under the new bill, then points each detail's parent link at the copies.
 */
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using System.Collections;

namespace Braletor.GEPS.Business.Modules.DBGFML
{
    [GEPSTypeRegister("TGEPSDBGFMLFrame", "地标规范目录", GEPSType.GEPSMdiControl)]
    class GEPSDBGFMLFrame : GEPSBillFrame
    {
        private bool IsNonSavedBill
        {
            // The stored value is parsed from its string form; BuildModuleState must register the
            // field first, with default "False".
            get { return bool.Parse(GetModuleStateValue("IsNonSavedBill").ToString()); }
            set { SetModuleStateValue("IsNonSavedBill", value); }
        }

        protected override int GetBillOptimalDelta()
        {
            return -1;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Both expressions are fixed to "False", so acSwitch stays hidden and disabled
            // whatever the state.
            acSwitch.VisibleExpr = "False";
            acSwitch.EnableExpr = "False";
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            AddModuleStateField("IsNonSavedBill", "False", TGSPDataType.dtBoolean);
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
            IsNonSavedBill = true;
            // Rows are copied only in append mode; other insert modes get no catalogue rows.
            if (BizModel.ModelIntf.DoCommandMode == TGSPDoCommandMode.gdmAppend)
            {
                InsertXTNZBDML(ARecord);
            }
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            IsNonSavedBill = false;
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            IsNonSavedBill = false;
        }

        private void InsertXTNZBDML(IGSPRecord ARecord)
        {
            IGSPTable tableZJML = BizDB.TableByName("JG_DBGF_ZJML");
            IGSPTable tableZJMLMX = BizDB.TableByName("JG_DBGF_ZJML_MX");
            IGSPRecordList sourceRecordList = tableZJML.CreateRecordList("DBGFID = null");
            Hashtable htRecordId = new Hashtable();
            for (int i = 0; i < sourceRecordList.Count; i++)
            {
                IGSPRecord recordZJML = tableZJML.NewRecord();
                // Each copy gets a new session ID and is linked to the new bill through DBGFID.
                recordZJML.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                recordZJML.SetAsInteger("DBGFID", ARecord.ID);
                GEPSClientUtils.UpdateRecord(sourceRecordList[i], recordZJML);
                tableZJML.Append(recordZJML);

                IGSPRecordList sourceMXRecordList = sourceRecordList[i].GetDetailRecords("JG_DBGF_ZJML_MX", "~ZJMLID");
                // The old-to-new ID map is cleared for each catalogue row, so parent links resolve
                // only within the same group of details.
                htRecordId.Clear();
                for (int j = 0; j < sourceMXRecordList.Count; j++)
                {
                    IGSPRecord recordZJMLMX = tableZJMLMX.NewRecord();
                    recordZJMLMX.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                    // The field list leaves out ZJMLMXPID and ZJMLID. ZJMLID is set to the new
                    // row, and the old parent ID waits in Tag until every ID in the group is
                    // known.
                    GEPSClientUtils.UpdateRecord(sourceMXRecordList[j], recordZJMLMX, "*-[ZJMLMXPID, ZJMLID]");
                    recordZJMLMX.SetAsInteger("ZJMLID", recordZJML.ID);
                    recordZJMLMX.Tag = sourceMXRecordList[j].GetAsInteger("ZJMLMXPID");
                    tableZJMLMX.Append(recordZJMLMX);
                    htRecordId.Add(sourceMXRecordList[j].ID, recordZJMLMX.ID);
                }

                // A second pass is needed because a detail can come before its parent in the list.
                // E.g. details 5 (no parent) and 6 (parent 5) become 101 and 102, and 102's Tag 5
                // maps to 101. A Tag that is null or not above 0 is skipped.
                IGSPRecordList recordZJMLMXList = recordZJML.GetDetailRecords("JG_DBGF_ZJML_MX", "~ZJMLID");
                for (int m = 0; m < recordZJMLMXList.Count; m++)
                {
                    if (recordZJMLMXList[m].Tag != null && (int)recordZJMLMXList[m].Tag > 0)
                        recordZJMLMXList[m].SetAsInteger("ZJMLMXPID", int.Parse(htRecordId[recordZJMLMXList[m].Tag].ToString()));
                }
            }
        }
    }
}
