/*
 * Holds the config file path that the Keeper sync reads, with equality decided by Path alone and a
 * shallow copy.
 */
using System;

namespace PlugInKeeper.DataObjects
{
    /// <summary>
    /// Storage file
    /// </summary>
    public class KeeperSettings : ICloneable
    {
        public string Path = string.Empty;
        public override bool Equals(object obj)
        {
            if (!(obj is KeeperSettings)) return false;
            KeeperSettings kco = (KeeperSettings)obj;
            // Equality looks only at Path and compares it ordinally, so case differences count.
            if (!Path.Equals(kco.Path)) return false;
            return true;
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
