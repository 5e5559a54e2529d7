/*
 * Holds one connection's SIA settings: how the target is addressed, the access type, domain,
 * network target and target user. Equals compares all five strings and Clone copies them. During
 * multi-edit, CustomizeWithMultiEditTags takes chosen values from another instance, with one tag
 * per field.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInCyberArk.DataObjects
{
    public class CyberArkSIAConnectionProperties: ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// Both members start with single-letter codes instead of empty strings. A fresh instance
        /// is therefore unequal under Equals to one whose values were cleared to empty.
        /// </summary>
        public string AccessTargetBy { get; set; } = "Z";
        public string AccessType { get; set; } = "O";
        public string TargetDomain { get; set; } = string.Empty;
        public string Network { get; set; } = string.Empty;
        public string TargetUser { get; set; } = string.Empty;
        /// <summary>
        /// Equality needs all five strings to match exactly, compared ordinally.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (!(obj is CyberArkSIAConnectionProperties))
                return false;

            CyberArkSIAConnectionProperties test = (CyberArkSIAConnectionProperties)obj;

            if (this.AccessTargetBy.Equals(test.AccessTargetBy) &&
                this.AccessType.Equals(test.AccessType) &&
                this.TargetDomain.Equals(test.TargetDomain) &&
                this.TargetUser.Equals(test.TargetUser) &&
                this.Network.Equals(test.Network)
                )
                return true;

            return false;

        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// A shallow copy is enough because all members are strings.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Unlike CyberArkConnectionProperties, each tag here maps to exactly one property:
        /// CyberTarget maps to Network and CyberDomain to TargetDomain. A customizedProperties of
        /// another type is ignored.
        /// </summary>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            if (customizedProperties is CyberArkSIAConnectionProperties)
            {
                var customizedCyberArkProperties = (CyberArkSIAConnectionProperties)customizedProperties;
                
                if (multiEditTags.Contains("CyberTargetBy"))
                { this.AccessTargetBy = customizedCyberArkProperties.AccessTargetBy; }

                if (multiEditTags.Contains("CyberAccessType"))
                { this.AccessType = customizedCyberArkProperties.AccessType; }

                if (multiEditTags.Contains("CyberTargetUser"))
                { this.TargetUser = customizedCyberArkProperties.TargetUser; }                

                if (multiEditTags.Contains("CyberDomain"))
                { this.TargetDomain = customizedCyberArkProperties.TargetDomain; }

                if (multiEditTags.Contains("CyberTarget"))
                { this.Network = customizedCyberArkProperties.Network; }                
            }
        }
    }
}
