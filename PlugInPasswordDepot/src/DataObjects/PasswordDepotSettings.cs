/*
 * Holds one server URL setting, which Equals compares by value and Clone copies shallowly.
 */
using System;

namespace PlugInPasswordDepot.DataObjects
{
    public class PasswordDepotSettings : ICloneable
    {
        public string ServerUrl = string.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is PasswordDepotSettings)) return false;

            PasswordDepotSettings dps = (PasswordDepotSettings)obj;

            // string.Equals is ordinal and case-sensitive, so URLs that differ only in letter case
            // are not equal.
            return ServerUrl.Equals(dps.ServerUrl);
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
