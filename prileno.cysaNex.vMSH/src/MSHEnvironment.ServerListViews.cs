/*
 * Converts PowerShell query results into this environment's model objects and answers several
 * VEConnector overrides. The public queries first make sure m_PowerShellHelper can be used,
 * calling ConnectEnvironment when it is null or reports PowerShell as unavailable. They then run a
 * command text taken from the resources, with caller values escaped by EscapeForPowerShellString
 * and merged in by string.Format. Each returned PSObject goes to a static Set...Properties
 * converter, which reads named properties through typed helpers and either fills a new object or
 * returns null; the callers shown here drop those nulls. A nested collection is read only when it
 * arrives as a PSObject wrapping an ArrayList. Several overrides return fixed results, and
 * GetReadableSCVMMError turns a code in parentheses into a resource message.
 */
namespace prileno.cysaNex.vMSH
{
    public partial class MSHEnvironment : VEConnector
    {
        #region "ServerListViews"

        /// <summary>
        /// Property-name keys gathered in one place; each constant's value is spelled exactly like
        /// its name, so renaming a constant alone does not change the key it stands for.
        /// </summary>
        private class GuestInfoKeys
        {
            public const string CSDVersion = "CSDVersion";
            public const string FullyQualifiedDomainName = "FullyQualifiedDomainName";
            public const string IntegrationServicesVersion = "IntegrationServicesVersion";
            public const string NetworkAddressIPv4 = "NetworkAddressIPv4";
            public const string NetworkAddressIPv6 = "NetworkAddressIPv6";
            public const string OSBuildNumber = "OSBuildNumber";
            public const string OSEditionId = "OSEditionId";
            public const string OSMajorVersion = "OSMajorVersion";
            public const string OSMinorVersion = "OSMinorVersion";
            public const string OSName = "OSName";
            public const string OSPlatformId = "OSPlatformId";
            public const string OSSignature = "OSSignature";
            public const string OSVendor = "OSVendor";
            public const string OSVersion = "OSVersion";
            public const string ProcessorArchitecture = "ProcessorArchitecture";
            public const string ProductType = "ProductType";
            public const string RDPAddressIPv4 = "RDPAddressIPv4";
            public const string RDPAddressIPv6 = "RDPAddressIPv6";
            public const string ServicePackMajor = "ServicePackMajor";
            public const string ServicePackMinor = "ServicePackMinor";
            public const string SuiteMask = "SuiteMask";
        }

