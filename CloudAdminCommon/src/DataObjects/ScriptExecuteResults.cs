namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Outcome of a database creation or upgrade run (ScriptExecuter, UpgradeHelper).
    /// </summary>
    public enum ScriptExecuteResults
    {
        NoError,
        Download_failed,
        Installation_failed,
        Unknown_Error,

        Ok = NoError
    }
}
