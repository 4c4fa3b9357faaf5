namespace Braletor.GEPS.ClientFramework
{
    /// <summary>
    /// How GEPSClientUtils.SyncTable/DoSyncModel bring records into a table: add missing ones only
    /// (Append, stInsert, DefaultValue, stRecord), update existing ones only (stData), both (All,
    /// stFull, sytStandardTable, stSyncTable, stSyncAppModel, stExecSQL), or replace (Rewrite: records
    /// not in the source are removed). DoSyncModel: stSyncTable syncs the listed tables, the others
    /// every table the two models share.
    /// </summary>
    public enum TSyncType
    {
        All, Append, DefaultValue, Rewrite, stData, stExecSQL, stFull, stInsert, stRecord, stSyncAppModel, stSyncTable, sytStandardTable
    }
}
