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
        NonUserNeutral,

        // Second names: the shared value (user Guid.Empty), inheritance from the parent, the
        // value of one user, and -1 for no usage (the "None" combo entry, delete, do not save).
        Current = Default, NonUser = Default, Global = Default, Public = Default, System = Default,
        ChildUsage = Default, AssignRole = Default, ItemPropertiesItemType = Default,
        Inherited = Inherit, Inherite = Inherit, Standard = Inherit, StandardFixed = Inherit,
        CustomUsage = Inherit, UseInheritance = Inherit,
        User = Personal, Usage_User = Personal, Private = Personal, CurrentUserOnly = Personal,
        UserOwnSettings = Personal, UserChildUsage = Personal, ClassPropertiesSpecificItem = Personal,
        None = Invalid, NotAllowed = Invalid, DeleteUsage = Invalid, Do_Not_Save = Invalid
    }
}
