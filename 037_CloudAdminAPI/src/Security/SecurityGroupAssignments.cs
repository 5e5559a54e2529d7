namespace CloudAdminAPI.Security
{
    /// <summary>
    /// Values 0 to 2 are implicit; 3 is unused, Smartcard is 4 and EntraId is 5.
    /// </summary>
    public enum SecurityUserTypes
    {
        ActiveDirectory, InternalUsername, LocalAccount,
        Smartcard = 4, EntraId
    }

    /// <summary>
    /// Its order is not the same as SecurityUserTypes, so do not cast between the two enums.
    /// </summary>
    public enum SecurityGroupUserTypes
    {
        ActiveDirectory, LocalAccount, InternalUsername,
        EntraIdUser,
        EntraIdGroup
    }

    /// <summary>
    /// Permission ident strings; they are const and get compiled into callers, so changing one
    /// means rebuilding every dependent assembly.
    /// </summary>
    public static class StandardSecurityIdents
    {
        public const string DELETE = "_Delete_";
        public const string EDIT_STANDARD = "_Edit_";
        public const string EDIT_PERSONAL = "_EditPer_";
        public const string READ = "_Read_";
        public const string CREATESUBITEMS = "_CreateSubItems_";
        public const string PRIVATEOBJECTS = "_Private_";
    }
}
