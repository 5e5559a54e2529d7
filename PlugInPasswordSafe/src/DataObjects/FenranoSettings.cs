/*
 * Holds the container field names that PasswordSafeSync maps onto a credential's name, username,
 * domain, description and password. Each value is split on ';' with empty entries dropped, and
 * names are matched by exact, case-sensitive equality. Equals compares all five lists, and Clone
 * copies them.
 */
using System;

namespace PlugInPasswordSafe.DataObjects
{
    public class FenranoSettings : ICloneable
    {
        public string MappingName = "Description;Beschreibung";

        public string MappingUsername = "Username;Benutzername";

        public string MappingDomain = "Domain;Domäne";

        public string MappingDescription = "Information;Informationen";

        /// <summary>
        /// This splits into three names, so an item called "Passwort" or "Kennwort" counts as the
        /// password too.
        /// </summary>
        public string MappingPassword = "Password;Passwort;Kennwort";

        public override bool Equals(object obj)
        {
            //Check for null
            if (!(obj is FenranoSettings))
                return false;

            FenranoSettings aObj = (FenranoSettings)obj;

            return (this.MappingName.Equals(aObj.MappingName) &&
                    this.MappingUsername.Equals(aObj.MappingUsername) &&
                    this.MappingDomain.Equals(aObj.MappingDomain) &&
                    this.MappingDescription.Equals(aObj.MappingDescription) &&
                    this.MappingPassword.Equals(aObj.MappingPassword));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