        /// <summary>
        /// Builds an MSHJob from a job PSObject one property at a time, recursing into step, error
        /// and server converters for the nested objects. A property that is missing, or that has an
        /// unexpected shape, leaves the new job's field as constructed rather than failing the
        /// whole conversion.
        /// </summary>
        private static MSHJob SetJobProperties(System.Management.Automation.PSObject jobPSObject)
        {
            System.Management.Automation.PSMemberInfoCollection<System.Management.Automation.PSPropertyInfo> jobProperties = jobPSObject.Properties;
            MSHJob newMSHJob = new MSHJob();

            // AdditionalMessages is read only when it is a PSObject whose BaseObject is an
            // ArrayList; any other collection shape is ignored, and so are list entries that are
            // not PSObjects.
            if ((jobProperties["AdditionalMessages"] != null) && (jobProperties["AdditionalMessages"].Value is System.Management.Automation.PSObject))
            {
                System.Management.Automation.PSObject additionalMessagesPSObject = (System.Management.Automation.PSObject)jobProperties["AdditionalMessages"].Value;
                if (additionalMessagesPSObject.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList additionalMessagesList = (System.Collections.ArrayList)additionalMessagesPSObject.BaseObject;
                    foreach (object additionalMessageVariant in additionalMessagesList)
                    {
                        if (additionalMessageVariant is System.Management.Automation.PSObject)
                        {
                            MSHErrorInfo newMSHErrorInfo = SetErrorInfoProperties((System.Management.Automation.PSObject)additionalMessageVariant);
                            if (newMSHErrorInfo != null)
                            {
                                // The list is created only when the first message converts
                                // successfully, so a job with no usable messages keeps whatever
                                // AdditionalMessages value the new MSHJob started with.
                                if (newMSHJob.AdditionalMessages == null)
                                {
                                    newMSHJob.AdditionalMessages = new System.Collections.Generic.List<MSHErrorInfo>();
                                }

                                newMSHJob.AdditionalMessages.Add(newMSHErrorInfo);
                            }
                        }
                    }
                }
            }

            // Pattern used for every scalar below: the current field value is passed by ref and
            // whatever the helper leaves in it is written back, so the constructor's default
            // survives unless the helper assigns a new value.
            string stringValue = newMSHJob.CmdletName;
            SetStringFromPSPropertyInfo(jobProperties["CmdletName"], ref stringValue);
            newMSHJob.CmdletName = stringValue;

            // CurrentStep and RootStep are converted separately, so the two end up as distinct
            // MSHJobStep instances even when PowerShell returns the same step object for both.
            if ((jobProperties["CurrentStep"] != null) && (jobProperties["CurrentStep"].Value is System.Management.Automation.PSObject))
            {
                MSHJobStep mshJobStep = SetJobStepProperties((System.Management.Automation.PSObject)jobProperties["CurrentStep"].Value);
                newMSHJob.CurrentStep = mshJobStep;
            }

            stringValue = newMSHJob.Description;
            SetStringFromPSPropertyInfo(jobProperties["Description"], ref stringValue);
            newMSHJob.Description = stringValue;

            System.DateTime? dateTimeValue = newMSHJob.EndTime;
            SetNullableDateTimeFromPSPropertyInfo(jobProperties["EndTime"], ref dateTimeValue);
            newMSHJob.EndTime = dateTimeValue;

            if ((jobProperties["ErrorInfo"] != null) && (jobProperties["ErrorInfo"].Value is System.Management.Automation.PSObject))
            {
                MSHErrorInfo newMSHErrorInfo = SetErrorInfoProperties((System.Management.Automation.PSObject)jobProperties["ErrorInfo"].Value);
                newMSHJob.ErrorInfo = newMSHErrorInfo;
            }

            // Identifier-like fields (ID, OwnerIdentifier, ResultObjectID, TargetObjectID) go
            // through the GUID helper rather than the plain string helper.
            stringValue = newMSHJob.ID;
            SetGuidStringFromPSPropertyInfo(jobProperties["ID"], ref stringValue);
            newMSHJob.ID = stringValue;

            // Job flags are nullable, so null can remain as "not reported", unlike the plain bool
            // flags of MSHOperatingSystem.
            bool? booleanValue = newMSHJob.IsCompleted;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsCompleted"], ref booleanValue);
            newMSHJob.IsCompleted = booleanValue;

            booleanValue = newMSHJob.IsFullyCached;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsFullyCached"], ref booleanValue);
            newMSHJob.IsFullyCached = booleanValue;

            booleanValue = newMSHJob.IsRestartable;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsRestartable"], ref booleanValue);
            newMSHJob.IsRestartable = booleanValue;

            booleanValue = newMSHJob.IsStoppable;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsStoppable"], ref booleanValue);
            newMSHJob.IsStoppable = booleanValue;

            booleanValue = newMSHJob.IsViewOnly;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsViewOnly"], ref booleanValue);
            newMSHJob.IsViewOnly = booleanValue;

            booleanValue = newMSHJob.IsVisible;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["IsVisible"], ref booleanValue);
            newMSHJob.IsVisible = booleanValue;

            booleanValue = newMSHJob.MarkedForDeletion;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["MarkedForDeletion"], ref booleanValue);
            newMSHJob.MarkedForDeletion = booleanValue;

            stringValue = newMSHJob.Name;
            SetStringFromPSPropertyInfo(jobProperties["Name"], ref stringValue);
            newMSHJob.Name = stringValue;

            stringValue = newMSHJob.Owner;
            SetStringFromPSPropertyInfo(jobProperties["Owner"], ref stringValue);
            newMSHJob.Owner = stringValue;

            stringValue = newMSHJob.OwnerIdentifier;
            SetGuidStringFromPSPropertyInfo(jobProperties["OwnerIdentifier"], ref stringValue);
            newMSHJob.OwnerIdentifier = stringValue;

            stringValue = newMSHJob.Progress;
            SetStringFromPSPropertyInfo(jobProperties["Progress"], ref stringValue);
            newMSHJob.Progress = stringValue;

