using CommonHelper.Helper;

namespace CommonHelper.Directory
{
    /// <summary>
    /// Creates the provider for a domain, bound with the current Windows credentials or with
    /// the given user.
    /// </summary>
    public static class GetDirProvider
    {
        public static DirProvider GetProvider(string domain)
        {
            return new DirProvider(domain);
        }

        public static DirProvider GetProvider(string domain, string user, string password, bool useSsl)
        {
            return new DirProvider(domain, user, SecureStringConvert.StringToSecureStr(password), useSsl);
        }
    }
}
