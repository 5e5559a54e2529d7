namespace prileno.cysaNexResources.My.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ESXStringResources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ESXStringResources" /> class.
        /// </summary>
        internal ESXStringResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("prileno.cysaNexResources.ESXStringResources", typeof(ESXStringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string asianux3_64Guest {
            get {
                return ResourceManager.GetString("asianux3_64Guest", resourceCulture);
            }
        }

        internal static string asianux3Guest {
            get {
                return ResourceManager.GetString("asianux3Guest", resourceCulture);
            }
        }

        internal static string asianux4_64Guest {
            get {
                return ResourceManager.GetString("asianux4_64Guest", resourceCulture);
            }
        }

        internal static string asianux4Guest {
            get {
                return ResourceManager.GetString("asianux4Guest", resourceCulture);
            }
        }

        internal static string centos64Guest {
            get {
                return ResourceManager.GetString("centos64Guest", resourceCulture);
            }
        }

        internal static string centosGuest {
            get {
                return ResourceManager.GetString("centosGuest", resourceCulture);
            }
        }

        internal static string darwin10_64Guest {
            get {
                return ResourceManager.GetString("darwin10_64Guest", resourceCulture);
            }
        }

        internal static string darwin10Guest {
            get {
                return ResourceManager.GetString("darwin10Guest", resourceCulture);
            }
        }

        internal static string darwin11_64Guest {
            get {
                return ResourceManager.GetString("darwin11_64Guest", resourceCulture);
            }
        }

        internal static string darwin11Guest {
            get {
                return ResourceManager.GetString("darwin11Guest", resourceCulture);
            }
        }

        internal static string darwin64Guest {
            get {
                return ResourceManager.GetString("darwin64Guest", resourceCulture);
            }
        }

        internal static string darwinGuest {
            get {
                return ResourceManager.GetString("darwinGuest", resourceCulture);
            }
        }

        internal static string darwinGuestFamily {
            get {
                return ResourceManager.GetString("darwinGuestFamily", resourceCulture);
            }
        }

        internal static string DatastoreCluster {
            get {
                return ResourceManager.GetString("DatastoreCluster", resourceCulture);
            }
        }

        internal static string DatastoreUnit {
            get {
                return ResourceManager.GetString("DatastoreUnit", resourceCulture);
            }
        }

        internal static string debian4_64Guest {
            get {
                return ResourceManager.GetString("debian4_64Guest", resourceCulture);
            }
        }

        internal static string debian4Guest {
            get {
                return ResourceManager.GetString("debian4Guest", resourceCulture);
            }
        }

        internal static string debian5_64Guest {
            get {
                return ResourceManager.GetString("debian5_64Guest", resourceCulture);
            }
        }

        internal static string debian5Guest {
            get {
                return ResourceManager.GetString("debian5Guest", resourceCulture);
            }
        }

        internal static string debian6_64Guest {
            get {
                return ResourceManager.GetString("debian6_64Guest", resourceCulture);
            }
        }

        internal static string debian6Guest {
            get {
                return ResourceManager.GetString("debian6Guest", resourceCulture);
            }
        }

        internal static string DefaultResourcePoolName {
            get {
                return ResourceManager.GetString("DefaultResourcePoolName", resourceCulture);
            }
        }

        internal static string DiskSizeWarningThick {
            get {
                return ResourceManager.GetString("DiskSizeWarningThick", resourceCulture);
            }
        }

        internal static string DiskSizeWarningThin {
            get {
                return ResourceManager.GetString("DiskSizeWarningThin", resourceCulture);
            }
        }

        internal static string dosGuest {
            get {
                return ResourceManager.GetString("dosGuest", resourceCulture);
            }
        }

        internal static string DrsDisabled {
            get {
                return ResourceManager.GetString("DrsDisabled", resourceCulture);
            }
        }

        internal static string DrsEnabled {
            get {
                return ResourceManager.GetString("DrsEnabled", resourceCulture);
            }
        }

        internal static string eComStation2Guest {
            get {
                return ResourceManager.GetString("eComStation2Guest", resourceCulture);
            }
        }

        internal static string eComStationGuest {
            get {
                return ResourceManager.GetString("eComStationGuest", resourceCulture);
            }
        }

        internal static string ErrorClusterComputeResourceNotFound {
            get {
                return ResourceManager.GetString("ErrorClusterComputeResourceNotFound", resourceCulture);
            }
        }

        internal static string ErrorClusterComputeResourceNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorClusterComputeResourceNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorDatacenterNotFound {
            get {
                return ResourceManager.GetString("ErrorDatacenterNotFound", resourceCulture);
            }
        }

        internal static string ErrorDatacenterNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorDatacenterNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorDatastoreNotFound {
            get {
                return ResourceManager.GetString("ErrorDatastoreNotFound", resourceCulture);
            }
        }

        internal static string ErrorDatastoreNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorDatastoreNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorDistributedPortGroupNotFound {
            get {
                return ResourceManager.GetString("ErrorDistributedPortGroupNotFound", resourceCulture);
            }
        }

        internal static string ErrorEsxManagedObjectNotFound {
            get {
                return ResourceManager.GetString("ErrorEsxManagedObjectNotFound", resourceCulture);
            }
        }

        internal static string ErrorEsxNoPermission {
            get {
                return ResourceManager.GetString("ErrorEsxNoPermission", resourceCulture);
            }
        }

        internal static string ErrorEsxNoPermission2 {
            get {
                return ResourceManager.GetString("ErrorEsxNoPermission2", resourceCulture);
            }
        }

        internal static string ErrorGettingStorageRecommendation {
            get {
                return ResourceManager.GetString("ErrorGettingStorageRecommendation", resourceCulture);
            }
        }

        internal static string ErrorGettingStorageRecommendationForVM {
            get {
                return ResourceManager.GetString("ErrorGettingStorageRecommendationForVM", resourceCulture);
            }
        }

        internal static string ErrorHostSystemNotFound {
            get {
                return ResourceManager.GetString("ErrorHostSystemNotFound", resourceCulture);
            }
        }

        internal static string ErrorHostSystemNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorHostSystemNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorInTheTask {
            get {
                return ResourceManager.GetString("ErrorInTheTask", resourceCulture);
            }
        }

        internal static string ErrorLoadingVmProperties {
            get {
                return ResourceManager.GetString("ErrorLoadingVmProperties", resourceCulture);
            }
        }

        internal static string ErrorNetworkNotFound {
            get {
                return ResourceManager.GetString("ErrorNetworkNotFound", resourceCulture);
            }
        }

        internal static string ErrorResourcePoolNotFound {
            get {
                return ResourceManager.GetString("ErrorResourcePoolNotFound", resourceCulture);
            }
        }

        internal static string ErrorResourcePoolNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorResourcePoolNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorSourceVmNotFound {
            get {
                return ResourceManager.GetString("ErrorSourceVmNotFound", resourceCulture);
            }
        }

        internal static string ErrorStoragePodNotFound {
            get {
                return ResourceManager.GetString("ErrorStoragePodNotFound", resourceCulture);
            }
        }

        internal static string ErrorStoragePodNotFoundWithID {
            get {
                return ResourceManager.GetString("ErrorStoragePodNotFoundWithID", resourceCulture);
            }
        }

        internal static string ErrorVCenterLogin {
            get {
                return ResourceManager.GetString("ErrorVCenterLogin", resourceCulture);
            }
        }

        internal static string ErrorVCenterRelogin {
            get {
                return ResourceManager.GetString("ErrorVCenterRelogin", resourceCulture);
            }
        }

        internal static string ErrorVmFolderNotFound {
            get {
                return ResourceManager.GetString("ErrorVmFolderNotFound", resourceCulture);
            }
        }

        internal static string ErrorWhileReadingPortgroupProperties {
            get {
                return ResourceManager.GetString("ErrorWhileReadingPortgroupProperties", resourceCulture);
            }
        }

        internal static string fedora64Guest {
            get {
                return ResourceManager.GetString("fedora64Guest", resourceCulture);
            }
        }

        internal static string fedoraGuest {
            get {
                return ResourceManager.GetString("fedoraGuest", resourceCulture);
            }
        }

        internal static string freebsd64Guest {
            get {
                return ResourceManager.GetString("freebsd64Guest", resourceCulture);
            }
        }

        internal static string freebsdGuest {
            get {
                return ResourceManager.GetString("freebsdGuest", resourceCulture);
            }
        }

        internal static string FreeSpace {
            get {
                return ResourceManager.GetString("FreeSpace", resourceCulture);
            }
        }

        internal static string HardDiskFormatDefault {
            get {
                return ResourceManager.GetString("HardDiskFormatDefault", resourceCulture);
            }
        }

        internal static string HardDiskFormatThick {
            get {
                return ResourceManager.GetString("HardDiskFormatThick", resourceCulture);
            }
        }

        internal static string HardDiskFormatThickEagerZeroed {
            get {
                return ResourceManager.GetString("HardDiskFormatThickEagerZeroed", resourceCulture);
            }
        }

        internal static string HardDiskFormatThickLazyZeroed {
            get {
                return ResourceManager.GetString("HardDiskFormatThickLazyZeroed", resourceCulture);
            }
        }

        internal static string HardDiskFormatThinProvisioning {
            get {
                return ResourceManager.GetString("HardDiskFormatThinProvisioning", resourceCulture);
            }
        }

        internal static string Largest {
            get {
                return ResourceManager.GetString("Largest", resourceCulture);
            }
        }

        internal static string linuxGuest {
            get {
                return ResourceManager.GetString("linuxGuest", resourceCulture);
            }
        }

        internal static string netware5Guest {
            get {
                return ResourceManager.GetString("netware5Guest", resourceCulture);
            }
        }

        internal static string netware6Guest {
            get {
                return ResourceManager.GetString("netware6Guest", resourceCulture);
            }
        }

        internal static string netwareGuest {
            get {
                return ResourceManager.GetString("netwareGuest", resourceCulture);
            }
        }

        internal static string oesGuest {
            get {
                return ResourceManager.GetString("oesGuest", resourceCulture);
            }
        }

        internal static string openServer5Guest {
            get {
                return ResourceManager.GetString("openServer5Guest", resourceCulture);
            }
        }

        internal static string openServer6Guest {
            get {
                return ResourceManager.GetString("openServer6Guest", resourceCulture);
            }
        }

        internal static string opensuse64Guest {
            get {
                return ResourceManager.GetString("opensuse64Guest", resourceCulture);
            }
        }

        internal static string opensuseGuest {
            get {
                return ResourceManager.GetString("opensuseGuest", resourceCulture);
            }
        }

        internal static string oracleLinux64Guest {
            get {
                return ResourceManager.GetString("oracleLinux64Guest", resourceCulture);
            }
        }

        internal static string oracleLinuxGuest {
            get {
                return ResourceManager.GetString("oracleLinuxGuest", resourceCulture);
            }
        }

        internal static string os2Guest {
            get {
                return ResourceManager.GetString("os2Guest", resourceCulture);
            }
        }

        internal static string other24xLinux64Guest {
            get {
                return ResourceManager.GetString("other24xLinux64Guest", resourceCulture);
            }
        }

        internal static string other24xLinuxGuest {
            get {
                return ResourceManager.GetString("other24xLinuxGuest", resourceCulture);
            }
        }

        internal static string other26xLinux64Guest {
            get {
                return ResourceManager.GetString("other26xLinux64Guest", resourceCulture);
            }
        }

        internal static string other26xLinuxGuest {
            get {
                return ResourceManager.GetString("other26xLinuxGuest", resourceCulture);
            }
        }

        internal static string otherGuest {
            get {
                return ResourceManager.GetString("otherGuest", resourceCulture);
            }
        }

        internal static string otherGuest64 {
            get {
                return ResourceManager.GetString("otherGuest64", resourceCulture);
            }
        }

        internal static string otherGuestFamily {
            get {
                return ResourceManager.GetString("otherGuestFamily", resourceCulture);
            }
        }

        internal static string otherLinux64Guest {
            get {
                return ResourceManager.GetString("otherLinux64Guest", resourceCulture);
            }
        }

        internal static string otherLinuxGuest {
            get {
                return ResourceManager.GetString("otherLinuxGuest", resourceCulture);
            }
        }

        internal static string rhel2Guest {
            get {
                return ResourceManager.GetString("rhel2Guest", resourceCulture);
            }
        }

        internal static string rhel3_64Guest {
            get {
                return ResourceManager.GetString("rhel3_64Guest", resourceCulture);
            }
        }

        internal static string rhel3Guest {
            get {
                return ResourceManager.GetString("rhel3Guest", resourceCulture);
            }
        }

        internal static string rhel4_64Guest {
            get {
                return ResourceManager.GetString("rhel4_64Guest", resourceCulture);
            }
        }

        internal static string rhel4Guest {
            get {
                return ResourceManager.GetString("rhel4Guest", resourceCulture);
            }
        }

        internal static string rhel5_64Guest {
            get {
                return ResourceManager.GetString("rhel5_64Guest", resourceCulture);
            }
        }

        internal static string rhel5Guest {
            get {
                return ResourceManager.GetString("rhel5Guest", resourceCulture);
            }
        }

        internal static string rhel6_64Guest {
            get {
                return ResourceManager.GetString("rhel6_64Guest", resourceCulture);
            }
        }

        internal static string rhel6Guest {
            get {
                return ResourceManager.GetString("rhel6Guest", resourceCulture);
            }
        }

        internal static string RootFolder {
            get {
                return ResourceManager.GetString("RootFolder", resourceCulture);
            }
        }

        internal static string sles10_64Guest {
            get {
                return ResourceManager.GetString("sles10_64Guest", resourceCulture);
            }
        }

        internal static string sles10Guest {
            get {
                return ResourceManager.GetString("sles10Guest", resourceCulture);
            }
        }

        internal static string sles11_64Guest {
            get {
                return ResourceManager.GetString("sles11_64Guest", resourceCulture);
            }
        }

        internal static string sles11Guest {
            get {
                return ResourceManager.GetString("sles11Guest", resourceCulture);
            }
        }

        internal static string sles64Guest {
            get {
                return ResourceManager.GetString("sles64Guest", resourceCulture);
            }
        }

        internal static string slesGuest {
            get {
                return ResourceManager.GetString("slesGuest", resourceCulture);
            }
        }

        internal static string solaris10_64Guest {
            get {
                return ResourceManager.GetString("solaris10_64Guest", resourceCulture);
            }
        }

        internal static string solaris10Guest {
            get {
                return ResourceManager.GetString("solaris10Guest", resourceCulture);
            }
        }

        internal static string solaris11_64Guest {
            get {
                return ResourceManager.GetString("solaris11_64Guest", resourceCulture);
            }
        }

        internal static string solaris8Guest {
            get {
                return ResourceManager.GetString("solaris8Guest", resourceCulture);
            }
        }

        internal static string solaris9Guest {
            get {
                return ResourceManager.GetString("solaris9Guest", resourceCulture);
            }
        }

        internal static string solarisGuest {
            get {
                return ResourceManager.GetString("solarisGuest", resourceCulture);
            }
        }

        internal static string TaskCancelDescription {
            get {
                return ResourceManager.GetString("TaskCancelDescription", resourceCulture);
            }
        }

        internal static string TaskCancelDescription2 {
            get {
                return ResourceManager.GetString("TaskCancelDescription2", resourceCulture);
            }
        }

        internal static string TaskCancelDescription3 {
            get {
                return ResourceManager.GetString("TaskCancelDescription3", resourceCulture);
            }
        }

        internal static string TaskErrorDescription {
            get {
                return ResourceManager.GetString("TaskErrorDescription", resourceCulture);
            }
        }

        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }

        internal static string ubuntu64Guest {
            get {
                return ResourceManager.GetString("ubuntu64Guest", resourceCulture);
            }
        }

        internal static string ubuntuGuest {
            get {
                return ResourceManager.GetString("ubuntuGuest", resourceCulture);
            }
        }

        internal static string UndeterminedPropertyValue {
            get {
                return ResourceManager.GetString("UndeterminedPropertyValue", resourceCulture);
            }
        }

        internal static string unixWare7Guest {
            get {
                return ResourceManager.GetString("unixWare7Guest", resourceCulture);
            }
        }

        internal static string vmkernel5Guest {
            get {
                return ResourceManager.GetString("vmkernel5Guest", resourceCulture);
            }
        }

        internal static string vmkernelGuest {
            get {
                return ResourceManager.GetString("vmkernelGuest", resourceCulture);
            }
        }

        internal static string win2000AdvServGuest {
            get {
                return ResourceManager.GetString("win2000AdvServGuest", resourceCulture);
            }
        }

        internal static string win2000ProGuest {
            get {
                return ResourceManager.GetString("win2000ProGuest", resourceCulture);
            }
        }

        internal static string win2000ServGuest {
            get {
                return ResourceManager.GetString("win2000ServGuest", resourceCulture);
            }
        }

        internal static string win31Guest {
            get {
                return ResourceManager.GetString("win31Guest", resourceCulture);
            }
        }

        internal static string win95Guest {
            get {
                return ResourceManager.GetString("win95Guest", resourceCulture);
            }
        }

        internal static string win98Guest {
            get {
                return ResourceManager.GetString("win98Guest", resourceCulture);
            }
        }

        internal static string windows7_64Guest {
            get {
                return ResourceManager.GetString("windows7_64Guest", resourceCulture);
            }
        }

        internal static string windows7Guest {
            get {
                return ResourceManager.GetString("windows7Guest", resourceCulture);
            }
        }

        internal static string windows7Server64Guest {
            get {
                return ResourceManager.GetString("windows7Server64Guest", resourceCulture);
            }
        }

        internal static string windows8_64Guest {
            get {
                return ResourceManager.GetString("windows8_64Guest", resourceCulture);
            }
        }

        internal static string windows8Guest {
            get {
                return ResourceManager.GetString("windows8Guest", resourceCulture);
            }
        }

        internal static string windows8Server64Guest {
            get {
                return ResourceManager.GetString("windows8Server64Guest", resourceCulture);
            }
        }

        internal static string windowsGuest {
            get {
                return ResourceManager.GetString("windowsGuest", resourceCulture);
            }
        }

        internal static string winLonghorn64Guest {
            get {
                return ResourceManager.GetString("winLonghorn64Guest", resourceCulture);
            }
        }

        internal static string winLonghornGuest {
            get {
                return ResourceManager.GetString("winLonghornGuest", resourceCulture);
            }
        }

        internal static string winNetBusinessGuest {
            get {
                return ResourceManager.GetString("winNetBusinessGuest", resourceCulture);
            }
        }

        internal static string winNetDatacenter64Guest {
            get {
                return ResourceManager.GetString("winNetDatacenter64Guest", resourceCulture);
            }
        }

        internal static string winNetDatacenterGuest {
            get {
                return ResourceManager.GetString("winNetDatacenterGuest", resourceCulture);
            }
        }

        internal static string winNetEnterprise64Guest {
            get {
                return ResourceManager.GetString("winNetEnterprise64Guest", resourceCulture);
            }
        }

        internal static string winNetEnterpriseGuest {
            get {
                return ResourceManager.GetString("winNetEnterpriseGuest", resourceCulture);
            }
        }

        internal static string winNetStandard64Guest {
            get {
                return ResourceManager.GetString("winNetStandard64Guest", resourceCulture);
            }
        }

        internal static string winNetStandardGuest {
            get {
                return ResourceManager.GetString("winNetStandardGuest", resourceCulture);
            }
        }

        internal static string winNetWebGuest {
            get {
                return ResourceManager.GetString("winNetWebGuest", resourceCulture);
            }
        }

        internal static string winNTGuest {
            get {
                return ResourceManager.GetString("winNTGuest", resourceCulture);
            }
        }

        internal static string winVista64Guest {
            get {
                return ResourceManager.GetString("winVista64Guest", resourceCulture);
            }
        }

        internal static string winVistaGuest {
            get {
                return ResourceManager.GetString("winVistaGuest", resourceCulture);
            }
        }

        internal static string winXPPro64Guest {
            get {
                return ResourceManager.GetString("winXPPro64Guest", resourceCulture);
            }
        }

        internal static string winXPProGuest {
            get {
                return ResourceManager.GetString("winXPProGuest", resourceCulture);
            }
        }
    }
}
