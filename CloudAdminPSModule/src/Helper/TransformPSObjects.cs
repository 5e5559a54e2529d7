/*
 * Converts between the API's data objects and the RD objects this module hands to PowerShell, one
 * member at a time. The methods are static and keep no state; each builds a new object, copies the
 * listed members and returns it, so members not listed keep the target's own defaults. A null
 * source object fails with a NullReferenceException on the first member access.
 */
using System;
using CloudAdminCommon.DataObjects;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminPSModule.PSDataObjects;

namespace CloudAdminPSModule.Helper {
    public class TransformPSObjects {
        public static string GetRoleText(Guid roleId) {
            return "Test";
        }

        /// <summary>
        /// The password is decrypted to clear text only when includePwd is true; otherwise Password
        /// stays null.
        /// </summary>
        public static RDCredentialsProperties GetRDCredProps(CredentialsProperties orgProps, bool includePwd) {
            RDCredentialsProperties newProps = new RDCredentialsProperties();
            newProps.AlwaysPromptForPassword = orgProps.AlwaysPromptForPassword;
            newProps.Domain = orgProps.Domain;
            newProps.UseLocalComputer = orgProps.UseLocalComputer;
            newProps.Username = orgProps.Username;
            if (includePwd) {
                newProps.Password = prileno.vSIT2.vSecureIT2.GetClearTextPassword(orgProps.Password);
            }
            // ToLocalTime treats a DateTime of Kind Unspecified as UTC, so the stored value is
            // shown in the local zone; this replaces the UtcNow default of
            // RDCredentialsProperties.
            newProps.PwLastModified = orgProps.PwLastModified.ToLocalTime();
            return newProps;
        }

        /// <summary>
        /// Copies back only the four plain fields; Password and PwLastModified are not carried over
        /// and keep the new object's defaults.
        /// </summary>
        public static CredentialsProperties GetCredProps(RDCredentialsProperties orgProps) {
            CredentialsProperties newProps = new CredentialsProperties();
            newProps.AlwaysPromptForPassword = orgProps.AlwaysPromptForPassword;
            newProps.Domain = orgProps.Domain;
            newProps.UseLocalComputer = orgProps.UseLocalComputer;
            newProps.Username = orgProps.Username;
            return newProps;
        }

        /// <summary>
        /// Produces the same four-field copy as GetRDPropertiesUsage below.
        /// </summary>
        public static RDPropertiesItemUsage GetRDPropertiesItemUsage(IPropertiesItemUsage usage) {
            return new RDPropertiesItemUsage() {
                ItemId = usage.ItemId,
                PropertiesId = usage.PropertiesId,
                UsageType = usage.UsageType,
                UserId = usage.UserId
            };
        }

        /// <summary>
        /// NodeTypeId becomes ItemTypeId, which drives RDBaseItem.ItemType; Sort and Sequence are
        /// not copied and stay at true and 0.
        /// </summary>
        public static RDBaseItem GetRDBaseItem(IBaseItem baseItem) {
            return new RDBaseItem() {
                ItemId = baseItem.ItemId,
                ParentItemId = baseItem.ParentItemId,
                UserId = baseItem.UserId,
                ItemTypeId = baseItem.NodeTypeId,
                ImageId = baseItem.ImageId,
                Text = baseItem.Text,
                Description = baseItem.Description,
                Private = baseItem.Private,
                ExternalId = baseItem.ExternalId
            };
        }

        /// <summary>
        /// Reverse of GetRDBaseItem; the RD object's Sort and Sequence are dropped.
        /// </summary>
        public static BaseItem GetBaseItem(RDBaseItem rdBaseItem) {
            return new BaseItem {
                ItemId = rdBaseItem.ItemId,
                ParentItemId = rdBaseItem.ParentItemId,
                UserId = rdBaseItem.UserId,
                NodeTypeId = rdBaseItem.ItemTypeId,
                ImageId = rdBaseItem.ImageId,
                Text = rdBaseItem.Text,
                Description = rdBaseItem.Description,
                Private = rdBaseItem.Private,
                ExternalId = rdBaseItem.ExternalId
            };
        }

        /// <summary>
        /// Copies the four user fields straight across, with no conversion.
        /// </summary>
        public static RDUser GetRDUser(CloudAdminAPI.Security.ConsoleUser user) {
            return new RDUser() {
                Domain = user.Domain,
                Id = user.Id,
                Sid = user.Sid,
                Username = user.Username
            };
        }

        public static RDPropertiesItemUsage GetRDPropertiesUsage(IPropertiesItemUsage usage) {
            return new RDPropertiesItemUsage() {
                ItemId = usage.ItemId,
                PropertiesId = usage.PropertiesId,
                UsageType = usage.UsageType,
                UserId = usage.UserId
            };
        }
    }
}
