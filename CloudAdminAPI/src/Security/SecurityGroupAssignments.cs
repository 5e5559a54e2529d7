namespace CloudAdminAPI.Security
{
    /// <summary>
    /// Values 0 to 2 are implicit; 3 is unused, Smartcard is 4 and EntraId is 5.
    /// </summary>
    public enum SecurityUserTypes
    {
        ActiveDirectory, InternalUsername, LocalAccount,
        Smartcard = 4, EntraId,
        ADUser = ActiveDirectory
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

namespace CloudAdminAPI.Security
{
    /// <summary>
    /// The permission idents one security group holds on one item (Guid.Empty for the global
    /// security item). Stored as XML in the item's BaseSecurity property.
    /// </summary>
    [System.Serializable]
    public class SecurityGroupAssignments
    {
        public System.Guid ItemId { get; set; }
        public System.Guid GroupId { get; set; }
        public string GroupName { get; set; }
        public System.Collections.Generic.List<string> SecurityIdents { get; set; } = new System.Collections.Generic.List<string>();
    }
}
