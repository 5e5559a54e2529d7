using System.IO;
using CloudAdminCommon.Access;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The file beside the profile that keeps the Microsoft Entra ID sign-in tokens between starts.
    /// </summary>
    public static class EntraIdTokenCacheHelper
    {
        private static string TokenCacheFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ProfileAccessor.ProfileFilePath)), "EntraIdTokenCache.bin"); }
        }

        /// <summary>
        /// Deletes the cached tokens, so the next sign-in asks again.
        /// </summary>
        public static void RemoveTokenCacheFile()
        {
            if (File.Exists(TokenCacheFile))
                File.Delete(TokenCacheFile);
        }
    }
}
