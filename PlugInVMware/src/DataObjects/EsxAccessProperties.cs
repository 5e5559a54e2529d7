/*
 * Two serializable, cloneable property holders. EsxAccessProperties records whether the sync
 * credentials are used and which credential item is chosen. EsxMachineProperties records the item
 * id of the host folder that a synced connection belongs to. Equals compares these fields by
 * value, and Clone makes a member copy.
 */
using System;
using System.Xml.Serialization;

using CloudAdminAPI.Interfaces;
using CloudAdminAPI.DataObjects;
using CommonHelper.Helper;

namespace PlugInVMware.DataObjects
{
    /// <summary>
    /// Properites class für access auf esx / vcenter
    /// </summary>
    [Serializable()]
    public class EsxAccessProperties : ICloneable
    {
        #region Members
        public bool UseSyncCreds = true;
        public Guid CredId = Guid.Empty;
        #endregion

        #region Override
        public override bool Equals(object obj)
        {
            // Null or an object of another type gives false.
            if (!(obj is EsxAccessProperties))
                return false;

            EsxAccessProperties pa2 = (EsxAccessProperties)obj;

            if (!UseSyncCreds.Equals(pa2.UseSyncCreds))
                return false;

            if (!CredId.Equals(pa2.CredId))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // Both fields are value types, so the member copy shares no state with the original.
            return this.MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// Zusätzliche parameter für vcenter/esx connections
    /// </summary>
    [Serializable()]
    public class EsxMachineProperties : ICloneable
    {

        #region Override
        public override bool Equals(object obj)
        {
            if (!(obj is EsxMachineProperties))
                return false;

            EsxMachineProperties pa2 = (EsxMachineProperties)obj;

            if (!EsxHostId.Equals(pa2.EsxHostId))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
        /// <summary>
        /// _AddEsxHostsToConnections sets this to the item id of the synced folder, and it is the
        /// only field Equals compares.
        /// </summary>
        public Guid EsxHostId = Guid.Empty;
    }
}
