namespace CloudAdminDataAccess.Scripts
{
    /// <summary>
    /// Names of the embedded SQL scripts (MariaDB dialect) below the root namespace
    /// "CloudAdminDataAccess.", for ScriptExecuter.
    /// </summary>
    public static class DatabaseScripts
    {
        /// <summary>
        /// Creates the tables and (re)creates the stored procedures of the current scheme
        /// (SqlDataAccessor.CurrentDatabaseVersion / CurrentStoredProcVersion). Both scripts may
        /// run again on an existing database.
        /// </summary>
        public static readonly string[] CreateDatabaseCurrent =
        {
            "Scripts.Current.Tables.sql",
            "Scripts.Current.StoredProcedures.sql"
        };
    }
}
