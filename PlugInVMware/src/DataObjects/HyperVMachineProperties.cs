/*
 * A serializable record of a Hyper-V machine's host id, host name and console identifier, with a
 * field-wise Equals and a shallow Clone.
 */
using System;

namespace PlugInVMware.DataObjects
{
    [Serializable]
    public class HyperVMachineProperties : ICloneable
    {
        public Guid HyperVHostId = Guid.Empty;
        public string HyperVRealHost = string.Empty;

        public string ConsoleIdentifier = string.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is HyperVMachineProperties))
                return false;

            HyperVMachineProperties other = (HyperVMachineProperties) obj;

            // HyperVRealHost does not take part, so two objects that differ only in it are equal.
            return (HyperVHostId.Equals(other.HyperVHostId) &&
                    ConsoleIdentifier.Equals(other.ConsoleIdentifier));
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
