using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.GXJResource
{
    /// <summary>Names of the record sync kinds used when resources are copied between tables.</summary>
    public static class GEPSSyncType
    {
        /// <summary>Add the records the target lacks, leave existing ones as they are.</summary>
        public const TSyncType InsertIfNotExists = TSyncType.Append;
    }
}
