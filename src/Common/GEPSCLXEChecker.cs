/*
 * Checks a caller's item records against limit rows fetched from the server and returns false to
 * stop a save. Execute builds a checker and calls Check. Check must load the sub model
 * (LoadXEMXModel) before DoCheck reads its XECLMX table. The loaded rows and the caller's record
 * list are the only state the two steps share.
 */
using System.Collections.Generic;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Common
{
    public class GEPSCLXEChecker
    {
        private int FOrgID;
        private int FDJID;
        private int FRWID;
        private string FBWMC;
        private IGSPRecordList FCLRecords;
        private string FSLFieldName;
        /// <summary>
        /// Sub model whose PersistentValue names the server query; its filters are refilled and it
        /// is reloaded on each Check.
        /// </summary>
        private GEPSSubModel FXEMXModel;

        public GEPSCLXEChecker(int AOrgID, int ADJID, int ARWID, string ABWMC, IGSPRecordList ACLRecords, string ASLFieldName)
        {
            FOrgID = AOrgID;
            FDJID = ADJID;
            FRWID = ARWID;
            FBWMC = ABWMC;
            FCLRecords = ACLRecords;
            FSLFieldName = ASLFieldName;
            FXEMXModel = new GEPSSubModel();
            FXEMXModel.PersistentValue = "GetXECLMX";
        }

        private List<int> GetCLIDs()
        {
            List<int> result = new List<int>();
            for (int i = 0; i < FCLRecords.Count; i++)
            {
                result.Add(FCLRecords[i].GetAsInteger("CLID"));
            }
            return result;
        }

        private string GetCLDesc(IGSPRecord ACLRecord)
        {
            // Text shown in the prompt: MC, then GGXH and CZ each added after a space only when
            // non-null, e.g. "A B" when CZ is null.
            string result = ACLRecord.GetAsString("MC");
            if (!ACLRecord.GetIsNull("GGXH"))
                result = result + " " + ACLRecord.GetAsString("GGXH");
            if (!ACLRecord.GetIsNull("CZ"))
                result = result + " " + ACLRecord.GetAsString("CZ");
            return result;
        }

        private void LoadXEMXModel()
        {
            // Deactivate before adding filters and reactivating, so each Check fetches with the
            // current field values.
            FXEMXModel.Deactive();
            GEPSDBUtils.AddIntegerFilterParameter(FXEMXModel, "OrgID", FOrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(FXEMXModel, "DJID", FDJID, true);
            // An unset RWID or an empty BWMC is sent as the literal "Null" filter value rather
            // than left out.
            if (GEPSClientUtils.IsFKValueNull(FRWID))
                GEPSDBUtils.AddIntegerFilterParameter(FXEMXModel, "RWID", "Null");
            else
                GEPSDBUtils.AddIntegerFilterParameter(FXEMXModel, "RWID", FRWID, true);
            if (string.IsNullOrEmpty(FBWMC))
                GEPSDBUtils.AddStringFilterParameter(FXEMXModel, "BWMC", "Null", false, true);
            else
                GEPSDBUtils.AddStringFilterParameter(FXEMXModel, "BWMC", FBWMC, false, true);
            // Limits the rows to the CLIDs in the caller's records, built fresh from FCLRecords on
            // every load.
            GEPSDBUtils.AddIntegerListFilterParameter(FXEMXModel, "CLIDs", GetCLIDs(), true);
            FXEMXModel.Active();
        }

        private bool DoCheck()
        {
            bool result = true;
            IGSPTable xemxTable = FXEMXModel.TableByName("XECLMX");
            IGSPRecord record;
            for (int i = 0; i < FCLRecords.Count; i++)
            {
                // A record with no matching limit row, or whose SYSL is null, passes without a
                // check.
                record = xemxTable.Locate("CLID", FCLRecords[i].GetAsInteger("CLID"));
                if (record != null)
                {
                    if (!record.GetIsNull("SYSL"))
                    {
                        // Flags only when SYSL is strictly less than the entered quantity: SYSL 10
                        // with quantity 12 is over, SYSL 10 with quantity 10 is not.
                        if (record.GetAsFloat("SYSL").CompareTo(FCLRecords[i].GetAsFloat(FSLFieldName)) < 0)
                        {
                            // Over-limit rows whose XEJB is not KYXE pass without a prompt; the
                            // description comes from the located limit row, not the caller's
                            // record.
                            if (record.GetAsInteger("XEJB") == GEPSModelTypes.CL_CLZD_XEJB_KYXE)
                                result = MsgBox.ConfirmDlgYesNoCancel(string.Format("材料[{0}]出库量超过限额，是否保存？", GetCLDesc(record))) == System.Windows.Forms.DialogResult.Yes;
                        }
                        // Any answer but Yes (No or Cancel) sets result false and stops at that
                        // item; a Yes leaves result true for later rows.
                        if (!result)
                            break;
                    }
                }
            }
            return result;
        }

        public bool Check()
        {
            LoadXEMXModel();
            return DoCheck();
        }

        /// <summary>
        /// Static entry point that creates a new checker on every call, so no model is shared
        /// between calls.
        /// </summary>
        public static bool Execute(int AOrgID, int ADJID, int ARWID, string ABWMC, IGSPRecordList ACLRecords, string ASLFieldName)
        {
            GEPSCLXEChecker AChecker = new GEPSCLXEChecker(AOrgID, ADJID, ARWID, ABWMC, ACLRecords, ASLFieldName);
            return AChecker.Check();
        }
    }
}
