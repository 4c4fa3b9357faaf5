using System;

namespace Braletor.GSP.Core
{
    /// <summary>Entry point of the data engine: creates record lists, temporary tables and models, and hands out record IDs.</summary>
    public class GSPEngine
    {
        private static readonly GSPEngine FInstance = new GSPEngine();
        private static int FLastLocalID;
        private static int FLastTempID;

        /// <summary>Source of new record IDs; the service agent sets it to the server's. Default: a local counter.</summary>
        public static Func<int> NewIDSource;

        public static GSPEngine Instance()
        {
            return FInstance;
        }

        /// <summary>A new record ID from <see cref="NewIDSource"/> (or the local counter).</summary>
        public static int NewID()
        {
            if (NewIDSource != null)
                return NewIDSource();
            return System.Threading.Interlocked.Increment(ref FLastLocalID);
        }

        /// <summary>A record ID for a client-only table (local counter).</summary>
        public static int NewTempID()
        {
            return System.Threading.Interlocked.Increment(ref FLastTempID);
        }

        /// <summary>An empty record list.</summary>
        public IGSPRecordList CreateRecordList()
        {
            return new GSPRecordList();
        }

        /// <summary>A new empty model.</summary>
        public IGSPModel CreateModel()
        {
            return new GSPMemModel();
        }

        /// <summary>A client-only table (only an ID field unless a schema is given); added to the model's first database (replacing one of that name); its changes are not logged.</summary>
        public IGSPTable CreateTempTable(string AName, IGSPModel AModel, IGSPTableSchema ASchema)
        {
            GSPTableSchema LSchema = ASchema as GSPTableSchema ?? new GSPTableSchema(AName);
            if (LSchema.FieldSchemas.Count == 0)
                LSchema.AddField("ID", TGSPDataType.dtInteger).FieldKind = TGSPFieldKind.System;
            GSPMemModel LModel = AModel as GSPMemModel;
            if (LModel != null)
                return LModel.AddTable(LSchema, "", true);
            return new GSPMemTable(LSchema, null, null) { Mode = TGSPMode.Temp, TableKind = TGSPTableKind.dtkTemp };
        }
    }
}
