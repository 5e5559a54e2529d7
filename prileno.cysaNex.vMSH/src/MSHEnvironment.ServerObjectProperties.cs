/*
 * Converts PowerShell PSObject results into the program's model objects for scripts, server
 * features, VMM servers, error info and job steps. Each private static method looks up entries in
 * the PSObject's Properties collection by name. It copies the model's current value into a local,
 * passes that local by ref to a typed Set*FromPSPropertyInfo helper for that entry, and then
 * writes the local back to the model. Script and server-feature conversion first check the object
 * type, name and ID and return null when any check fails; VMM servers need only a name, and error
 * info and job steps have no required fields. Job steps recurse through their Children to build a
 * tree.
 */
namespace prileno.cysaNex.vMSH;


using System.Management.Automation;
using System.Collections.Generic;

public partial class MSHEnvironment : VEConnector {

	#region Set Script Properties

	/// <summary>
	/// Sets the field properties for a Script
	/// </summary>
	/// <param name="scriptPSObject">The PSObject from which to set the record's fields.</param>
	/// <returns>A script object populated with the returned values, or null if required values are missing</returns>
	private static MSHScript SetScriptProperties(PSObject scriptPSObject) {
		// Every later read looks up this collection by the exact PowerShell property name, so the
		// string key, not the compiler, is what ties each model field to its source value.
		var props = scriptPSObject.Properties;

		// The three identity values start as null so that, if a helper does not assign one, the
		// check below sees null or empty and rejects the object.
		string objectType = null;
		string name = null;
		string id = null;
		SetStringFromPSPropertyInfo(props["ObjectType"], ref objectType);
		SetStringFromPSPropertyInfo(props["Name"], ref name);
		// ID goes through the GUID-string helper rather than the plain string helper, so the id
		// handed to the constructor is whatever text that helper produces for the ID property.
		SetGuidStringFromPSPropertyInfo(props["ID"], ref id);

		// Abort if required values not present
		if (!string.Equals(objectType, "Script", System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
			return null;

		// Only name and id reach the constructor. For example, ObjectType "SCRIPT" with Name
		// "a.ps1" and an ID passes the case-insensitive check and gets here, while ObjectType
		// "Template" or an empty Name returned null above. Every other field uses the same three
		// steps: copy the model's current value into a local, let the helper update it by ref (a
		// C# property cannot be passed by ref), and assign it back. If the helper does not assign
		// the local, the model keeps its value from construction.
		var script = new MSHScript(name, id);
		string classification = script.Classification;
		SetStringFromPSPropertyInfo(props["Classification"], ref classification); script.Classification = classification;
		string cloud = script.Cloud;
		SetStringFromPSPropertyInfo(props["Cloud"], ref cloud); script.Cloud = cloud;
		string cloudId = script.CloudId;
		// CloudId, HostId, HostVolumeId, LibraryShareId and UserRoleID use the GUID-string helper,
		// while the other text fields of a script use the plain string helper.
		SetGuidStringFromPSPropertyInfo(props["CloudId"], ref cloudId); script.CloudId = cloudId;
		string description = script.Description;
		SetStringFromPSPropertyInfo(props["Description"], ref description); script.Description = description;
		string directory = script.Directory;
		SetStringFromPSPropertyInfo(props["Directory"], ref directory); script.Directory = directory;
		string familyName = script.FamilyName;
		SetStringFromPSPropertyInfo(props["FamilyName"], ref familyName); script.FamilyName = familyName;
		string fileShare = script.FileShare;
		SetStringFromPSPropertyInfo(props["FileShare"], ref fileShare); script.FileShare = fileShare;
		string hostId = script.HostId;
		SetGuidStringFromPSPropertyInfo(props["HostId"], ref hostId); script.HostId = hostId;
		string hostName = script.HostName;
		SetStringFromPSPropertyInfo(props["HostName"], ref hostName); script.HostName = hostName;
		string hostType = script.HostType;
		SetStringFromPSPropertyInfo(props["HostType"], ref hostType); script.HostType = hostType;
		string hostVolume = script.HostVolume;
		SetStringFromPSPropertyInfo(props["HostVolume"], ref hostVolume); script.HostVolume = hostVolume;
		string hostVolumeId = script.HostVolumeId;
		SetGuidStringFromPSPropertyInfo(props["HostVolumeId"], ref hostVolumeId); script.HostVolumeId = hostVolumeId;
		bool? isConfigScript = script.IsConfigScript;
		// The Is* flags are bool?, so the model can hold null for any flag that the helper does
		// not assign. That null stays distinct from false.
		SetNullableBooleanFromPSPropertyInfo(props["IsConfigScript"], ref isConfigScript); script.IsConfigScript = isConfigScript;
		bool? isINFAnswerFile = script.IsINFAnswerFile;
		SetNullableBooleanFromPSPropertyInfo(props["IsINFAnswerFile"], ref isINFAnswerFile); script.IsINFAnswerFile = isINFAnswerFile;
		bool? isOrphaned = script.IsOrphaned;
		SetNullableBooleanFromPSPropertyInfo(props["IsOrphaned"], ref isOrphaned); script.IsOrphaned = isOrphaned;
		bool? isPowershellScript = script.IsPowershellScript;
		SetNullableBooleanFromPSPropertyInfo(props["IsPowershellScript"], ref isPowershellScript); script.IsPowershellScript = isPowershellScript;
		bool? isSQLScript = script.IsSQLScript;
		SetNullableBooleanFromPSPropertyInfo(props["IsSQLScript"], ref isSQLScript); script.IsSQLScript = isSQLScript;
		bool? isXMLAnswerFile = script.IsXMLAnswerFile;
		SetNullableBooleanFromPSPropertyInfo(props["IsXMLAnswerFile"], ref isXMLAnswerFile); script.IsXMLAnswerFile = isXMLAnswerFile;
		string libraryGroup = script.LibraryGroup;
		SetStringFromPSPropertyInfo(props["LibraryGroup"], ref libraryGroup); script.LibraryGroup = libraryGroup;
		string libraryServer = script.LibraryServer;
		SetStringFromPSPropertyInfo(props["LibraryServer"], ref libraryServer); script.LibraryServer = libraryServer;
		string libraryShareId = script.LibraryShareId;
		SetGuidStringFromPSPropertyInfo(props["LibraryShareId"], ref libraryShareId); script.LibraryShareId = libraryShareId;
		string namespace_ = script.Namespace;
		SetStringFromPSPropertyInfo(props["Namespace"], ref namespace_); script.Namespace = namespace_;
		string owner = script.Owner;
		SetStringFromPSPropertyInfo(props["Owner"], ref owner); script.Owner = owner;
		string release = script.Release;
		SetStringFromPSPropertyInfo(props["Release"], ref release); script.Release = release;
		System.DateTime? releaseTime = script.ReleaseTime;
		// ReleaseTime and Size use the nullable DateTime and long helpers. Because a ref argument
		// must match the helper's parameter type exactly, changing a model property's type means
		// changing which helper is called as well.
		SetNullableDateTimeFromPSPropertyInfo(props["ReleaseTime"], ref releaseTime); script.ReleaseTime = releaseTime;
		string sharePath = script.SharePath;
		SetStringFromPSPropertyInfo(props["SharePath"], ref sharePath); script.SharePath = sharePath;
		long? size = script.Size;
		SetNullableLongFromPSPropertyInfo(props["Size"], ref size); script.Size = size;
		string state = script.State;
		SetStringFromPSPropertyInfo(props["State"], ref state); script.State = state;
		string userRole = script.UserRole;
		SetStringFromPSPropertyInfo(props["UserRole"], ref userRole); script.UserRole = userRole;
		string userRoleID = script.UserRoleID;
		SetGuidStringFromPSPropertyInfo(props["UserRoleID"], ref userRoleID); script.UserRoleID = userRoleID;
		string vMHost = script.VMHost;
		SetStringFromPSPropertyInfo(props["VMHost"], ref vMHost); script.VMHost = vMHost;

		// Past the identity check the script is always returned non-null, so callers can detect a
		// rejected PSObject only by the earlier null return.
		return script;
	}

	/// <summary>
	/// Sets the field properties for a Server Feature
	/// </summary>
	/// <param name="serverFeaturePSObject">The PSObject from which to set the record's fields.</param>
	/// <returns>A fully aetted Server Feature</returns>

	private static MSHServerFeature SetServerFeatureProperties(PSObject serverFeaturePSObject) {
		// As with scripts, every field is looked up by name in this one collection.
		var props = serverFeaturePSObject.Properties;

		// The identity gate matches the one for scripts, except that ObjectType must equal
		// "ServerFeature" ignoring case. A script PSObject passed here therefore returns null even
		// if it has a Name and an ID.
		string objectType = null;
		string name = null;
		string id = null;
		SetStringFromPSPropertyInfo(props["ObjectType"], ref objectType);
		SetStringFromPSPropertyInfo(props["Name"], ref name);
		// ID is read through the GUID-string helper, as for scripts.
		SetGuidStringFromPSPropertyInfo(props["ID"], ref id);

		// Abort if required values not present
		if (!string.Equals(objectType, "ServerFeature", System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
			return null;

		// Optional fields follow in the copy-out, update-by-ref, write-back pattern, so a feature
		// that has only ObjectType, Name and ID still comes back non-null, with the rest of its
		// fields at their constructed values.
		var serverFeature = new MSHServerFeature(name, id);
		string compatibleOS = serverFeature.CompatibleOS;
		SetStringFromPSPropertyInfo(props["CompatibleOS"], ref compatibleOS); serverFeature.CompatibleOS = compatibleOS;
		string description = serverFeature.Description;
		SetStringFromPSPropertyInfo(props["Description"], ref description); serverFeature.Description = description;
		string displayName = serverFeature.DisplayName;
		SetStringFromPSPropertyInfo(props["DisplayName"], ref displayName); serverFeature.DisplayName = displayName;
		int? numericId = serverFeature.NumericId;
		// NumericId is the only numeric field here and is read through the signed int? helper.
		SetNullableIntegerFromPSPropertyInfo(props["NumericId"], ref numericId); serverFeature.NumericId = numericId;
		string parentServerFeature = serverFeature.ParentServerFeature;
		SetStringFromPSPropertyInfo(props["ParentServerFeature"], ref parentServerFeature); serverFeature.ParentServerFeature = parentServerFeature;
		string type = serverFeature.Type;
		SetStringFromPSPropertyInfo(props["Type"], ref type); serverFeature.Type = type;

		return serverFeature;
	}

	/// <summary>
	/// Sets the field properties for a VMM Server
	/// </summary>
	/// <param name="vmmServerPSObject">The PSObject from which to set the record's fields.</param>
	/// <returns>A fully aetted VMM Server</returns>

	private static MSHVMMServer SetVMMServerProperties(PSObject vmmServerPSObject) {
		var props = vmmServerPSObject.Properties;

		// A VMM server has no ObjectType or ID check. A non-empty Name is its only requirement, so
		// any PSObject with a non-empty Name yields an object.
		string name = null;
		SetStringFromPSPropertyInfo(props["Name"], ref name);

		// Abort if required values not present
		if (string.IsNullOrEmpty(name))
			return null;

		// The constructor takes only the name. Every field after it is optional and is filled in
		// the same order-independent pattern, so the order of these reads does not affect the
		// result.
		var vmmServer = new MSHVMMServer(name);
		string activeVMMNode = vmmServer.ActiveVMMNode;
		SetStringFromPSPropertyInfo(props["ActiveVMMNode"], ref activeVMMNode); vmmServer.ActiveVMMNode = activeVMMNode;
		bool? automaticLogicalNetworkCreationEnabled = vmmServer.AutomaticLogicalNetworkCreationEnabled;
		SetNullableBooleanFromPSPropertyInfo(props["AutomaticLogicalNetworkCreationEnabled"], ref automaticLogicalNetworkCreationEnabled); vmmServer.AutomaticLogicalNetworkCreationEnabled = automaticLogicalNetworkCreationEnabled;
		bool? automaticVirtualNetworkCreationEnabled = vmmServer.AutomaticVirtualNetworkCreationEnabled;
		SetNullableBooleanFromPSPropertyInfo(props["AutomaticVirtualNetworkCreationEnabled"], ref automaticVirtualNetworkCreationEnabled); vmmServer.AutomaticVirtualNetworkCreationEnabled = automaticVirtualNetworkCreationEnabled;
		string backupLogicalNetworkMatchOption = vmmServer.BackupLogicalNetworkMatchOption;
		SetStringFromPSPropertyInfo(props["BackupLogicalNetworkMatchOption"], ref backupLogicalNetworkMatchOption); vmmServer.BackupLogicalNetworkMatchOption = backupLogicalNetworkMatchOption;
		bool? cEIPOptIn = vmmServer.CEIPOptIn;
		SetNullableBooleanFromPSPropertyInfo(props["CEIPOptIn"], ref cEIPOptIn); vmmServer.CEIPOptIn = cEIPOptIn;
		string channel = vmmServer.Channel;
		SetStringFromPSPropertyInfo(props["Channel"], ref channel); vmmServer.Channel = channel;
		string companyName = vmmServer.CompanyName;
		SetStringFromPSPropertyInfo(props["CompanyName"], ref companyName); vmmServer.CompanyName = companyName;
		string[] connectedUserGroups = vmmServer.ConnectedUserGroups;
		// ConnectedUserGroups, FailoverVMMNodes and ManagedComputer are string arrays read through
		// the array helper. The local starts as the model's current array reference, and whatever
		// array the helper leaves in it is what the model then holds.
		SetStringArrayFromPSPropertyInfo(props["ConnectedUserGroups"], ref connectedUserGroups); vmmServer.ConnectedUserGroups = connectedUserGroups;
		string connectedUserName = vmmServer.ConnectedUserName;
		SetStringFromPSPropertyInfo(props["ConnectedUserName"], ref connectedUserName); vmmServer.ConnectedUserName = connectedUserName;
		string databaseInstanceName = vmmServer.DatabaseInstanceName;
		SetStringFromPSPropertyInfo(props["DatabaseInstanceName"], ref databaseInstanceName); vmmServer.DatabaseInstanceName = databaseInstanceName;
		string databaseName = vmmServer.DatabaseName;
		SetStringFromPSPropertyInfo(props["DatabaseName"], ref databaseName); vmmServer.DatabaseName = databaseName;
		string databaseServerName = vmmServer.DatabaseServerName;
		SetStringFromPSPropertyInfo(props["DatabaseServerName"], ref databaseServerName); vmmServer.DatabaseServerName = databaseServerName;
		string databaseVersion = vmmServer.DatabaseVersion;
		SetStringFromPSPropertyInfo(props["DatabaseVersion"], ref databaseVersion); vmmServer.DatabaseVersion = databaseVersion;
		int? evaluationDaysLeft = vmmServer.EvaluationDaysLeft;
		// EvaluationDaysLeft and Port use the signed int? helper, whereas the frequency and
		// default-port fields further down use the unsigned uint? helper.
		SetNullableIntegerFromPSPropertyInfo(props["EvaluationDaysLeft"], ref evaluationDaysLeft); vmmServer.EvaluationDaysLeft = evaluationDaysLeft;
		string[] failoverVMMNodes = vmmServer.FailoverVMMNodes;
		SetStringArrayFromPSPropertyInfo(props["FailoverVMMNodes"], ref failoverVMMNodes); vmmServer.FailoverVMMNodes = failoverVMMNodes;
		bool? forOnBehalfOf = vmmServer.ForOnBehalfOf;
		SetNullableBooleanFromPSPropertyInfo(props["ForOnBehalfOf"], ref forOnBehalfOf); vmmServer.ForOnBehalfOf = forOnBehalfOf;
		string fQDN = vmmServer.FQDN;
		// FQDN and FullyQualifiedDomainName come from two separate PowerShell properties into two
		// separate fields, and neither is derived from the other here.
		SetStringFromPSPropertyInfo(props["FQDN"], ref fQDN); vmmServer.FQDN = fQDN;
		string fullyQualifiedDomainName = vmmServer.FullyQualifiedDomainName;
		SetStringFromPSPropertyInfo(props["FullyQualifiedDomainName"], ref fullyQualifiedDomainName); vmmServer.FullyQualifiedDomainName = fullyQualifiedDomainName;
		bool? isConnected = vmmServer.IsConnected;
		SetNullableBooleanFromPSPropertyInfo(props["IsConnected"], ref isConnected); vmmServer.IsConnected = isConnected;
		bool? isEvaluationVersion = vmmServer.IsEvaluationVersion;
		SetNullableBooleanFromPSPropertyInfo(props["IsEvaluationVersion"], ref isEvaluationVersion); vmmServer.IsEvaluationVersion = isEvaluationVersion;
		bool? isHighlyAvailable = vmmServer.IsHighlyAvailable;
		SetNullableBooleanFromPSPropertyInfo(props["IsHighlyAvailable"], ref isHighlyAvailable); vmmServer.IsHighlyAvailable = isHighlyAvailable;
		bool? libraryRefresherEnabled = vmmServer.LibraryRefresherEnabled;
		SetNullableBooleanFromPSPropertyInfo(props["LibraryRefresherEnabled"], ref libraryRefresherEnabled); vmmServer.LibraryRefresherEnabled = libraryRefresherEnabled;
		uint? libraryRefresherFrequency = vmmServer.LibraryRefresherFrequency;
		// LibraryRefresherFrequency, VMConnectDefaultPort and VMRCDefaultPort are uint? and go
		// through the unsigned helper. Switching one to int would require the signed helper,
		// because the ref local's type must match exactly.
		SetNullableUIntegerFromPSPropertyInfo(props["LibraryRefresherFrequency"], ref libraryRefresherFrequency); vmmServer.LibraryRefresherFrequency = libraryRefresherFrequency;
		string licenseType = vmmServer.LicenseType;
		SetStringFromPSPropertyInfo(props["LicenseType"], ref licenseType); vmmServer.LicenseType = licenseType;
		string logicalNetworkMatchOption = vmmServer.LogicalNetworkMatchOption;
		SetStringFromPSPropertyInfo(props["LogicalNetworkMatchOption"], ref logicalNetworkMatchOption); vmmServer.LogicalNetworkMatchOption = logicalNetworkMatchOption;
		string[] managedComputer = vmmServer.ManagedComputer;
		SetStringArrayFromPSPropertyInfo(props["ManagedComputer"], ref managedComputer); vmmServer.ManagedComputer = managedComputer;
		string minimumSupportedAgentVersion = vmmServer.MinimumSupportedAgentVersion;
		SetStringFromPSPropertyInfo(props["MinimumSupportedAgentVersion"], ref minimumSupportedAgentVersion); vmmServer.MinimumSupportedAgentVersion = minimumSupportedAgentVersion;
		string minimumSupportedGuestAgentVersion = vmmServer.MinimumSupportedGuestAgentVersion;
		SetStringFromPSPropertyInfo(props["MinimumSupportedGuestAgentVersion"], ref minimumSupportedGuestAgentVersion); vmmServer.MinimumSupportedGuestAgentVersion = minimumSupportedGuestAgentVersion;
		string opsMgrServer = vmmServer.OpsMgrServer;
		SetStringFromPSPropertyInfo(props["OpsMgrServer"], ref opsMgrServer); vmmServer.OpsMgrServer = opsMgrServer;
		int? port = vmmServer.Port;
		SetNullableIntegerFromPSPropertyInfo(props["Port"], ref port); vmmServer.Port = port;
		string productID = vmmServer.ProductID;
		SetStringFromPSPropertyInfo(props["ProductID"], ref productID); vmmServer.ProductID = productID;
		string productVersion = vmmServer.ProductVersion;
		SetStringFromPSPropertyInfo(props["ProductVersion"], ref productVersion); vmmServer.ProductVersion = productVersion;
		string profile = vmmServer.Profile;
		SetStringFromPSPropertyInfo(props["Profile"], ref profile); vmmServer.Profile = profile;
		string qFEDatabaseVersion = vmmServer.QFEDatabaseVersion;
		SetStringFromPSPropertyInfo(props["QFEDatabaseVersion"], ref qFEDatabaseVersion); vmmServer.QFEDatabaseVersion = qFEDatabaseVersion;
		string serverInterfaceVersion = vmmServer.ServerInterfaceVersion;
		SetStringFromPSPropertyInfo(props["ServerInterfaceVersion"], ref serverInterfaceVersion); vmmServer.ServerInterfaceVersion = serverInterfaceVersion;
		string userName = vmmServer.UserName;
		SetStringFromPSPropertyInfo(props["UserName"], ref userName); vmmServer.UserName = userName;
		string userRole = vmmServer.UserRole;
		SetStringFromPSPropertyInfo(props["UserRole"], ref userRole); vmmServer.UserRole = userRole;
		string userRoleId = vmmServer.UserRoleId;
		// UserRoleId is the only VMM server field read through the GUID-string helper; every other
		// text field uses the plain string helper.
		SetGuidStringFromPSPropertyInfo(props["UserRoleId"], ref userRoleId); vmmServer.UserRoleId = userRoleId;
		uint? vMConnectDefaultPort = vmmServer.VMConnectDefaultPort;
		SetNullableUIntegerFromPSPropertyInfo(props["VMConnectDefaultPort"], ref vMConnectDefaultPort); vmmServer.VMConnectDefaultPort = vMConnectDefaultPort;
		string vMMServiceAccount = vmmServer.VMMServiceAccount;
		SetStringFromPSPropertyInfo(props["VMMServiceAccount"], ref vMMServiceAccount); vmmServer.VMMServiceAccount = vMMServiceAccount;
		string vMRCAccessAccount = vmmServer.VMRCAccessAccount;
		SetStringFromPSPropertyInfo(props["VMRCAccessAccount"], ref vMRCAccessAccount); vmmServer.VMRCAccessAccount = vMRCAccessAccount;
		uint? vMRCDefaultPort = vmmServer.VMRCDefaultPort;
		SetNullableUIntegerFromPSPropertyInfo(props["VMRCDefaultPort"], ref vMRCDefaultPort); vmmServer.VMRCDefaultPort = vMRCDefaultPort;

		// Returned whenever Name was non-empty.
		return vmmServer;
	}

	/// <summary>
	/// Sets the field properties for a Error Info
	/// </summary>
	/// <param name="errorInfoPSObject">The PSObject from which to set the record's fields.</param>
	/// <returns>A fully aetted Error Info</returns>

	private static MSHErrorInfo SetErrorInfoProperties(PSObject errorInfoPSObject) {
		var props = errorInfoPSObject.Properties;

		// Error info has no required fields and no early return, so this method returns a new
		// object for any PSObject it is given. Fields the helpers do not assign keep their
		// constructed values.
		var errorInfo = new MSHErrorInfo();
		string cloudProblem = errorInfo.CloudProblem;
		SetStringFromPSPropertyInfo(props["CloudProblem"], ref cloudProblem); errorInfo.CloudProblem = cloudProblem;
		string code = errorInfo.Code;
		SetStringFromPSPropertyInfo(props["Code"], ref code); errorInfo.Code = code;
		string cSMMessageString = errorInfo.CSMMessageString;
		SetStringFromPSPropertyInfo(props["CSMMessageString"], ref cSMMessageString); errorInfo.CSMMessageString = cSMMessageString;
		int? detailedCode = errorInfo.DetailedCode;
		// DetailedCode is int? and DisplayableErrorCode is uint?, read through the signed and
		// unsigned helpers, while Code, DetailedErrorCode and ErrorCodeString stay text.
		SetNullableIntegerFromPSPropertyInfo(props["DetailedCode"], ref detailedCode); errorInfo.DetailedCode = detailedCode;
		string detailedErrorCode = errorInfo.DetailedErrorCode;
		SetStringFromPSPropertyInfo(props["DetailedErrorCode"], ref detailedErrorCode); errorInfo.DetailedErrorCode = detailedErrorCode;
		string detailedSource = errorInfo.DetailedSource;
		SetStringFromPSPropertyInfo(props["DetailedSource"], ref detailedSource); errorInfo.DetailedSource = detailedSource;
		uint? displayableErrorCode = errorInfo.DisplayableErrorCode;
		SetNullableUIntegerFromPSPropertyInfo(props["DisplayableErrorCode"], ref displayableErrorCode); errorInfo.DisplayableErrorCode = displayableErrorCode;
		string errorCodeString = errorInfo.ErrorCodeString;
		SetStringFromPSPropertyInfo(props["ErrorCodeString"], ref errorCodeString); errorInfo.ErrorCodeString = errorCodeString;
		string errorType = errorInfo.ErrorType;
		SetStringFromPSPropertyInfo(props["ErrorType"], ref errorType); errorInfo.ErrorType = errorType;
		string exceptionDetails = errorInfo.ExceptionDetails;
		SetStringFromPSPropertyInfo(props["ExceptionDetails"], ref exceptionDetails); errorInfo.ExceptionDetails = exceptionDetails;
		bool? isConditionallyTerminating = errorInfo.IsConditionallyTerminating;
		// The IsConditionallyTerminating, IsTerminating, IsSuccess and other flags are read
		// independently of one another; nothing here reconciles them.
		SetNullableBooleanFromPSPropertyInfo(props["IsConditionallyTerminating"], ref isConditionallyTerminating); errorInfo.IsConditionallyTerminating = isConditionallyTerminating;
		bool? isDeploymentBlocker = errorInfo.IsDeploymentBlocker;
		SetNullableBooleanFromPSPropertyInfo(props["IsDeploymentBlocker"], ref isDeploymentBlocker); errorInfo.IsDeploymentBlocker = isDeploymentBlocker;
		bool? isMomAlert = errorInfo.IsMomAlert;
		SetNullableBooleanFromPSPropertyInfo(props["IsMomAlert"], ref isMomAlert); errorInfo.IsMomAlert = isMomAlert;
		bool? isSuccess = errorInfo.IsSuccess;
		SetNullableBooleanFromPSPropertyInfo(props["IsSuccess"], ref isSuccess); errorInfo.IsSuccess = isSuccess;
		bool? isTerminating = errorInfo.IsTerminating;
		SetNullableBooleanFromPSPropertyInfo(props["IsTerminating"], ref isTerminating); errorInfo.IsTerminating = isTerminating;
		Dictionary<string, string> messageParameters = errorInfo.MessageParameters;
		// MessageParameters is filled by the hashtable helper into a Dictionary<string, string>.
		// The local starts as the model's current dictionary, so that reference is kept if the
		// helper does not assign a new one.
		SetHashtableFromPSPropertyInfo(props["MessageParameters"], ref messageParameters); errorInfo.MessageParameters = messageParameters;
		string momAlertSeverity = errorInfo.MomAlertSeverity;
		SetStringFromPSPropertyInfo(props["MomAlertSeverity"], ref momAlertSeverity); errorInfo.MomAlertSeverity = momAlertSeverity;
		string problem = errorInfo.Problem;
		SetStringFromPSPropertyInfo(props["Problem"], ref problem); errorInfo.Problem = problem;
		string recommendedAction = errorInfo.RecommendedAction;
		SetStringFromPSPropertyInfo(props["RecommendedAction"], ref recommendedAction); errorInfo.RecommendedAction = recommendedAction;
		string recommendedActionCLI = errorInfo.RecommendedActionCLI;
		SetStringFromPSPropertyInfo(props["RecommendedActionCLI"], ref recommendedActionCLI); errorInfo.RecommendedActionCLI = recommendedActionCLI;
		bool? showDetailedError = errorInfo.ShowDetailedError;
		SetNullableBooleanFromPSPropertyInfo(props["ShowDetailedError"], ref showDetailedError); errorInfo.ShowDetailedError = showDetailedError;

		// The error info is always returned, whatever properties the PSObject carried.
		return errorInfo;
	}

	/// <summary>
	/// Sets the field properties for a Job Step
	/// </summary>
	/// <param name="jobStepPSObject">The PSObject from which to set the record's fields.</param>
	/// <returns>A fully aetted Job Step</returns>

	private static MSHJobStep SetJobStepProperties(PSObject jobStepPSObject) {
		var props = jobStepPSObject.Properties;

		// Like error info, a job step has no required fields, and this method has no null return
		// of its own.
		var jobStep = new MSHJobStep();
		// Children are read only when the property exists, its value is a PSObject, and that
		// PSObject wraps an ArrayList. Any other shape, such as a missing property or a different
		// collection type, leaves Children as constructed. The null test comes first, so Value is
		// never read on a missing property.
		if (props["Children"] != null && props["Children"].Value is PSObject && ((PSObject)props["Children"].Value).BaseObject is System.Collections.ArrayList) {
			// The ArrayList is taken from the wrapper's BaseObject, so the loop walks the
			// underlying list rather than the PSObject.
			var children = (System.Collections.ArrayList)((PSObject)props["Children"].Value).BaseObject;
			// Children are converted in list order, and each one goes back through this method, so
			// a nested tree of job steps is built depth-first. The recursion is as deep as the
			// nesting.
			foreach (var child in children) {
				// Entries that are not PSObjects are skipped without error, so a mixed list yields
				// only its PSObject children.
				if (child is PSObject) {
					var childJobStep = SetJobStepProperties((PSObject)child);
					if (childJobStep != null) {
						// The list is created at the first converted child. If no child is
						// converted, Children keeps whatever value it had from construction.
						if (jobStep.Children == null)
							jobStep.Children = new List<MSHJobStep>();
						jobStep.Children.Add(childJobStep);
					}
				}
			}
		}
		// The step's own fields are filled after its children, using the same copy-out,
		// update-by-ref, write-back pattern as the other methods.
		string description = jobStep.Description;
		SetStringFromPSPropertyInfo(props["Description"], ref description); jobStep.Description = description;
		System.DateTime? endTime = jobStep.EndTime;
		SetNullableDateTimeFromPSPropertyInfo(props["EndTime"], ref endTime); jobStep.EndTime = endTime;
		string jOBID = jobStep.JobID;
		// JobID is taken from the PowerShell property named Job, not JobID, and is passed through
		// the GUID-string helper.
		SetGuidStringFromPSPropertyInfo(props["Job"], ref jOBID); jobStep.JobID = jOBID;
		string name = jobStep.Name;
		SetStringFromPSPropertyInfo(props["Name"], ref name); jobStep.Name = name;
		string progress = jobStep.Progress;
		SetStringFromPSPropertyInfo(props["Progress"], ref progress); jobStep.Progress = progress;
		int? progressValue = jobStep.ProgressValue;
		// ProgressValue is read as int? beside the Progress text, and StartTime and EndTime go
		// through the nullable DateTime helper.
		SetNullableIntegerFromPSPropertyInfo(props["ProgressValue"], ref progressValue); jobStep.ProgressValue = progressValue;
		System.DateTime? startTime = jobStep.StartTime;
		SetNullableDateTimeFromPSPropertyInfo(props["StartTime"], ref startTime); jobStep.StartTime = startTime;
		string status = jobStep.Status;
		SetStringFromPSPropertyInfo(props["Status"], ref status); jobStep.Status = status;
		string statusString = jobStep.StatusString;
		SetStringFromPSPropertyInfo(props["StatusString"], ref statusString); jobStep.StatusString = statusString;

		// The step is returned with its whole subtree attached.
		return jobStep;
	}


	#endregion Set Script Properties

}
