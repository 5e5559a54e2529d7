namespace CloudAdminCommon.Helper
{
    /// <summary>The Microsoft Graph permissions asked for when signing in with Microsoft Entra ID.</summary>
    public static class EntraIdScopes
    {
        /// <summary>Logging on to the console with the account.</summary>
        public static readonly string[] LogInUser = { "openid", "profile", "User.Read" };
        /// <summary>Reading the signed-in user's profile.</summary>
        public static readonly string[] UserProfile = { "User.Read" };
    }
}
