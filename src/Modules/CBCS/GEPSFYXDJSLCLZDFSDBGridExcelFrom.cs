using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Pagers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.CBCS
{
    /// <summary>
    /// Excel import of the cost items of the "unit price, quantity, material given" method: the cost-item grid
    /// import that knows each record's sheet row, and copies dictionary records with their parents into a table.
    /// </summary>
    public class GEPSFYXDJSLCLZDFSDBGridExcelFrom : GEPSFYXDBGridFromExcel
    {
        public GEPSFYXDJSLCLZDFSDBGridExcelFrom(GSPDBGrid AGrid)
            : base(AGrid)
        {
        }

        /// <summary>
        /// Copies ASource into ADest by AFields ("!Key;ParentKey;F..."), its parent (found in ASource's table by the
        /// second field) first, unless ADest has it already.
        /// </summary>
        protected void RecurSyncRecord(IGSPRecord ASource, IGSPTable ADest, string AFields)
        {
            string[] LFields = AFields.Split(';');
            string LKey = LFields[0].TrimStart('!').Trim();
            if (ASource == null || ADest.Locate(LKey, ASource.GetAsInteger(LKey)) != null)
                return;
            if (LFields.Length > 1 && !ASource.GetIsNull(LFields[1].Trim()))
                RecurSyncRecord(ASource.Table.Locate(LKey, ASource.GetAsInteger(LFields[1].Trim())), ADest, AFields);
            GEPSClientUtils.CopyRecord(ASource, ADest, AFields, (GEPSNewRecordFunc)null);
        }
    }
}
