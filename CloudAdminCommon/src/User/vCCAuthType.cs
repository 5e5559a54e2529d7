namespace CloudAdminCommon.User
{
    /// <summary>How the user's domain account was named and checked: NT4 style (DOMAIN\user) or Kerberos (user at a DNS domain).</summary>
    public enum vCCAuthType
    {
        NT4,
        Kerberos
    }
}
