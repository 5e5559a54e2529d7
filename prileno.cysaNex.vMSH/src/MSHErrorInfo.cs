/*
 * Holds one error report as a set of optional values. Every field starts null, each property reads
 * or writes its field directly with no checks, and the parameterless constructor sets nothing, so
 * a caller creates the object and fills in only what it knows. Nullable value types let null stand
 * for "never set", kept apart from false or zero. Nothing here ties one property to another, so
 * related values are only consistent if the code that writes them keeps them so.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using prileno.cysaNex.vMSH;

namespace prileno.cysaNex.vMSH
{
    #region Documented

    /// <summary>
    /// Flags should be tested with == true or == false rather than by casting or reading .Value.
    /// info.IsTerminating == true simply yields false when the value is null, while casting a null
    /// bool? to bool throws InvalidOperationException.
    /// </summary>
    public class MSHErrorInfo
    {
        private string _CloudProblem = null;
        private string _Code = null;
        private string _CSMMessageString = null;
        /// <summary>
        /// Signed, so a negative code fits here, unlike DisplayableErrorCode below.
        /// </summary>
        private int? _DetailedCode = null;
        private string _DetailedErrorCode = null;
        private string _DetailedSource = null;
        /// <summary>
        /// Unsigned, so an int such as -1 must be cast before it can be stored, and an unchecked
        /// cast turns -1 into 4294967295.
        /// </summary>
        private uint? _DisplayableErrorCode = null;
        private string _ErrorCodeString = null;
        private string _ErrorType = null;
        /// <summary>
        /// Holds a reference to the exception object itself, so its stack trace and inner
        /// exceptions stay reachable for as long as this report is kept.
        /// </summary>
        private Exception _Exception = null;
        private string _ExceptionDetails = null;
        private bool? _IsConditionallyTerminating = null;
        private bool? _IsDeploymentBlocker = null;
        private bool? _IsMomAlert = null;
        private bool? _IsSuccess = null;
        private bool? _IsTerminating = null;
        /// <summary>
        /// Starts null rather than empty, so code reading MessageParameters must check for null
        /// before looking up a key.
        /// </summary>
        private Dictionary<string, string> _MessageParameters = null;
        private string _MomAlertSeverity = null;
        private string _Problem = null;
        private string _RecommendedAction = null;
        private string _RecommendedActionCLI = null;
        private bool? _ShowDetailedError = null;

        /// <summary>
        /// Sets nothing, so a new instance reports null for every property until a caller assigns
        /// it, for example through an object initializer.
        /// </summary>
        public MSHErrorInfo()
        {
        }

        public string CloudProblem
        {
            get
            {
                return _CloudProblem;
            }

            set
            {
                _CloudProblem = value;
            }
        }
        public string Code
        {
            get
            {
                return _Code;
            }

            set
            {
                _Code = value;
            }
        }
        public string CSMMessageString
        {
            get
            {
                return _CSMMessageString;
            }

            set
            {
                _CSMMessageString = value;
            }
        }
        public int? DetailedCode
        {
            get
            {
                return _DetailedCode;
            }

            set
            {
                _DetailedCode = value;
            }
        }
        public string DetailedErrorCode
        {
            get
            {
                return _DetailedErrorCode;
            }

            set
            {
                _DetailedErrorCode = value;
            }
        }
        public string DetailedSource
        {
            get
            {
                return _DetailedSource;
            }

            set
            {
                _DetailedSource = value;
            }
        }
        public uint? DisplayableErrorCode
        {
            get
            {
                return _DisplayableErrorCode;
            }

            set
            {
                _DisplayableErrorCode = value;
            }
        }
        public string ErrorCodeString
        {
            get
            {
                return _ErrorCodeString;
            }

            set
            {
                _ErrorCodeString = value;
            }
        }
        public string ErrorType
        {
            get
            {
                return _ErrorType;
            }

            set
            {
                _ErrorType = value;
            }
        }
        public Exception Exception
        {
            get
            {
                return _Exception;
            }

            set
            {
                _Exception = value;
            }
        }
        public string ExceptionDetails
        {
            get
            {
                return _ExceptionDetails;
            }

            set
            {
                _ExceptionDetails = value;
            }
        }
        /// <summary>
        /// Three states: true, false, or null when never assigned. This flag and IsTerminating are
        /// stored separately, and nothing here stops both from being true at once.
        /// </summary>
        public bool? IsConditionallyTerminating
        {
            get
            {
                return _IsConditionallyTerminating;
            }

            set
            {
                _IsConditionallyTerminating = value;
            }
        }
        public bool? IsDeploymentBlocker
        {
            get
            {
                return _IsDeploymentBlocker;
            }

            set
            {
                _IsDeploymentBlocker = value;
            }
        }
        public bool? IsMomAlert
        {
            get
            {
                return _IsMomAlert;
            }

            set
            {
                _IsMomAlert = value;
            }
        }
        public bool? IsSuccess
        {
            get
            {
                return _IsSuccess;
            }

            set
            {
                _IsSuccess = value;
            }
        }
        public bool? IsTerminating
        {
            get
            {
                return _IsTerminating;
            }

            set
            {
                _IsTerminating = value;
            }
        }
        /// <summary>
        /// The setter keeps the caller's dictionary itself, and the getter hands back that same
        /// instance, so adding or removing keys through either reference changes what this report
        /// carries.
        /// </summary>
        public Dictionary<string, string> MessageParameters
        {
            get
            {
                return _MessageParameters;
            }

            set
            {
                _MessageParameters = value;
            }
        }
        public string MomAlertSeverity
        {
            get
            {
                return _MomAlertSeverity;
            }

            set
            {
                _MomAlertSeverity = value;
            }
        }
        public string Problem
        {
            get
            {
                return _Problem;
            }

            set
            {
                _Problem = value;
            }
        }
        public string RecommendedAction
        {
            get
            {
                return _RecommendedAction;
            }

            set
            {
                _RecommendedAction = value;
            }
        }
        public string RecommendedActionCLI
        {
            get
            {
                return _RecommendedActionCLI;
            }

            set
            {
                _RecommendedActionCLI = value;
            }
        }
        public bool? ShowDetailedError
        {
            get
            {
                return _ShowDetailedError;
            }

            set
            {
                _ShowDetailedError = value;
            }
        }
    }

    #endregion
}
