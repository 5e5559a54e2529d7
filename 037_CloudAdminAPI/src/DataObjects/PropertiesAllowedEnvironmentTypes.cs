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
        Http = 4
    }
}
