/*
 * Per-connection settings. Equals compares only ClientId and UseClientIdFromFolder, so objects
 * differing only in LastSync count as equal. Clone is shallow, but every field is a value type or
 * an immutable string, so the copy shares nothing changeable.
 */
using System;

namespace PlugInRPort.DataObjects
{
    public class RPortConnectionProperties : ICloneable
    {
        public string ClientId = string.Empty;
        public DateTime LastSync = DateTime.MinValue;
        public bool UseClientIdFromFolder = true;

        public override bool Equals(object obj)
        {
            if (!(obj is RPortConnectionProperties))
            {
                return false;
            }

            RPortConnectionProperties props = (RPortConnectionProperties)obj;
            return this.ClientId.Equals(props.ClientId) && this.UseClientIdFromFolder.Equals(props.UseClientIdFromFolder);

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
