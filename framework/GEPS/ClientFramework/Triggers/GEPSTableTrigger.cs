using System;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Base of the triggers that keep fields of one table (and its details) in step. Subclasses
    /// attach their listeners in AttachTriggers and remove them in DetachTriggers; Dispose detaches.
    /// </summary>
    public class GEPSTableTrigger : IDisposable
    {
        public GEPSTableTrigger(IGSPTable ATable)
        {
            TriggerTable = ATable;
        }

        /// <summary>The table whose events the trigger listens to.</summary>
        public IGSPTable TriggerTable { get; private set; }

        /// <summary>The frame that created the trigger (set when it is made from the frame's config).</summary>
        public Control Frame { get; set; }

        /// <summary>True between AttachTriggers and DetachTriggers.</summary>
        public bool Attached { get; private set; }

        public virtual void AttachTriggers()
        {
            Attached = true;
        }

        public virtual void DetachTriggers()
        {
            Attached = false;
        }

        /// <summary>Reads the trigger's settings from its node of the frame's config; ADetailPages holds the frame's detail pages.</summary>
        public virtual void LoadFromConfigXML(IXMLNode ANode, GEPSTabControl ADetailPages)
        {
        }

        public void Dispose()
        {
            DetachTriggers();
        }

        /// <summary>The record of AMasterTable whose AMasterKeyField ("ID" or the primary key: the record ID) equals AValue.</summary>
        protected static IGSPRecord FindMaster(IGSPTable AMasterTable, string AMasterKeyField, object AValue)
        {
            if (AMasterTable == null || AValue == null || AValue is DBNull)
                return null;
            if (string.Equals(AMasterKeyField, "ID", StringComparison.OrdinalIgnoreCase)
                || string.Equals(AMasterKeyField, AMasterTable.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                return AMasterTable.FindByID(Convert.ToInt32(AValue));
            return AMasterTable.Locate(AMasterKeyField, AValue);
        }

        /// <summary>AValue rounded to the precision of AField (unchanged when it has none).</summary>
        protected static double RoundTo(IGSPRecord ARecord, string AField, double AValue)
        {
            IGSPFieldSchema LSchema = ARecord.Table.TableSchema.FindFieldSchema(AField);
            return LSchema != null && LSchema.Precision > 0 ? Math.Round(AValue, LSchema.Precision, MidpointRounding.AwayFromZero) : AValue;
        }
    }
}
