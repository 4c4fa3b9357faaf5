using System.Collections.Generic;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Data
{
    /// <summary>Databases of a GEPS model by role.</summary>
    public enum GEPSDatabaseType
    {
        Main = 0
    }

    /// <summary>Which records of a table to take.</summary>
    public enum GEPSRecordFilterType
    {
        All, WithoutCurrent
    }

    /// <summary>Kinds of organisation a selection offers.</summary>
    public enum GEPSOrgSelectType
    {
        All, CompanySupplyContacter
    }

    /// <summary>Registration groups of data modules.</summary>
    public enum DataModuleGEPSType
    {
        GEPSBillModule
    }

    /// <summary>Makes the target record when records are copied (null: the target table's NewRecord).</summary>
    public delegate IGSPRecord GEPSNewRecordFunc(IGSPTable ATargetTable, IGSPRecord ASource);

    /// <summary>Fills generated data into a model.</summary>
    public delegate void GEPSGenerateDataProc();

    /// <summary>Record access by filter kind.</summary>
    public static class GEPSTableExtensions
    {
        /// <summary>The table's first record, taken without moving to it (null when the table is empty).</summary>
        public static IGSPRecord GetRecords(this IGSPTable ATable, GEPSRecordFilterType AFilter)
        {
            return ATable.RecordCount > 0 ? ATable.GetRecords(0) : null;
        }
    }

    /// <summary>Tells whether Office is installed; the Office stand-ins always are.</summary>
    public static class GEPSTestOffice
    {
        public static bool IsInstall(ref string AMessage)
        {
            return true;
        }
    }
}
