/*
 * Holds the ICA resource settings (audio mode, local drives, printer, LPT and COM ports) and
 * compares, copies and partly overwrites them. Equals needs all five fields to match. Clone copies
 * field by field. CustomizeWithMultiEditTags takes only the fields named by tag strings from
 * another instance.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace PlugInICA.DataObjects
{
    public class ICAResourcesProperties : ICloneable, IMultiEditCustomizeProperties
    {
        /// <summary>
        /// No initializers, so a new instance has Audio at the enum's zero value and every bool
        /// false; GetPlugInNodeRoleProperties hands out exactly such an instance as the default
        /// data object.
        /// </summary>
        public ICARemoteAudioTypes Audio;
        public bool LocalDrives;
        public bool Printer;
        public bool LPTPort;
        public bool COMPort;

        public override bool Equals(object obj)
        {
            if (!(obj is ICAResourcesProperties))
                return false;

            var prop = (ICAResourcesProperties)obj;

            // Equal only when all five fields match. Null or another type gives false because the
            // is check fails.
            return Audio.Equals(prop.Audio)
                 && LocalDrives.Equals(prop.LocalDrives)
                 && Printer.Equals(prop.Printer)
                 && LPTPort.Equals(prop.LPTPort)
                 && COMPort.Equals(prop.COMPort);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #region ICloneable Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // All fields are enum or bool values, so the copy is fully independent of this
            // instance.
            return MemberwiseClone();
        }

        #endregion

        #region IMultiEditCustomizeProperties implementation

        /// <summary>
        /// Change the values of the given class with the multiEditTags
        /// </summary>
        /// <param name="customizedProperties">The properties to customize</param>
        /// <param name="multiEditTags">The values, the customizeProperties should be changed with</param>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
        {
            // Copies from customizedProperties into this instance and leaves the argument
            // unchanged; any other type, or null, changes nothing. Example: tags {"IcaAudio",
            // "IcaLPTPort"} copy Audio and LPTPort and leave Printer, LocalDrives and COMPort as
            // they were.
            if (customizedProperties is ICAResourcesProperties)
            {
                var icaProp = (ICAResourcesProperties)customizedProperties;

                if (multiEditTags.Contains("IcaAudio"))
                {
                    Audio = icaProp.Audio;
                }
                if (multiEditTags.Contains("IcaPrinter"))
                {
                    Printer = icaProp.Printer;
                }
                // Tag names do not all match field names: IcaDiskDrives selects LocalDrives.
                if (multiEditTags.Contains("IcaDiskDrives"))
                {
                    LocalDrives = icaProp.LocalDrives;
                }
                if (multiEditTags.Contains("IcaCOMPort"))
                {
                    COMPort = icaProp.COMPort;
                }
                if (multiEditTags.Contains("IcaLPTPort"))
                {
                    LPTPort = icaProp.LPTPort;
                }
            }

        }

        #endregion

    }
}
