/*
 * Holds whether an RDP session starts a program, together with its executable path and start
 * folder. It has the same Clone, Equals and tag-driven multi-edit copy as the other RDP property
 * classes.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInRDP.DataObjects
{
    public class RDPStartProgramProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// The flag defaults to false. Both strings start empty rather than null, because Equals
        /// calls their Equals methods on this instance.
        /// </summary>
        public bool StartProgram = false;
        public string ExecutablePath = string.Empty;
        public string StartFolder = string.Empty;

        #region methods for cloning, multi-edit

        public override bool Equals(object obj)
        {
            if (!(obj is RDPStartProgramProperties customizedProperties)) return false;

            return (StartProgram.Equals(customizedProperties.StartProgram)
                    && ExecutablePath.Equals(customizedProperties.ExecutablePath)
                    && StartFolder.Equals(customizedProperties.StartFolder));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // The clone shares only immutable strings with the original, so editing it never
            // changes the original.
            return MemberwiseClone();
        }
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // A null or mismatched source is ignored. Each of the three tags copies one field; for
            // example, RdpStartFilePath copies ExecutablePath.
            if (customizedProperties is RDPStartProgramProperties)
            {
                RDPStartProgramProperties properties = (RDPStartProgramProperties)customizedProperties;

                if (multiEditTags.Contains("RdpStartProgram"))
                {
                    StartProgram = properties.StartProgram;
                }

                if (multiEditTags.Contains("RdpStartFilePath"))
                {
                    ExecutablePath = properties.ExecutablePath;
                }

                if (multiEditTags.Contains("RdpStartFolder"))
                {
                    StartFolder = properties.StartFolder;
                }
            }
        }
        #endregion
    }
}
