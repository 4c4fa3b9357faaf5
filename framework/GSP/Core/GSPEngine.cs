using System;

namespace Braletor.GSP.Core
{
    /// <summary>Entry point of the data engine: creates record lists, temporary tables and models, and hands out record IDs.</summary>
    public class GSPEngine
    {
        private static readonly GSPEngine FInstance = new GSPEngine();
        private static int FLastLocalID;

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

        /// <summary>An empty record list.</summary>
        public IGSPRecordList CreateRecordList()
        {
            return new GSPRecordList();
        }

        /// <summary>A new empty model.</summary>
        public IGSPModel CreateModel()
        {
            return new GSPModel();
        }

        /// <summary>A client-only table with only an ID field, added to the model's first database (when a model is given).</summary>
        public IGSPTable CreateTempTable(string AName, IGSPModel AModel, IGSPTableSchema ASchema)
        {
            GSPTableSchema LSchema = ASchema as GSPTableSchema ?? new GSPTableSchema(AName);
            if (LSchema.FieldSchemas.Count == 0)
                LSchema.AddField("ID", TGSPDataType.dtInteger).FieldKind = TGSPFieldKind.System;
            GSPModel LModel = AModel as GSPModel;
            if (LModel != null)
                return LModel.AddTable(LSchema, "", true);
            return new GSPTable(LSchema, null, null) { Mode = TGSPMode.Temp };
        }
    }
}
