/*
 * Holds six logon-time settings: three on/off flags, two integer waits and a custom key string.
 * Clone, Equals and CustomizeWithMultiEditTags follow the shared multi-edit pattern. The last
 * copies from another instance only the fields whose tag is listed.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    [Serializable]
    public class RDPLogonProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// Each flag is paired with a wait or a value. The waits default to 1 and 3, and multi-edit
        /// copies them under their own tags, separately from their flags.
        /// </summary>
        public bool SendReturn = false;
        public int WaitSecForSendReturn = 1;

        public bool UseCustomKeys = false;
        /// <summary>
        /// It starts as an empty string rather than null, because Equals calls CustomKeys.Equals on
        /// this instance.
        /// </summary>
        public string CustomKeys = string.Empty;

        public bool SendPassword = false;
        public int WaitSecForSendPassword = 3;

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            // Null or another type yields false.
            if (!(obj is RDPLogonProperties customizedProperties)) return false;

            // All six settings are compared, and the key string is compared ordinally and
            // case-sensitively.
            return (SendReturn.Equals(customizedProperties.SendReturn)
                    && SendPassword.Equals(customizedProperties.SendPassword)
                    && WaitSecForSendReturn.Equals(customizedProperties.WaitSecForSendReturn)
                    && WaitSecForSendPassword.Equals(customizedProperties.WaitSecForSendPassword)
                    && UseCustomKeys.Equals(customizedProperties.UseCustomKeys)
                    && CustomKeys.Equals(customizedProperties.CustomKeys));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // Only ints, bools and an immutable string are copied, so the clone is independent of
            // the original.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A null or mismatched source leaves this instance unchanged.
            if (customizedProperties is RDPLogonProperties)
            {
                RDPLogonProperties properties = (RDPLogonProperties)customizedProperties;

                // Tag names differ from field names here: RdpUseSendKeys sets SendReturn, and
                // RdpSendAfterSec sets WaitSecForSendReturn.
                if (multiEditTags.Contains("RdpUseSendKeys"))
                {
                    SendReturn = properties.SendReturn;
                }

                if (multiEditTags.Contains("RdpSendAfterSec"))
                {
                    WaitSecForSendReturn = properties.WaitSecForSendReturn;
                }

                if (multiEditTags.Contains("RdpUseCustomKeys"))
                {
                    UseCustomKeys = properties.UseCustomKeys;
                }

                if (multiEditTags.Contains("RdpCustomKeys"))
                {
                    CustomKeys = properties.CustomKeys;
                }

                if (multiEditTags.Contains("RdpUseSendPassword"))
                {
                    SendPassword = properties.SendPassword;
                }

                if (multiEditTags.Contains("RdpWaitSecSendPassword"))
                {
                    WaitSecForSendPassword = properties.WaitSecForSendPassword;
                }
            }
        }
        #endregion
    }
}
