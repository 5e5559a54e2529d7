/*
 * A serializable record of a console user. Its string fields start empty rather than null, and it
 * computes a display text for the user type.
 */
using System;
using CloudAdminAPI.Properties;

namespace CloudAdminAPI.Security
{
    /// <summary>
    /// A user of the console as stored in the environment.
    /// </summary>
    [Serializable]
    public class ConsoleUser
    {
        public Guid Id { get; set; }
        public SecurityUserTypes UserType { get; set; }
        public string Username { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Sid { get; set; } = string.Empty;
        public string ExtraTag { get; set; } = string.Empty;
        public string Extension { get; set; } = string.Empty;
        public bool Use2FA { get; set; }

        /// <summary>
        /// The user type as display text.
        /// </summary>
        public string TypeLocalized
        {
            get
            {
                // Each known type maps to its localized resource string. Any other value falls
                // back to the enum's ToString, which is its name, or its number when the value is
                // not defined in the enum.
                switch (UserType)
                {
                    case SecurityUserTypes.ActiveDirectory: return Resources.SecurityUserType_ActiveDirectory;
                    case SecurityUserTypes.InternalUsername: return Resources.SecurityUserType_InternalUsername;
                    case SecurityUserTypes.LocalAccount: return Resources.SecurityUserType_LocalAccount;
                    case SecurityUserTypes.Smartcard: return Resources.SecurityUserType_Smartcard;
                    case SecurityUserTypes.EntraId: return Resources.SecurityUserType_EntraId;
                    default: return UserType.ToString();
                }
            }
        }
    }
}
