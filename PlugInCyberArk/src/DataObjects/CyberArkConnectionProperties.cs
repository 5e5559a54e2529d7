/*
 * Holds one connection's CyberArk choices: account, connection component, an SSH parameter string
 * and an HTML5-gateway switch, all defaulting to empty or false. Equals compares those five values
 * and Clone gives a copy. During multi-edit, CustomizeWithMultiEditTags copies chosen values from
 * another instance, and a list of tag strings decides which values are copied.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInCyberArk.DataObjects
{
    public class CyberArkConnectionProperties: ICloneable, IMultiEditCustomizeProperties
    {

        public string AccountId { get; set; } = string.Empty;
        public string AccountName { get; set; } = string.Empty;
        public string ConnectionComponent { get; set; } = string.Empty;
        public bool UseHTML5Gateway { get; set; } = false;
        public string SSHConnectParams { get; set; } = string.Empty;


        /// <summary>
        /// Two instances are equal only when all five values match. The strings are compared with
        /// string.Equals, which is ordinal, so a difference in letter case makes them unequal.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (!(obj is CyberArkConnectionProperties))
                return false;

            CyberArkConnectionProperties test = (CyberArkConnectionProperties)obj;

            if (this.AccountId.Equals(test.AccountId) &&
                this.AccountName.Equals(test.AccountName) &&
                this.ConnectionComponent.Equals(test.ConnectionComponent) &&                
                this.SSHConnectParams.Equals(test.SSHConnectParams) &&
                this.UseHTML5Gateway.Equals(test.UseHTML5Gateway)
                )
                return true;

            return false;

        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// MemberwiseClone is enough here because every member is a string or a bool, so the copy
        /// shares nothing mutable with the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// An argument of another type is ignored without error. Each tag selects a field group,
        /// and tags missing from the list leave their fields untouched. For example, tags
        /// {"CyberConnComponent"} change only ConnectionComponent.
        /// </summary>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            if (customizedProperties is CyberArkConnectionProperties)
            {
                var customizedCyberArkProperties = (CyberArkConnectionProperties)customizedProperties;
                
                // CyberAccount copies AccountId and AccountName together, so the id and the name
                // always come from the same source.
                if (multiEditTags.Contains("CyberAccount"))
                {
                    this.AccountId = customizedCyberArkProperties.AccountId;
                    this.AccountName = customizedCyberArkProperties.AccountName;
                }

                if (multiEditTags.Contains("CyberConnComponent"))
                { 
                    this.ConnectionComponent = customizedCyberArkProperties.ConnectionComponent;                    
                }                

                if (multiEditTags.Contains("CyberSSHAccount"))
                { 
                    this.SSHConnectParams = customizedCyberArkProperties.SSHConnectParams;                    
                }

                if (multiEditTags.Contains("CyberHTML5Gateway"))
                { 
                    this.UseHTML5Gateway = customizedCyberArkProperties.UseHTML5Gateway;                    
                }
            }
        }
    }
}
