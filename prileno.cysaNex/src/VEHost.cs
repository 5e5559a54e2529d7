using System;
using System.Collections.Generic;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a Virtual Environment Host.
    /// </summary>
    public class VEHost : ICloneable, IDisposable
    {
        #region Public Class Members

        /// <summary>
        /// Get all Host CPUs with displayformat CPUCount x CPUMhz
        /// VMWare: CPUCount x CPUMhz --> 8x 2665
        /// </summary>
        public string HostCPUsDisplayString
        {
            get
            {
                string result;
                if (CPUCount > 0)
                {
                    // The count comes first and the speed after "x ", so 8 CPUs at 2665 Mhz give
                    // "8x 2665".
                    result = CPUCount.ToString() + "x " + CPUMhz.ToString();
                }
                else
                {
                    // With no CPU count, an empty string is returned rather than "0x 0".
                    result = string.Empty;
                }
                return result;
            }
        }

        #endregion Public Properties

        #region Public Class Members

        /// <summary>
        /// Host Display Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Host Identifier
        /// </summary>
        public string HostIdentifier;
        /// <summary>
        /// Host Type, must be HOST or ESXHOST
        /// </summary>
        public VEStructureTypes HostType;
        /// <summary>
        /// Count of CPUs in the Host. Equal Mhz and vCores at near to physical Model counting. (changed in version 18.0.5001.1001)
        /// </summary>
        public int CPUCount;
        /// <summary>
        /// CPU Speed in Mhz
        /// </summary>
        public int CPUMhz;
        /// <summary>
        /// Host RAM in Bytes
        /// </summary>
        public long Memory;
        /// <summary>
        /// Any extended Properties of the above mentioned Items
        /// like Uptime or still missing Connection Status or Guest IP Addresses
        /// </summary>
        /// <remarks>Not implemented</remarks>
        public Dictionary<string, string> ExtendedProperties;

        #endregion Public Class Members


        #region Class Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public VEHost()
        {
            // The flag is set before Clear so a new object always starts as not disposed.
            disposedValue = false;
            Clear();
        }

        /// <summary>
        /// Clean all Properties
        /// </summary>
        public void Clear()
        {
            this.Name = string.Empty;
            this.Memory = 0L;
            this.CPUCount = 0;
            this.CPUMhz = 0;
            this.HostIdentifier = string.Empty;
            // Clear resets to HostSystem, not to an unknown type, so a cleared host still reads as
            // a host.
            this.HostType = VEStructureTypes.HostSystem;
        }

        /// <summary>
        /// Returns a Clone of the Current Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public object Clone()
        {
            // ExtendedProperties is not copied, so the clone's dictionary stays null whatever the
            // source holds.
            return new VEHost
            {
                Name = this.Name,
                HostIdentifier = this.HostIdentifier,
                CPUCount = this.CPUCount,
                CPUMhz = this.CPUMhz,
                Memory = this.Memory,
                HostType = this.HostType
            };
        }

        #endregion Class Constructors


        #region Class Destructors

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// Cleanups all resources.
        /// </summary>
        /// <param name="disposing">GC has detected, that the object must be cleaned</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls clear the fields only once; a call from a finalizer
            // (disposing false) never clears them.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.Clear();
                }
            }
            this.disposedValue = true;
        }

        /// <summary>
        /// Finalized and Cleans the Object
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion Class Destructors

    }
}
