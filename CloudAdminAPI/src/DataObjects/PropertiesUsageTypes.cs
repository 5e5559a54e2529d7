namespace CloudAdminAPI.DataObjects
{
    public enum PropertiesUsageTypes
    {
        /// <summary>
        /// -1 marks an invalid usage, so Default is 0.
        /// </summary>
        Invalid = -1,
        Default,
        Inherit,
        Personal,
        // Command-line choices that the cmdlets fold into Default before use.
        Automatic,
        NonUserNeutral
    }
}
