/*
 * Numeric keys for stored settings, grouped in ranges: environment 1–7, template settings 101–175,
 * SCVMM settings 180–188, client/server 201–207, a library key at 301, template creation steps
 * 1001–1052 and guest customization 1500–1538. Several names are aliases that reuse another name's
 * value, so both spell one key. The enum is int-backed, which is why values above 255 fit, unlike
 * the byte-backed enums beside it. A new member must take an unused value in its group, since a
 * repeated value silently becomes another alias.
 */
namespace prileno.cysaNex
{
	public enum VESettings
	{
		// General Settings, Environment related
		None = 0,
		/// <summary>
		/// Zero is None, so default(VESettings) selects no setting; the environment values then run
		/// 1–7 without gaps.
		/// </summary>
		EnvironmentNameAddress = 1,
		EnvironmentAccountUsername = 2,
		EnvironmentAccountPassword = 3,
		EnvironmentPort = 4,
		EnvironmentObjectType = 5,
		EnvironmentObjectIdentifier = 6,
		EnvironmentObjectEnvironmentID = 7,

		// General Settings, VMware VM Template (Wizard) related
		TemplateEnvironmentID = 101,
		TemplateVMIdentifier = 102,
		TemplateHostIdentifier = 103,
		TemplateResourcePoolIdentifier = 104,
		TemplateNetworkIdentifier = 105,
		TemplateVMFolderIdentifier = 106,
		TemplateClusterIdentifier = 107,
		TemplateDatacenterIdentifier = 108,
		TemplateDatastoreIdentifier = 109,
		/// <summary>
		/// Names 151–158 list the same objects in the same order as identifiers 102–109, so host
		/// identifier 103 pairs with host name 152; the environment name comes last at 159 against
		/// identifier 101.
		/// </summary>
		TemplateVMName = 151,
		TemplateHostName = 152,
		TemplateResourcePoolName = 153,
		TemplateNetworkName = 154,
		TemplateVMFolderName = 155,
		TemplateClusterName = 156,
		TemplateDatacenterName = 157,
		TemplateDatastoreName = 158,
		TemplateEnvironmentName = 159,
		TemplatePowerOnByCreate = 160,
		TemplateHardDiskFormatID = 161,
		TemplateHardDiskFormatTitle = 162,
		TemplateEnableWakeOnLan = 163,
		TemplateUseMACAddress = 164,
		/// <summary>
		/// Four consecutive slots, 165–168, one per network controller; the aliases below cover
		/// identifier, name, wake-on-LAN and MAC, not these.
		/// </summary>
		CloneTemplateNetworkController1 = 165,
		CloneTemplateNetworkController2 = 166,
		CloneTemplateNetworkController3 = 167,
		CloneTemplateNetworkController4 = 168,
		CloneTemplateUseSameNetworksAsSource = 169,
		TemplateDatastoreType = 170,
		TemplateClusterType = 171,
		TemplateVMType = 172,
		TemplateHostType = 173,
		TemplateVMFolderDisplayName = 174,
		TemplateResourcePoolType = 175,
		/// <summary>
		/// Aliases: CloneTemplateNetworkIdentifier is 105, the same key as
		/// TemplateNetworkIdentifier, so writing one overwrites what the other reads, and
		/// converting 105 to text may give either name.
		/// </summary>
		CloneTemplateNetworkIdentifier = TemplateNetworkIdentifier,
		CloneTemplateNetworkName = TemplateNetworkName,
		CloneTemplateWakeOnLanEnabled = TemplateEnableWakeOnLan,
		CloneTemplateUseMACAddress = TemplateUseMACAddress,

		// General Settings, SCVMM VM Template (Wizard) related
		SCVMMStoreInLibrary = 180,
		SCVMMFilePath = 181,
		SCVMMAddPathToList = 182,
		SCVMMPinToPath = 183,
		/// <summary>
		/// VEVersion sits at 184 inside the SCVMM run, so 180–188 has no free slot.
		/// </summary>
		VEVersion = 184,
		SCVMMBlockDynamicOptimization = 185,
		SCVMMStartAction = 186,
		SCVMMStopAction = 187,
		SCVMMDelayStartSeconds = 188,

		// General Settings, Client/Server specific
		ClientServerEnvironmentID = 201,
		ClientServerVMIdentifier = 202,
		ClientServerCreateTaskID = 203,
		ClientServerCreateTaskFollowUpScript = 204,
		ClientServerCreateTaskFollowUpID = 205,
		ClientServerCreateTaskFollowUpDescription = 206,
		ClientServerCreateTaskSuccessEvent = 207,
		/// <summary>
		/// Alias of 204: the follow-up script is one key under both names.
		/// </summary>
		MSHRunningTaskFollowUpScript = ClientServerCreateTaskFollowUpScript,

		// General Settings, Standard Library specific
		ResourceStoreDatacenterIdentifier = 301,

		// Template Settings, VMware VM Template (Wizard) step 1 - select source attributes
		CreateTemplateEnvironmentID = 1001,
		CreateTemplateEnvironmentName = 1002,
		/// <summary>
		/// Step 1 alternates identifier and name, each identifier odd and its name the next even
		/// value: host 1003 and 1004, datastore 1013 and 1014.
		/// </summary>
		CreateTemplateHostIdentifier = 1003,
		CreateTemplateHostName = 1004,
		CreateTemplateResourcePoolIdentifier = 1005,
		CreateTemplateResourcePoolName = 1006,
		CreateTemplateVMFolderIdentifier = 1007,
		CreateTemplateVMFolderName = 1008,
		CreateTemplateClusterIdentifier = 1009,
		CreateTemplateClusterName = 1010,
		CreateTemplateDatacenterIdentifier = 1011,
		CreateTemplateDatacenterName = 1012,
		CreateTemplateDatastoreIdentifier = 1013,
		CreateTemplateDatastoreName = 1014,

