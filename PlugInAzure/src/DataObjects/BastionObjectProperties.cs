/*
 * A serializable type with no fields of its own, only a default hash and a shallow Clone, so a
 * clone carries no data.
 */
using System;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Helper;

namespace PlugInAzure.DataObjects
{
    [Serializable]
    public class BastionObjectProperties : ICloneable
    {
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