            int? integerValue = newMSHJob.ProgressValue;
            SetNullableIntegerFromPSPropertyInfo(jobProperties["ProgressValue"], ref integerValue);
            newMSHJob.ProgressValue = integerValue;

            stringValue = newMSHJob.ResultName;
            SetStringFromPSPropertyInfo(jobProperties["ResultName"], ref stringValue);
            newMSHJob.ResultName = stringValue;

            stringValue = newMSHJob.ResultObjectID;
            SetGuidStringFromPSPropertyInfo(jobProperties["ResultObjectID"], ref stringValue);
            newMSHJob.ResultObjectID = stringValue;

            stringValue = newMSHJob.ResultObjectType;
            SetStringFromPSPropertyInfo(jobProperties["ResultObjectType"], ref stringValue);
            newMSHJob.ResultObjectType = stringValue;

            stringValue = newMSHJob.ResultObjectTypeName;
            SetStringFromPSPropertyInfo(jobProperties["ResultObjectTypeName"], ref stringValue);
            newMSHJob.ResultObjectTypeName = stringValue;

            if ((jobProperties["RootStep"] != null) && (jobProperties["RootStep"].Value is System.Management.Automation.PSObject))
            {
                MSHJobStep newMSHJobStep = SetJobStepProperties((System.Management.Automation.PSObject)jobProperties["RootStep"].Value);
                newMSHJob.RootStep = newMSHJobStep;
            }

            // The server connection becomes a full VMM server object through
            // SetVMMServerProperties, so converting a job also converts its connection.
            if ((jobProperties["ServerConnection"] != null) && (jobProperties["ServerConnection"].Value is System.Management.Automation.PSObject))
            {
                System.Management.Automation.PSObject mshVMMServer = (System.Management.Automation.PSObject)jobProperties["ServerConnection"].Value;
                newMSHJob.ServerConnection = SetVMMServerProperties(mshVMMServer);
            }

            stringValue = newMSHJob.SessionOwner;
            SetStringFromPSPropertyInfo(jobProperties["SessionOwner"], ref stringValue);
            newMSHJob.SessionOwner = stringValue;

            stringValue = newMSHJob.Source;
            SetStringFromPSPropertyInfo(jobProperties["Source"], ref stringValue);
            newMSHJob.Source = stringValue;

            dateTimeValue = newMSHJob.StartTime;
            SetNullableDateTimeFromPSPropertyInfo(jobProperties["StartTime"], ref dateTimeValue);
            newMSHJob.StartTime = dateTimeValue;

            stringValue = newMSHJob.Status;
            SetStringFromPSPropertyInfo(jobProperties["Status"], ref stringValue);
            newMSHJob.Status = stringValue;

            stringValue = newMSHJob.StatusString;
            SetStringFromPSPropertyInfo(jobProperties["StatusString"], ref stringValue);
            newMSHJob.StatusString = stringValue;

            // Steps follows the same ArrayList rule and lazy list creation as AdditionalMessages;
            // steps that convert to null are skipped, so Steps may hold fewer entries than the
            // source list.
            if ((jobProperties["Steps"] != null) && (jobProperties["Steps"].Value is System.Management.Automation.PSObject))
            {
                System.Management.Automation.PSObject stepPSObject = (System.Management.Automation.PSObject)jobProperties["Steps"].Value;
                if (stepPSObject.BaseObject is System.Collections.ArrayList)
                {
                    System.Collections.ArrayList steps = (System.Collections.ArrayList)stepPSObject.BaseObject;
                    foreach (object stepVariant in steps)
                    {
                        if (stepVariant is System.Management.Automation.PSObject)
                        {
                            MSHJobStep mshJobStep = SetJobStepProperties((System.Management.Automation.PSObject)stepVariant);
                            if (mshJobStep != null)
                            {
                                if (newMSHJob.Steps == null)
                                {
                                    newMSHJob.Steps = new System.Collections.Generic.List<MSHJobStep>();
                                }

                                newMSHJob.Steps.Add(mshJobStep);
                            }
                        }
                    }
                }
            }