		// Template Settings, VMware VM Template (Wizard) step 2 - select template attributes
		CreateTemplateGuestType = 1015,
		CreateTemplateGuestID = 1016,
		CreateTemplateAlternateGuestName = 1017,
		/// <summary>
		/// The x_ entries still hold 1018–1020, so the values after them keep their numbers.
		/// </summary>
		x_CreateTemplateHardDiskFormat = 1018,
		x_CreateTemplateClusterFaultTolerance = 1019,
		x_CreateTemplateVirtualDiskCapacityInKB = 1020,
		CreateTemplateVirtualProcessors = 1021,
		CreateTemplateMemoryinMB = 1022,
		CreateTemplateSCSIControllerType = 1023,
		CreateTemplateVirtualDiskOption = 1024,
		CreateTemplatePowerOnAfterCreate = 1025,
		CreateTemplateConvertToTemplateAfterCreate = 1026,
		CreateTemplateUseDefaultNetworkController = 1027,
		/// <summary>
		/// Controllers 1–4 are consecutive at 1028–1031, as are disks 1–4 at 1043–1046.
		/// </summary>
		CreateTemplateNetworkController1 = 1028,
		CreateTemplateNetworkController2 = 1029,
		CreateTemplateNetworkController3 = 1030,
		CreateTemplateNetworkController4 = 1031,
		CreateTemplateIsCustomConfiguration = 1032,
		CreateTemplatevQARouterName = 1033,
		CreateTemplatevQARouterDBIndex = 1034,
		CreateTemplateCreateDirectly = 1035,
		CreateTemplateSettings = 1036,
		CreateTemplateVideoRAMIsCustomized = 1037,
		CreateTemplateVideoRAM = 1038,
		CreateTemplateUseDefaultVideoCardSettings = 1039,
		CreateTemplateAttachFloppy = 1040,
		CreateTemplateCDRomType = 1041,
		CreateTemplateAddSCSIController = 1042,
		CreateTemplateDisk1 = 1043,
		CreateTemplateDisk2 = 1044,
		CreateTemplateDisk3 = 1045,
		CreateTemplateDisk4 = 1046,
		CreateTemplateClusterType = 1047,
		CreateTemplateCoresPerSocket = 1048,
		CreateTemplateDatastoreType = 1049,
		CreateTemplateHostType = 1050,
		CreateTemplateVMFolderDisplayName = 1051,
		CreateTemplateResourcePoolType = 1052,

		// Guest Customization settings, used in forms views
		GuestCustomizationOsFamily = 1500,
		GuestCustomizationCustomizeGuestOS = 1501,
		GuestCustomizationRegisteredOwnerName = 1502,
		GuestCustomizationRegisteredOwnerOrganization = 1503,
		GuestCustomizationProductKey = 1504,
		GuestCustomizationIncludeServerLicenseMode = 1505,
		GuestCustomizationServerLicenseMode = 1506, // perSeat or perServer
		GuestCustomizationMaximumUserConnections = 1507,
		GuestCustomizationTimeZone = 1508,
		GuestCustomizationComputerName = 1509,
		GuestCustomizationComputerNamingMode = 1510, // UseVirtualMachineName or UseComputerName
		GuestCustomizationAdminPassword = 1511,
		GuestCustomizationAutoLogon = 1512,
		GuestCustomizationAutoLogonNumber = 1513,
		GuestCustomizationRunOnceCommands = 1514,
		GuestCustomizationWorkgroupToJoin = 1515,
		GuestCustomizationDomainToJoin = 1516,
		GuestCustomizationDomainAdminName = 1517,
		GuestCustomizationDomainAdminPassword = 1518,
		GuestCustomizationGenerateNewComputerSid = 1519,
		GuestCustomizationObtainIPAddress = 1520,
		GuestCustomizationObtainDNSServerAddress = 1521,
		GuestCustomizationPreferredDNSServerAddress = 1522,
		GuestCustomizationAlternateDNSServerAddress = 1523,
		GuestCustomizationDomainJoinOrganizationalUnit = 1524,
		GuestCustomizationUnattendSettings = 1525,
		GuestCustomizationSysprepScriptSharePath = 1526,
		GuestCustomizationAdmin = 1527,
		/// <summary>
		/// From here the credential settings come in pairs, a value then its Id one higher:
		/// AdminPasswordRunAsAccount at 1528 with its Id at 1529, up to OperatingSystem at 1534 and
		/// 1535.
		/// </summary>
		GuestCustomizationAdminPasswordRunAsAccount = 1528,
		GuestCustomizationAdminPasswordRunAsAccountId = 1529,
		GuestCustomizationJoinDomainRunAsAccount = 1530,
		GuestCustomizationJoinDomainRunAsAccountId = 1531,
		GuestCustomizationAutoLogonCredential = 1532,
		GuestCustomizationAutoLogonCredentialId = 1533,
		GuestCustomizationOperatingSystem = 1534,
		GuestCustomizationOperatingSystemId = 1535,
		GuestCustomizationUseProductKeyOffTemplate = 1536,
		GuestCustomizationAdminCredentialTypeToUse = 1537, // For admin password setting
		GuestCustomizationJoinDomainCredentialTypeToUse = 1538// For join domain credentials
	}
}
