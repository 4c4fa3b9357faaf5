/*
 * Applies a per-record ratio to mapped fields: each target field is overwritten with the ratio
 * times its source value. Subclasses decide the ratio through GetAmortizeRatio.
 */
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public abstract class GEPSCostAmortizer
    {
        public void Amortize(IGSPRecordList ARecords, string AMappingFields)
        {
            if (ARecords.Count == 0)
                return;

            int i;
            // The schema comes from the first record's table, so the mapping is parsed once and
            // applied to every record in the list. An empty list has already returned above,
            // before this index is read.
            IGSPTable _Table = ARecords[0].Table;
            GEPSMappingFields _MappingFields = new GEPSMappingFields(_Table.TableSchema, AMappingFields);
            for (i = 0; i < ARecords.Count; i++)
            {
                DoAmotize(ARecords[i], _MappingFields);
            }
        }


        void DoAmotize(IGSPRecord ARecord, GEPSMappingFields AMappingFields)
        {
            double _Ratio;
            int i;

            _Ratio = GetAmortizeRatio(ARecord);
            for (i = 0; i < AMappingFields.Count; i++)
            {
                ARecord.SetAsFloat(AMappingFields[i].TargetFieldName, _Ratio * ARecord.GetAsFloat(AMappingFields[i].SourceExpr));
            }
        }

        abstract protected double GetAmortizeRatio(IGSPRecord ARecord);


    }
}
