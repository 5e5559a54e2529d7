/*
 * Carries one guest operating system's default and supported virtual hardware settings as plain
 * get/set properties. These cover identifiers and display name, memory limits, CPU and socket
 * limits, color depth, disk size and controllers, network cards, and feature flags. No property
 * validates or converts its value, so minimums, maximums and recommendations are never checked
 * against each other. Several values are paired with a bool named with a Specified suffix. Under
 * XmlSerializer, whose namespace is imported, such a bool decides whether its partner is written
 * and is set when the partner is read. The constructor only creates the two list fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace prileno.cysaNex
{
    /// <summary>
    /// Unset numbers read as 0 and unset flags as false. Where no Specified partner exists, a
    /// stored 0 or false cannot be told apart from a value that was never set.
    /// </summary>
    public class GuestOsDefaultConfiguration
    {
        private string _OsVersionId;
        private string _OsFamilyId;
        private string _OsDisplayName;
        /// <summary>
        /// Units of the memory, disk and color-depth numbers are not fixed by this class; it stores
        /// whatever integers callers assign.
        /// </summary>
        private int _MemoryRecommended;
        private int _MemorySupportedMinimum;
        private int _MemorySupportedMaximum;
        private int _CPUsSupportedMaximumNumber;
        private int _CoresPerSocketSupportedMaximumNumber;
        /// <summary>
        /// Partner of _CoresPerSocketSupportedMaximumNumber. While it is false, XmlSerializer
        /// leaves the number out even when the number is non-zero.
        /// </summary>
        private bool _CoresPerSocketSupportedMaximumNumberSpecified;
        private int _PhysicalSocketsSupportedMaximumNumber;
        private bool _PhysicalSocketsSupportedMaximumNumberSpecified;
        private int _ColorDepthRecommended;
        private int _DiskSizeRecommended;
        private string _SCSIControllerRecommended;
        private string _DiskControllerRecommended;
        /// <summary>
        /// Created empty by the constructor. The public setter can replace it with another list or
        /// with null.
        /// </summary>
        private List<string> _DiskControllersSupported;
        private int _DiskMaximumNumberSupported;
        private string _EthernetCardRecommended;
        private List<string> _EthernetCardsSupported;
        /// <summary>
        /// Each hot-add, hot-remove, slave-disk and VMI flag below has a Specified partner.
        /// _SupportsWakeOnLan is the only flag without one, so XmlSerializer always writes it.
        /// </summary>
        private bool _SupportsCpuHotAdd;
        private bool _SupportsCpuHotAddSpecified;
        private bool _SupportsCpuHotRemove;
        private bool _SupportsCpuHotRemoveSpecified;
        private bool _SupportsMemoryHotAdd;
        private bool _SupportsMemoryHotAddSpecified;
        private bool _SupportsSlaveDisk;
        private bool _SupportsSlaveDiskSpecified;
        private bool _SupportsVMI;
        private bool _SupportsVMISpecified;
        private bool _SupportsWakeOnLan;

        public string OsVersionId
        {
            get { return _OsVersionId; }
            set { _OsVersionId = value; }
        }
        public string OsFamilyId
        {
            get { return _OsFamilyId; }
            set { _OsFamilyId = value; }
        }
        public string OsDisplayName
        {
            get { return _OsDisplayName; }
            set { _OsDisplayName = value; }
        }
        public int MemoryRecommended
        {
            get { return _MemoryRecommended; }
            set { _MemoryRecommended = value; }
        }
        public int MemorySupportedMinimum
        {
            get { return _MemorySupportedMinimum; }
            set { _MemorySupportedMinimum = value; }
        }
        public int MemorySupportedMaximum
        {
            get { return _MemorySupportedMaximum; }
            set { _MemorySupportedMaximum = value; }
        }
        public int CPUsSupportedMaximumNumber
        {
            get { return _CPUsSupportedMaximumNumber; }
            set { _CPUsSupportedMaximumNumber = value; }
        }
        public int CoresPerSocketSupportedMaximumNumber
        {
            get { return _CoresPerSocketSupportedMaximumNumber; }
            set { _CoresPerSocketSupportedMaximumNumber = value; }
        }
        /// <summary>
        /// Assigning CoresPerSocketSupportedMaximumNumber does not set this flag. Callers must set
        /// both for the value to count as present when serialized.
        /// </summary>
        public bool CoresPerSocketSupportedMaximumNumberSpecified
        {
            get { return _CoresPerSocketSupportedMaximumNumberSpecified; }
            set { _CoresPerSocketSupportedMaximumNumberSpecified = value; }
        }
        public int PhysicalSocketsSupportedMaximumNumber
        {
            get { return _PhysicalSocketsSupportedMaximumNumber; }
            set { _PhysicalSocketsSupportedMaximumNumber = value; }
        }
        /// <summary>
        /// Like the cores-per-socket pair, this flag must be set separately from
        /// PhysicalSocketsSupportedMaximumNumber.
        /// </summary>
        public bool PhysicalSocketsSupportedMaximumNumberSpecified
        {
            get { return _PhysicalSocketsSupportedMaximumNumberSpecified; }
            set { _PhysicalSocketsSupportedMaximumNumberSpecified = value; }
        }
        public int ColorDepthRecommended
        {
            get { return _ColorDepthRecommended; }
            set { _ColorDepthRecommended = value; }
        }
        public int DiskSizeRecommended
        {
            get { return _DiskSizeRecommended; }
            set { _DiskSizeRecommended = value; }
        }
        public string SCSIControllerRecommended
        {
            get { return _SCSIControllerRecommended; }
            set { _SCSIControllerRecommended = value; }
        }
        public string DiskControllerRecommended
        {
            get { return _DiskControllerRecommended; }
            set { _DiskControllerRecommended = value; }
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, so callers that add to or clear it change
        /// this object.
        /// </summary>
        public List<string> DiskControllersSupported
        {
            get { return _DiskControllersSupported; }
            set { _DiskControllersSupported = value; }
        }
        public int DiskMaximumNumberSupported
        {
            get { return _DiskMaximumNumberSupported; }
            set { _DiskMaximumNumberSupported = value; }
        }
        public string EthernetCardRecommended
        {
            get { return _EthernetCardRecommended; }
            set { _EthernetCardRecommended = value; }
        }
        /// <summary>
        /// Same as DiskControllersSupported: the returned list is the stored instance, and the
        /// setter may leave it null.
        /// </summary>
        public List<string> EthernetCardsSupported
        {
            get { return _EthernetCardsSupported; }
            set { _EthernetCardsSupported = value; }
        }
        public bool SupportsCpuHotAdd
        {
            get { return _SupportsCpuHotAdd; }
            set { _SupportsCpuHotAdd = value; }
        }
        /// <summary>
        /// Assigning SupportsCpuHotAdd leaves this false unless callers set it too; the same holds
        /// for every Specified flag below.
        /// </summary>
        public bool SupportsCpuHotAddSpecified
        {
            get { return _SupportsCpuHotAddSpecified; }
            set { _SupportsCpuHotAddSpecified = value; }
        }
        public bool SupportsCpuHotRemove
        {
            get { return _SupportsCpuHotRemove; }
            set { _SupportsCpuHotRemove = value; }
        }
        public bool SupportsCpuHotRemoveSpecified
        {
            get { return _SupportsCpuHotRemoveSpecified; }
            set { _SupportsCpuHotRemoveSpecified = value; }
        }
        public bool SupportsMemoryHotAdd
        {
            get { return _SupportsMemoryHotAdd; }
            set { _SupportsMemoryHotAdd = value; }
        }
        public bool SupportsMemoryHotAddSpecified
        {
            get { return _SupportsMemoryHotAddSpecified; }
            set { _SupportsMemoryHotAddSpecified = value; }
        }
        public bool SupportsSlaveDisk
        {
            get { return _SupportsSlaveDisk; }
            set { _SupportsSlaveDisk = value; }
        }
        public bool SupportsSlaveDiskSpecified
        {
            get { return _SupportsSlaveDiskSpecified; }
            set { _SupportsSlaveDiskSpecified = value; }
        }
        public bool SupportsVMI
        {
            get { return _SupportsVMI; }
            set { _SupportsVMI = value; }
        }
        public bool SupportsVMISpecified
        {
            get { return _SupportsVMISpecified; }
            set { _SupportsVMISpecified = value; }
        }
        public bool SupportsWakeOnLan
        {
            get { return _SupportsWakeOnLan; }
            set { _SupportsWakeOnLan = value; }
        }

        /// <summary>
        /// Starts both lists empty so callers can Add without a null check. Every other field keeps
        /// its default of null, 0 or false.
        /// </summary>
        public GuestOsDefaultConfiguration()
        {
            _DiskControllersSupported = new List<string>();
            _EthernetCardsSupported = new List<string>();
        }
    }
}