            booleanValue = newMSHJob.StepsLoaded;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["StepsLoaded"], ref booleanValue);
            newMSHJob.StepsLoaded = booleanValue;

            stringValue = newMSHJob.Target;
            SetStringFromPSPropertyInfo(jobProperties["Target"], ref stringValue);
            newMSHJob.Target = stringValue;

            stringValue = newMSHJob.TargetObjectID;
            SetGuidStringFromPSPropertyInfo(jobProperties["TargetObjectID"], ref stringValue);
            newMSHJob.TargetObjectID = stringValue;

            stringValue = newMSHJob.TargetObjectType;
            SetStringFromPSPropertyInfo(jobProperties["TargetObjectType"], ref stringValue);
            newMSHJob.TargetObjectType = stringValue;

            booleanValue = newMSHJob.WasNotifiedOfCancel;
            SetNullableBooleanFromPSPropertyInfo(jobProperties["WasNotifiedOfCancel"], ref booleanValue);
            newMSHJob.WasNotifiedOfCancel = booleanValue;

            return newMSHJob;
        }

        /// <summary>
        /// The values form two ranges, 0 to 4 and 100 to 111; the underlying type is byte, so any
        /// new member must stay at or below 255.
        /// </summary>
        private enum SummaryInformations : byte
        {
            Name = 0,
            ElementName = 1,
            CreationTime = 2,
            Notes = 3,
            NumberOfProcessors = 4,
            EnabledState = 100,
            ProcessorLoad = 101,
            ProcessorLoadHistory = 102,
            MemoryUsage = 103,
            HeartBeat = 104,
            UpTime = 105,
            GuestOperatingSystem = 106,
            Snapshots = 107,
            AsynchronousTasks = 108,
            HealthState = 109,
            OperationalStatus = 110,
            StatusDescriptions = 111
        }

        /// <summary>
        /// Members are numbered 0 through 8 without gaps, with int as the underlying type.
        /// </summary>
        private enum VMRequestedStateChange : int
        {
            ShutdownVM = 0,
            PowerOnVM = 1,
            PowerOffVM = 2,
            PauseVM = 3,
            ResumeVM = 4,
            ResetVM = 5,
            RebootVM = 6,
            SaveStateVM = 7,
            DiscardSavedStateVM = 8
        }
        #endregion

        #region "SCVMM Emulation"

        /// <summary>
        /// Returns null when no connection can be made, but an empty list when the query runs and
        /// produces nothing, so callers can tell the two cases apart.
        /// </summary>
        public System.Collections.Generic.List<MSHOperatingSystem> GetGuestOperatingSystems()
        {
            // A helper that is present but reports PowerShell as unavailable also triggers a
            // reconnect; the command below runs only when ConnectEnvironment succeeds.
            if (m_PowerShellHelper == null || !m_PowerShellHelper.IsPowerShellAvailable())
            {
                if (!ConnectEnvironment())
                {
                    return null;
                }
            }

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> psQueryResults = m_PowerShellHelper.ExecuteCommand(prileno.My.Resources.Resources.PSSC_Get_AllOperatingSystems, false);
            System.Collections.Generic.List<MSHOperatingSystem> newOperatingSystems = new System.Collections.Generic.List<MSHOperatingSystem>();
            if (psQueryResults != null && psQueryResults.Count > 0)
            {
                foreach (System.Management.Automation.PSObject psResult in psQueryResults)
                {
                    // Results that are not operating systems, or that lack a name or ID, come back
                    // as null and are left out.
                    MSHOperatingSystem newOperatingSystem = SetOperatingSystemProperties(psResult);
                    if (newOperatingSystem != null)
                    {
                        newOperatingSystems.Add(newOperatingSystem);
                    }
                }
            }

            return newOperatingSystems;
        }
        #endregion

        /// <summary>
        /// Validates a PSObject before building an MSHOperatingSystem from it; null input and
        /// rejected objects both return null.
        /// </summary>
        private static MSHOperatingSystem SetOperatingSystemProperties(System.Management.Automation.PSObject operatingSystemPSObject)
        {
            if (operatingSystemPSObject == null)
            {
                return null;
            }

            System.Management.Automation.PSMemberInfoCollection<System.Management.Automation.PSPropertyInfo> operatingSystemProperties = operatingSystemPSObject.Properties;
            // These start as null, so if a helper leaves one unset, the check below rejects the
            // object.
            string objectType = null, operatingSystemName = null, operatingSystemID = null;
            SetStringFromPSPropertyInfo(operatingSystemProperties["ObjectType"], ref objectType);
            SetStringFromPSPropertyInfo(operatingSystemProperties["Name"], ref operatingSystemName);
            SetGuidStringFromPSPropertyInfo(operatingSystemProperties["ID"], ref operatingSystemID);
            // ObjectType must equal "OperatingSystem" ignoring case, and Name and ID must be
            // non-empty; for example ObjectType "operatingsystem" passes, while an empty ID
            // rejects the object.
            if ((!string.Equals(objectType, "OperatingSystem", System.StringComparison.InvariantCultureIgnoreCase)) || string.IsNullOrEmpty(operatingSystemName) || string.IsNullOrEmpty(operatingSystemID))
            {
                return null;
            }

            // Name and ID go through the constructor; everything else is copied afterwards using
            // the same ref pattern as the job converter.
            MSHOperatingSystem newOperatingSystem = new MSHOperatingSystem(operatingSystemName, operatingSystemID);

            // These flags are plain bool, so a missing property leaves the constructor's value in
            // place and there is no "unknown" state.
            bool booleanValue = newOperatingSystem.AllowsOrgNameInSysprep;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["AllowsOrgNameInSysprep"], ref booleanValue);
            newOperatingSystem.AllowsOrgNameInSysprep = booleanValue;

            string stringValue = newOperatingSystem.Architecture;
            SetStringFromPSPropertyInfo(operatingSystemProperties["Architecture"], ref stringValue);
            newOperatingSystem.Architecture = stringValue;

            stringValue = newOperatingSystem.Description;
            SetStringFromPSPropertyInfo(operatingSystemProperties["Description"], ref stringValue);
            newOperatingSystem.Description = stringValue;

            stringValue = newOperatingSystem.Edition;
            SetStringFromPSPropertyInfo(operatingSystemProperties["Edition"], ref stringValue);
            newOperatingSystem.Edition = stringValue;

            booleanValue = newOperatingSystem.IsApplicationDeploymentAllowed;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["IsApplicationDeploymentAllowed"], ref booleanValue);
            newOperatingSystem.IsApplicationDeploymentAllowed = booleanValue;

            booleanValue = newOperatingSystem.IsCustomizationAllowed;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["IsCustomizationAllowed"], ref booleanValue);
            newOperatingSystem.IsCustomizationAllowed = booleanValue;

            booleanValue = newOperatingSystem.IsWindows;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["IsWindows"], ref booleanValue);
            newOperatingSystem.IsWindows = booleanValue;

            stringValue = newOperatingSystem.OSType;
            SetStringFromPSPropertyInfo(operatingSystemProperties["OSType"], ref stringValue);
            newOperatingSystem.OSType = stringValue;

            stringValue = newOperatingSystem.ProductType;
            SetStringFromPSPropertyInfo(operatingSystemProperties["ProductType"], ref stringValue);
            newOperatingSystem.ProductType = stringValue;

            booleanValue = newOperatingSystem.RequiresAdministratorAccountNameInSysprep;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["RequiresAdministratorAccountNameInSysprep"], ref booleanValue);
            newOperatingSystem.RequiresAdministratorAccountNameInSysprep = booleanValue;

            booleanValue = newOperatingSystem.RequiresPIDInSysprep;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["RequiresPIDInSysprep"], ref booleanValue);
            newOperatingSystem.RequiresPIDInSysprep = booleanValue;

            booleanValue = newOperatingSystem.RequiresXMLSysprepFormat;
            SetBooleanFromPSPropertyInfo(operatingSystemProperties["RequiresXMLSysprepFormat"], ref booleanValue);
            newOperatingSystem.RequiresXMLSysprepFormat = booleanValue;

            stringValue = newOperatingSystem.Version;
            SetStringFromPSPropertyInfo(operatingSystemProperties["Version"], ref stringValue);
            newOperatingSystem.Version = stringValue;

            return newOperatingSystem;
        }

        /// <summary>
        /// Returns null for any ParentIdentifier.
        /// </summary>
        public override System.Collections.Generic.SortedList<string, VEStructureItem> GetVMFolders(string ParentIdentifier)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever the StartObject and AllProperties arguments are.
        /// </summary>
        public override VEStructureItem GetVmAndTemplatesView(VEStructureItem StartObject, bool AllProperties)
        {
            return null;
        }

        /// <summary>
        /// Lists the disk volumes of the host given by ParentIdentifier, keyed by each item's
        /// Identifier.
        /// </summary>
        public override System.Collections.Generic.SortedList<string, VEStructureItem> GetDatastores(string ParentIdentifier)
        {
            System.Collections.Generic.SortedList<string, VEStructureItem> newDatastores = new System.Collections.Generic.SortedList<string, VEStructureItem>();
            // Unlike the other queries, a connection failure yields an empty list rather than
            // null.
            if (m_PowerShellHelper == null || !m_PowerShellHelper.IsPowerShellAvailable())
            {
                if (!ConnectEnvironment())
                {
                    return newDatastores;
                }
            }

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> psQueryResults = null;

            // ParentIdentifier is escaped before it is placed into the command template, so
            // quotes, dollar signs and backticks in it stay literal text.
            psQueryResults = m_PowerShellHelper.ExecuteCommand(string.Format(prileno.My.Resources.Resources.PSSC_Get_VMHostVolume, EscapeForPowerShellString(ParentIdentifier)), false);

            // Only the first result object is examined; any further results are ignored.
            if (psQueryResults != null && psQueryResults.Count > 0 && psQueryResults[0].Properties != null)
            {
                System.Management.Automation.PSMemberInfoCollection<System.Management.Automation.PSPropertyInfo> properties = psQueryResults[0].Properties;
                if ((properties["DiskVolumes"] != null) && (properties["DiskVolumes"].Value is System.Management.Automation.PSObject))
                {
                    System.Management.Automation.PSObject diskPSObject = (System.Management.Automation.PSObject)properties["DiskVolumes"].Value;
                    // Volumes are read only from an ArrayList inside the DiskVolumes PSObject;
                    // other shapes leave the result empty.
                    if (diskPSObject.BaseObject is System.Collections.ArrayList)
                    {
                        System.Collections.ArrayList diskList = (System.Collections.ArrayList)diskPSObject.BaseObject;
                        foreach (object diskVariant in diskList)
                        {
                            if (diskVariant is System.Management.Automation.PSObject)
                            {
                                VEStructureItem newVEStructureItem = SetDatastoreProperties((System.Management.Automation.PSObject)diskVariant);
                                if (newVEStructureItem != null)
                                {
                                    // SortedList.Add throws ArgumentException when a key is
                                    // already present, so two volumes with the same Identifier end
                                    // the method with an exception.
                                    newDatastores.Add(newVEStructureItem.Identifier, newVEStructureItem);
                                }
                            }
                        }
                    }
                }
            }

            return newDatastores;
        }

        /// <summary>
        /// Returns the names of the directories under folderPath on a host or library server. It
        /// returns null when the connection fails or when host is of any other type, and an empty
        /// list when the query returns nothing.
        /// </summary>
        public override System.Collections.Generic.List<string> GetDatastoreSubFolders(VEStructureItem host, string folderPath)
        {
            if (m_PowerShellHelper == null || !m_PowerShellHelper.IsPowerShellAvailable())
            {
                if (!ConnectEnvironment())
                {
                    return null;
                }
            }

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> psQueryResults = null;

            // The item's MyType decides which command template is used; both templates take the
            // identifier and the path in the same order.
            if (host.MyType == VEStructureTypes.HostSystem)
            {
                psQueryResults = m_PowerShellHelper.ExecuteCommand(string.Format(prileno.My.Resources.Resources.PSSC_Get_SubFoldersOfVMHost, EscapeForPowerShellString(host.Identifier), EscapeForPowerShellString(folderPath)), false);
            }
            else if (host.MyType == VEStructureTypes.LibraryServer)
            {
                psQueryResults = m_PowerShellHelper.ExecuteCommand(string.Format(prileno.My.Resources.Resources.PSSC_Get_SubFoldersOfLibraryServer, EscapeForPowerShellString(host.Identifier), EscapeForPowerShellString(folderPath)), false);
            }

            // An empty result collection still reaches this branch and produces an empty list, not
            // null.
            if (psQueryResults != null)
            {
                // Etwa so: System.Collections.ObjectModel.Collection(Of System.Management.Automation.PSObject)
                System.Collections.Generic.List<string> newFolderList = new System.Collections.Generic.List<string>();
                foreach (System.Management.Automation.PSObject item in psQueryResults)
                {
                    // An entry counts as a folder when its Attributes text contains "Directory",
                    // for example "ReadOnly, Directory", and it has a non-null Filename; files and
                    // entries without attributes are skipped.
                    if (item.Properties["Attributes"] != null && item.Properties["Attributes"].Value != null && item.Properties["Attributes"].Value.ToString().Contains("Directory") && item.Properties["Filename"] != null && item.Properties["Filename"].Value != null)
                    {
                        newFolderList.Add(item.Properties["Filename"].Value.ToString());
                    }
                }

                return newFolderList;
            }
            return null;
        }

        /// <summary>
        /// Escapes a value so it can sit inside a double-quoted PowerShell string without ending it
        /// or having variables expanded; null is passed through as null.
        /// </summary>
        private static string EscapeForPowerShellString(string value)
        {
            if (value == null)
            {
                return null;
            }

            // Backticks must be doubled first; if they were handled last, the backticks added for
            // quotes and dollars would be doubled too. Example: a"b$c becomes a`"b`$c, and a`b
            // becomes a``b.
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }

        /// <summary>
        /// Reports false for every permission name and entity.
        /// </summary>
        protected override bool CheckEntityPermissions(string PermissionName, VEStructureItem Entity)
        {
            return false;
        }

        /// <summary>
        /// Has no body, so calling it has no effect here.
        /// </summary>
        public override void StopThreads()
        {
        }

        /// <summary>
        /// The switch has only a default branch, so every item type reaches the return below, and
        /// message is never assigned.
        /// </summary>
        public override bool IsExistingItem(VEStructureItem item, ref string message)
        {
            try
            {
                switch (item.MyType)
                {
                    default:
                        // Weiteres Testen nicht unterstützt. Ergebnis ist "true"
                        break;
                }
            }
            catch (System.Exception)
            {
            }
            // Reached after the try in every case, including when an exception is caught, so the
            // result is true for any item.
            return true;
        }

        /// <summary>
        /// Looks up a readable message for the code found in the last pair of parentheses of
        /// p_CodedError. If there is no such code, the text is kept as it is; if the lookup finds
        /// nothing, or anything throws, the original text is returned.
        /// </summary>
        public static string GetReadableSCVMMError(string p_CodedError)
        {
            try
            {
                string newError = p_CodedError;
                // (Symbol: 0x8076444A)
                int posOfProp = p_CodedError.LastIndexOf('(');
                // Both searches use LastIndexOf, so with several parenthesised parts only the last
                // pair counts; a null input throws here and the outer catch returns null.
                int posOfPext = p_CodedError.LastIndexOf(')');
                // Requires at least one character between the parentheses, so "()" and a ')'
                // placed before the last '(' are left untranslated.
                if (posOfProp > -1 && posOfPext > -1 && posOfPext > posOfProp + 1 && p_CodedError.Length > posOfPext)
                {
                    // Worked example: "Job failed (1234)" has '(' at index 11 and ')' at index 16,
                    // so Substring(12, 4) gives "1234" and the resource key becomes
                    // "_SCVMMErrorCode_1234".
                    string errorCode = p_CodedError.Substring(posOfProp + 1, posOfPext - posOfProp - 1);
                    newError = MSHResources.GetString("_SCVMMErrorCode_" + errorCode);
                }

                // When there were no parentheses, newError is still the input and only gets the
                // placeholder cleanup; when the lookup returned null, the original input is
                // returned unchanged.
                if (newError != null)
                {
                    try
                    {
                        // Removes placeholder tokens shaped like %Name; from the message, for
                        // example "Disk %Path; is full" becomes "Disk  is full".
                        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("%[a-zA-Z0-9_]+;");
                        newError = regex.Replace(newError, string.Empty);
                    }
                    catch (System.Exception)
                    {
                    }
                    return newError;
                }
                else
                {
                    return p_CodedError;
                }
            }
            catch (System.Exception)
            {
                return p_CodedError;
            }
        }
    }
}
