namespace prileno.My.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The PowerShell commands the Hyper-V back end sends to the VMM server.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("prileno.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string PSSC_DiscardSavedState_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_DiscardSavedState_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_AllOperatingSystems {
            get {
                return ResourceManager.GetString("PSSC_Get_AllOperatingSystems", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_COMPortsOfTemplate_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_COMPortsOfTemplate_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_COMPortsOfVM_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_COMPortsOfVM_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_DVDDrivesOfTemplate_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_DVDDrivesOfTemplate_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_DVDDrivesOfVM_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_DVDDrivesOfVM_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_NetworkAdaptersOfTemplate_ByID {
            get {
                return ResourceManager.GetString("PSSC_Get_NetworkAdaptersOfTemplate_ByID", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_NetworkAdaptersOfVM_ByID {
            get {
                return ResourceManager.GetString("PSSC_Get_NetworkAdaptersOfVM_ByID", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_SCSIAdaptersOfTemplate_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_SCSIAdaptersOfTemplate_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_SCSIAdaptersOfVM_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_SCSIAdaptersOfVM_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_SubFoldersOfLibraryServer {
            get {
                return ResourceManager.GetString("PSSC_Get_SubFoldersOfLibraryServer", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_SubFoldersOfVMHost {
            get {
                return ResourceManager.GetString("PSSC_Get_SubFoldersOfVMHost", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_Template_ByID_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_Template_ByID_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_Template_ByName_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_Template_ByName_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_Template_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_Template_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VMHostVolume {
            get {
                return ResourceManager.GetString("PSSC_Get_VMHostVolume", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VM_ByID {
            get {
                return ResourceManager.GetString("PSSC_Get_VM_ByID", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VM_ByID_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_VM_ByID_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VM_ByName {
            get {
                return ResourceManager.GetString("PSSC_Get_VM_ByName", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VM_ByName_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_VM_ByName_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_Get_VM_Select {
            get {
                return ResourceManager.GetString("PSSC_Get_VM_Select", resourceCulture);
            }
        }
        
        internal static string PSSC_ImportModule {
            get {
                return ResourceManager.GetString("PSSC_ImportModule", resourceCulture);
            }
        }
        
        internal static string PSSC_Read_GuestInfo {
            get {
                return ResourceManager.GetString("PSSC_Read_GuestInfo", resourceCulture);
            }
        }
        
        internal static string PSSC_Read_SCVirtualMachineByID {
            get {
                return ResourceManager.GetString("PSSC_Read_SCVirtualMachineByID", resourceCulture);
            }
        }
        
        internal static string PSSC_Reboot_VM_ByID_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Reboot_VM_ByID_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Reboot_VM_ByName_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Reboot_VM_ByName_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Reset_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Reset_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Resume_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Resume_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_SaveState_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_SaveState_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Shutdown_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Shutdown_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Start_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Start_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Stop_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Stop_VM_Asynchron", resourceCulture);
            }
        }
        
        internal static string PSSC_Suspend_VM_Asynchron {
            get {
                return ResourceManager.GetString("PSSC_Suspend_VM_Asynchron", resourceCulture);
            }
        }
    }
}
