using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>The current bill of a bill module: its main record and its DJ row, with the state rules that
    /// decide whether it may be edited, deleted or sent on (audit SHBZ, posting JZBZ, settlement JSBZ, reported).</summary>
    public class GEPSBill : IGEPSBill
    {
        /// <summary>Audit states of DJ.SHBZ: not audited, approved, rejected.</summary>
        public const int SHBZ_WSP = GEPSModelTypes.SHBZ_WSP, SHBZ_SPTG = GEPSModelTypes.SHBZ_SPTG, SHBZ_SPWTG = GEPSModelTypes.SHBZ_SPWTG;

        public GEPSBill(IGEPSBillModule ABillModule, IGSPRecord ABillRecord)
        {
            BillModule = ABillModule;
            DataRecord = ABillRecord;
        }

        public IGEPSBillModule BillModule { get; private set; }
        public IGSPRecord DataRecord { get; private set; }

        /// <summary>The DJ row of the bill, found by the main record's DJID.</summary>
        public IGSPRecord XTDJRecord
        {
            get
            {
                if (IsEmpty || DataRecord.FindField("DJID") == null || DataRecord.GetIsNull("DJID"))
                    return null;
                IGSPModel LModel = DataRecord.Table.Model;
                IGSPTable LDJ = LModel == null ? null : LModel.FindTable("DJ");
                return LDJ == null ? null : LDJ.FindByID(DataRecord.GetAsInteger("DJID"));
            }
        }

        public bool IsEmpty
        {
            get { return DataRecord == null; }
        }

        public int ID
        {
            get { return IsEmpty ? 0 : DataRecord.ID; }
        }

        public int DJID
        {
            get { return IsEmpty || DataRecord.FindField("DJID") == null ? 0 : DataRecord.GetAsInteger("DJID"); }
        }

        private bool DJFlag(string AFieldName)
        {
            IGSPRecord LDJ = XTDJRecord;
            return LDJ != null && LDJ.FindField(AFieldName) != null && LDJ.GetAsBoolean(AFieldName);
        }

        /// <summary>Audit state (DJ.SHBZ); SHBZ_WSP without a DJ row.</summary>
        public int SHBZ
        {
            get
            {
                IGSPRecord LDJ = XTDJRecord;
                return LDJ == null || LDJ.GetIsNull("SHBZ") ? SHBZ_WSP : LDJ.GetAsInteger("SHBZ");
            }
        }

        /// <summary>Posted (DJ.JZBZ).</summary>
        public bool JZBZ
        {
            get { return DJFlag("JZBZ"); }
        }

        /// <summary>Settled (DJ.JSBZ).</summary>
        public bool JSBZ
        {
            get { return DJFlag("JSBZ"); }
        }

        /// <summary>Reported or distributed onward (DJ.DJReported / DJ.DJDistributed).</summary>
        public bool HasSB
        {
            get { return DJFlag("DJReported") || DJFlag("DJDistributed"); }
        }

        /// <summary>A read-only rule of the module beyond the bill state (none here).</summary>
        public virtual bool GetExtraReadonly()
        {
            return false;
        }

        /// <summary>Editable: a bill not approved, posted, settled or reported.</summary>
        public virtual bool CanModify
        {
            get { return !IsEmpty && SHBZ != SHBZ_SPTG && !JZBZ && !JSBZ && !HasSB && !GetExtraReadonly(); }
        }

        public virtual bool CanDelete
        {
            get { return CanModify; }
        }

        /// <summary>May be sent into the report/audit flow: an existing bill not yet approved.</summary>
        public virtual bool CanFlow
        {
            get { return !IsEmpty && SHBZ != SHBZ_SPTG; }
        }
    }
}
