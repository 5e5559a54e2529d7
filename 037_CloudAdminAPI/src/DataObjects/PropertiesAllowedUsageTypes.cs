namespace CloudAdminAPI.DataObjects
{
    public enum PropertiesAllowedUsageTypes
    {
        /// <summary>
        /// The property usage modes a property allows.
        /// </summary>
        Default,
        DefaultInherit,
        DefaultInheritPersonal,
        DefaultPersonal,
        Personal
    }
}
