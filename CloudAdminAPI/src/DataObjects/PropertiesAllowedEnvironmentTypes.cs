namespace CloudAdminAPI.DataObjects
{
    public enum PropertiesAllowedEnvironmentTypes
    {
        /// <summary>
        /// Bit flags: All is 7, the combination of File, Database and Http.
        /// </summary>
        All = 1 + 2 + 4,
        File = 1,
        Database = 2,
        Http = 4,
        // The flag a role property needs to show: normal environments test Database, a backup
        // (a file copy opened read only) tests File, so the default 7 shows it in both.
        Default = Database,
        Backup = File
    }
}
