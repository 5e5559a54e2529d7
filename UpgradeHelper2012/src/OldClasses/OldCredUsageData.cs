/*
 * Plain holder linking a user, a host id and a credential id with its usage.
 */
namespace UpgradeHelper2012.OldClasses
{
    public class OldCredUsageData
    {
        public string Username;
        public int HostId;
        public int CredId;
        public CredentialsUsage CredUsage;
        public OldCredUsageData() { }
    }
}
