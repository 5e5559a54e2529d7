/*
 * Plain data holders for job, run-as account and script records, plus a serializable exception
 * type, with no behaviour beyond storing values. MSHJob and MSHScript keep each value in a private
 * backing field behind a get/set property that passes it straight through, while MSHRunAsAccount
 * uses auto-properties. Nullable value types throughout let null stand for a value that was never
 * filled, apart from false, zero or a real date. Nothing here validates, copies or links fields to
 * each other, so any consistency between related members is up to the code that sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Runtime.Serialization;
using System.Security;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// Has no explicit constructor, so a new instance starts with every field null, including the
    /// lists. Callers must assign AdditionalMessages, AuditRecords and Steps before adding to them,
    /// or the Add call throws NullReferenceException. The class does not override Equals or
    /// GetHashCode, so two jobs with the same ID still compare unequal as distinct objects.
    /// </summary>
    public class MSHJob 
    {
        /// <summary>
        /// Held by reference: the getter hands out this same list, so a caller that adds to or
        /// clears it changes what every other holder of this job sees.
        /// </summary>
        private List<MSHErrorInfo> _AdditionalMessages;
        /// <summary>
        /// Tri-state: null means the value was never set. Code reading it must handle that apart
        /// from false, for example with == true or GetValueOrDefault(), since a plain if on a bool?
        /// does not compile.
        /// </summary>
        private bool? _AreAuditRecordsAvailable;
        private List<string> _AuditRecords;
        private string _CmdletName;
        /// <summary>
        /// Stored independently of Steps and RootStep; the class does not check that the step
        /// assigned here is one of Steps or reachable from RootStep.
        /// </summary>
        private MSHJobStep _CurrentStep;
        private string _Description;
        /// <summary>
        /// Either time may stay null. A duration computed as EndTime - StartTime is a lifted
        /// subtraction that yields a null TimeSpan? whenever one side is missing, rather than
        /// throwing.
        /// </summary>
        private DateTime? _EndTime;
        private MSHErrorInfo _ErrorInfo;
        /// <summary>
        /// A free string with no format check; null or empty is accepted and kept as given.
        /// </summary>
        private string _ID;
        private bool? _IsCompleted;
        private bool? _IsFullyCached;
        private bool? _IsRestartable;
        private bool? _IsStoppable;
        private bool? _IsViewOnly;
        private bool? _IsVisible;
        private bool? _MarkedForDeletion;
        private string _Name;
        private string _Owner;
        private string _OwnerIdentifier;
        private string _Progress;
        /// <summary>
        /// Accepted as given with no range check, so -5 or 250 are stored unchanged. It is not
        /// derived from or kept in step with the Progress string, so a caller that reads both must
        /// set both.
        /// </summary>
        private int? _ProgressValue;
        /// <summary>
        /// ResultName, ResultObjectID, ResultObjectType and ResultObjectTypeName are unrelated
        /// strings; none is parsed or checked against the others, and any may be null while the
        /// rest are set.
        /// </summary>
        private string _ResultName;
        private string _ResultObjectID;
        private string _ResultObjectType;
        private string _ResultObjectTypeName;
        private MSHJobStep _RootStep;
        /// <summary>
        /// Typed as MSHVMMServer here, whereas MSHScript stores its ServerConnection as a plain
        /// string, so the two cannot be assigned to each other directly.
        /// </summary>
        private MSHVMMServer _ServerConnection;
        private string _SessionOwner;
        private string _Source;
        private DateTime? _StartTime;
        /// <summary>
        /// Status and StatusString are separate fields with no conversion between them; setting one
        /// leaves the other unchanged.
        /// </summary>
        private string _Status;
        private string _StatusString;
        /// <summary>
        /// Starts null; assigning RootStep or CurrentStep does not add them to this list.
        /// </summary>
        private List<MSHJobStep> _Steps;
        /// <summary>
        /// Kept apart from Steps: setting Steps does not set this flag. A non-null, even empty,
        /// Steps list can coexist with StepsLoaded being null or false, so readers decide which one
        /// to trust.
        /// </summary>
        private bool? _StepsLoaded;

        /// <summary>
        /// Target, TargetObjectID and TargetObjectType are three separate strings; nothing ensures
        /// they describe the same object.
        /// </summary>
        private string _Target;
        private string _TargetObjectID;
        private string _TargetObjectType;
        /// <summary>
        /// Not derived from IsStoppable or IsCompleted; each flag holds only what was last assigned
        /// to it.
        /// </summary>
        private bool? _WasNotifiedOfCancel;

        /// <summary>
        /// Same pass-through pattern as every property in this class: the setter stores the
        /// reference or value it is given, including null, and the getter returns it unchanged.
        /// </summary>
        public List<MSHErrorInfo> AdditionalMessages
        {
            get
            {
                return this._AdditionalMessages;
            }

            set
            {
                this._AdditionalMessages = value;
            }
        }

        public bool? AreAuditRecordsAvailable
        {
            get
            {
                return this._AreAuditRecordsAvailable;
            }

            set
            {
                this._AreAuditRecordsAvailable = value;
            }
        }

        public List<string> AuditRecords
        {
            get
            {
                return this._AuditRecords;
            }

            set
            {
                this._AuditRecords = value;
            }
        }

        public string CmdletName
        {
            get
            {
                return this._CmdletName;
            }

            set
            {
                this._CmdletName = value;
            }
        }

        public MSHJobStep CurrentStep
        {
            get
            {
                return this._CurrentStep;
            }

            set
            {
                this._CurrentStep = value;
            }
        }

        public string Description
        {
            get
            {
                return this._Description;
            }

            set
            {
                this._Description = value;
            }
        }

        public DateTime? EndTime
        {
            get
            {
                return this._EndTime;
            }

            set
            {
                this._EndTime = value;
            }
        }

        public MSHErrorInfo ErrorInfo
        {
            get
            {
                return this._ErrorInfo;
            }

            set
            {
                this._ErrorInfo = value;
            }
        }

        public string ID
        {
            get
            {
                return this._ID;
            }

            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Not derived from EndTime, Status or ProgressValue. A job can report true here while
        /// those stay null, or the reverse.
        /// </summary>
        public bool? IsCompleted
        {
            get
            {
                return this._IsCompleted;
            }

            set
            {
                this._IsCompleted = value;
            }
        }

        public bool? IsFullyCached
        {
            get
            {
                return this._IsFullyCached;
            }

            set
            {
                this._IsFullyCached = value;
            }
        }

        public bool? IsRestartable
        {
            get
            {
                return this._IsRestartable;
            }

            set
            {
                this._IsRestartable = value;
            }
        }

        public bool? IsStoppable
        {
            get
            {
                return this._IsStoppable;
            }

            set
            {
                this._IsStoppable = value;
            }
        }

        public bool? IsViewOnly
        {
            get
            {
                return this._IsViewOnly;
            }

            set
            {
                this._IsViewOnly = value;
            }
        }

        public bool? IsVisible
        {
            get
            {
                return this._IsVisible;
            }

            set
            {
                this._IsVisible = value;
            }
        }

        public bool? MarkedForDeletion
        {
            get
            {
                return this._MarkedForDeletion;
            }

            set
            {
                this._MarkedForDeletion = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                this._Name = value;
            }
        }

        public string Owner
        {
            get
            {
                return this._Owner;
            }

            set
            {
                this._Owner = value;
            }
        }

        public string OwnerIdentifier
        {
            get
            {
                return this._OwnerIdentifier;
            }

            set
            {
                this._OwnerIdentifier = value;
            }
        }

        public string Progress
        {
            get
            {
                return this._Progress;
            }

            set
            {
                this._Progress = value;
            }
        }

        public int? ProgressValue
        {
            get
            {
                return this._ProgressValue;
            }

            set
            {
                this._ProgressValue = value;
            }
        }

        public string ResultName
        {
            get
            {
                return this._ResultName;
            }

            set
            {
                this._ResultName = value;
            }
        }

        public string ResultObjectID
        {
            get
            {
                return this._ResultObjectID;
            }

            set
            {
                this._ResultObjectID = value;
            }
        }

        public string ResultObjectType
        {
            get
            {
                return this._ResultObjectType;
            }

            set
            {
                this._ResultObjectType = value;
            }
        }

        public string ResultObjectTypeName
        {
            get
            {
                return this._ResultObjectTypeName;
            }

            set
            {
                this._ResultObjectTypeName = value;
            }
        }

        public MSHJobStep RootStep
        {
            get
            {
                return this._RootStep;
            }

            set
            {
                this._RootStep = value;
            }
        }

        public MSHVMMServer ServerConnection
        {
            get
            {
                return this._ServerConnection;
            }

            set
            {
                this._ServerConnection = value;
            }
        }

        public string SessionOwner
        {
            get
            {
                return this._SessionOwner;
            }

            set
            {
                this._SessionOwner = value;
            }
        }

        public string Source
        {
            get
            {
                return this._Source;
            }

            set
            {
                this._Source = value;
            }
        }

        public DateTime? StartTime
        {
            get
            {
                return this._StartTime;
            }

            set
            {
                this._StartTime = value;
            }
        }

        public string Status
        {
            get
            {
                return this._Status;
            }

            set
            {
                this._Status = value;
            }
        }

        public string StatusString
        {
            get
            {
                return this._StatusString;
            }

            set
            {
                this._StatusString = value;
            }
        }

        public List<MSHJobStep> Steps
        {
            get
            {
                return this._Steps;
            }

            set
            {
                this._Steps = value;
            }
        }

        public bool? StepsLoaded
        {
            get
            {
                return this._StepsLoaded;
            }

            set
            {
                this._StepsLoaded = value;
            }
        }

        public string Target
        {
            get
            {
                return this._Target;
            }

            set
            {
                this._Target = value;
            }
        }

        public string TargetObjectID
        {
            get
            {
                return this._TargetObjectID;
            }

            set
            {
                this._TargetObjectID = value;
            }
        }

        public string TargetObjectType
        {
            get
            {
                return this._TargetObjectType;
            }

            set
            {
                this._TargetObjectType = value;
            }
        }

        public bool? WasNotifiedOfCancel
        {
            get
            {
                return this._WasNotifiedOfCancel;
            }

            set
            {
                this._WasNotifiedOfCancel = value;
            }
        }
    }

    /// <summary>
    /// Marked serializable so instances can be written and restored through serialization. The
    /// attribute is not inherited, so a derived exception type needs its own. A field added to this
    /// class must also be written and read through the serialization constructor, or it is lost on
    /// the round trip.
    /// </summary>
    [Serializable]
    public class MSHPowerShellInvocationException : VEException
    {
        /// <summary>
        /// Chains implicitly to the base parameterless constructor, leaving message and inner
        /// exception at the base defaults.
        /// </summary>
        public MSHPowerShellInvocationException()
        { }

        public MSHPowerShellInvocationException(string message)
            : base(message)
        { }

        /// <summary>
        /// Keeps the caught exception as InnerException, so its message and stack trace survive
        /// when this one is thrown in its place.
        /// </summary>
        public MSHPowerShellInvocationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Used by the formatter when deserializing. It is protected so only the runtime path and
        /// derived classes reach it, and it only restores the base exception state.
        /// </summary>
        protected MSHPowerShellInvocationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Unlike MSHJob, uses auto-properties and offers only a constructor taking a name and an id.
    /// Every instance therefore starts with those two given, though either may still be null since
    /// nothing checks them.
    /// </summary>
    public class MSHRunAsAccount
    {
        public string Description { get; set; }
        public string Domain { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// Null means the value is unknown, kept apart from false.
        /// </summary>
        public bool? IsBuiltIn { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string UserRole { get; set; }
        /// <summary>
        /// Spelled UserRoleId here but UserRoleID on MSHScript; code that maps values by property
        /// name must use each class's exact spelling.
        /// </summary>
        public string UserRoleId { get; set; }

        public MSHRunAsAccount(string name, string id)
        {
            this.Name = name;
            this.ID = id;

            // These assignments repeat the null default that auto-properties already have. They
            // make the starting state explicit, and removing them would not change behaviour.
            this.Description = null;
            this.Domain = null;
            this.IsBuiltIn = null;
            this.UserName = null;
            this.UserRole = null;
            this.UserRoleId = null;
        }
    }

    /// <summary>
    /// Same field-plus-property pattern as MSHJob, but with a constructor that requires a name and
    /// an id. There is no parameterless constructor, so object initializer syntax must still pass
    /// both to the constructor.
    /// </summary>
    public class MSHScript
    {
        private string _Classification;
        private string _Cloud;
        private string _CloudId;
        private string _Description;
        private string _Directory;
        private string _FamilyName;
        private string _FileShare;
        private string _HostId;
        private string _HostName;
        private string _HostType;
        private string _HostVolume;
        private string _HostVolumeId;
        private string _ID;
        /// <summary>
        /// The Is… flags are independent nullable booleans; nothing stops several being true at
        /// once or all staying null.
        /// </summary>
        private bool? _IsConfigScript;
        private bool? _IsINFAnswerFile;
        private bool? _IsOrphaned;
        private bool? _IsPowershellScript;
        private bool? _IsSQLScript;
        private bool? _IsXMLAnswerFile;
        private string _LibraryGroup;
        private string _LibraryServer;
        private string _LibraryShareId;
        private string _Name;
        private string _Namespace;
        private string _Owner;
        private string _Release;
        private DateTime? _ReleaseTime;
        /// <summary>
        /// A string here, unlike the MSHVMMServer-typed ServerConnection on MSHJob.
        /// </summary>
        private string _ServerConnection;
        private string _SharePath;
        /// <summary>
        /// Nullable so that an unknown size stays null instead of reading as 0; this class implies
        /// no unit.
        /// </summary>
        private long? _Size;
        private string _State;
        private string _UserRole;
        private string _UserRoleID;
        private string _VMHost;

        public string Classification
        {
            get
            {
                return this._Classification;
            }

            set
            {
                this._Classification = value;
            }
        }

        public string Cloud
        {
            get
            {
                return this._Cloud;
            }

            set
            {
                this._Cloud = value;
            }
        }

        public string CloudId
        {
            get
            {
                return this._CloudId;
            }

            set
            {
                this._CloudId = value;
            }
        }

        public string Description
        {
            get
            {
                return this._Description;
            }

            set
            {
                this._Description = value;
            }
        }

        public string Directory
        {
            get
            {
                return this._Directory;
            }

            set
            {
                this._Directory = value;
            }
        }

        public string FamilyName
        {
            get
            {
                return this._FamilyName;
            }

            set
            {
                this._FamilyName = value;
            }
        }

        public string FileShare
        {
            get
            {
                return this._FileShare;
            }

            set
            {
                this._FileShare = value;
            }
        }

        public string HostId
        {
            get
            {
                return this._HostId;
            }

            set
            {
                this._HostId = value;
            }
        }

        public string HostName
        {
            get
            {
                return this._HostName;
            }

            set
            {
                this._HostName = value;
            }
        }

        public string HostType
        {
            get
            {
                return this._HostType;
            }

            set
            {
                this._HostType = value;
            }
        }

        public string HostVolume
        {
            get
            {
                return this._HostVolume;
            }

            set
            {
                this._HostVolume = value;
            }
        }

        public string HostVolumeId
        {
            get
            {
                return this._HostVolumeId;
            }

            set
            {
                this._HostVolumeId = value;
            }
        }

        public string ID
        {
            get
            {
                return this._ID;
            }

            set
            {
                this._ID = value;
            }
        }

        public bool? IsConfigScript
        {
            get
            {
                return this._IsConfigScript;
            }

            set
            {
                this._IsConfigScript = value;
            }
        }

        public bool? IsINFAnswerFile
        {
            get
            {
                return this._IsINFAnswerFile;
            }

            set
            {
                this._IsINFAnswerFile = value;
            }
        }

        public bool? IsOrphaned
        {
            get
            {
                return this._IsOrphaned;
            }

            set
            {
                this._IsOrphaned = value;
            }
        }

        public bool? IsPowershellScript
        {
            get
            {
                return this._IsPowershellScript;
            }

            set
            {
                this._IsPowershellScript = value;
            }
        }

        public bool? IsSQLScript
        {
            get
            {
                return this._IsSQLScript;
            }

            set
            {
                this._IsSQLScript = value;
            }
        }

        public bool? IsXMLAnswerFile
        {
            get
            {
                return this._IsXMLAnswerFile;
            }

            set
            {
                this._IsXMLAnswerFile = value;
            }
        }

        public string LibraryGroup
        {
            get
            {
                return this._LibraryGroup;
            }

            set
            {
                this._LibraryGroup = value;
            }
        }

        public string LibraryServer
        {
            get
            {
                return this._LibraryServer;
            }

            set
            {
                this._LibraryServer = value;
            }
        }

        public string LibraryShareId
        {
            get
            {
                return this._LibraryShareId;
            }

            set
            {
                this._LibraryShareId = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                this._Name = value;
            }
        }

        public string Namespace
        {
            get
            {
                return this._Namespace;
            }

            set
            {
                this._Namespace = value;
            }
        }

        public string Owner
        {
            get
            {
                return this._Owner;
            }

            set
            {
                this._Owner = value;
            }
        }

        public string Release
        {
            get
            {
                return this._Release;
            }

            set
            {
                this._Release = value;
            }
        }

        public DateTime? ReleaseTime
        {
            get
            {
                return this._ReleaseTime;
            }

            set
            {
                this._ReleaseTime = value;
            }
        }

        public string ServerConnection
        {
            get
            {
                return this._ServerConnection;
            }

            set
            {
                this._ServerConnection = value;
            }
        }

        public string SharePath
        {
            get
            {
                return this._SharePath;
            }

            set
            {
                this._SharePath = value;
            }
        }

        public long? Size
        {
            get
            {
                return this._Size;
            }

            set
            {
                this._Size = value;
            }
        }

        public string State
        {
            get
            {
                return this._State;
            }

            set
            {
                this._State = value;
            }
        }

        public string UserRole
        {
            get
            {
                return this._UserRole;
            }

            set
            {
                this._UserRole = value;
            }
        }

        public string UserRoleID
        {
            get
            {
                return this._UserRoleID;
            }

            set
            {
                this._UserRoleID = value;
            }
        }

        public string VMHost
        {
            get
            {
                return this._VMHost;
            }

            set
            {
                this._VMHost = value;
            }
        }

        /// <summary>
        /// Assigns through the public properties rather than the fields, so the setters run, though
        /// they only store the value.
        /// </summary>
        public MSHScript(string name, string id)
        {
            Name = name;
            ID = id;

            // Every other member is reset to null explicitly, matching its field default.
            // ServerConnection is the one member not listed, and it still starts null because its
            // field default is null.
            Classification = null;
            Cloud = null;
            CloudId = null;
            Description = null;
            Directory = null;
            FamilyName = null;
            FileShare = null;
            HostId = null;
            HostName = null;
            HostType = null;
            HostVolume = null;
            HostVolumeId = null;
            IsConfigScript = null;
            IsINFAnswerFile = null;
            IsOrphaned = null;
            IsPowershellScript = null;
            IsSQLScript = null;
            IsXMLAnswerFile = null;
            LibraryGroup = null;
            LibraryServer = null;
            LibraryShareId = null;
            Namespace = null;
            Owner = null;
            Release = null;
            ReleaseTime = null;
            SharePath = null;
            Size = null;
            State = null;
            UserRole = null;
            UserRoleID = null;
            VMHost = null;
        }
    }
}
