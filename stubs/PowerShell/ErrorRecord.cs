// Stands in for System.Management.Automation's error types: the error record a command leaves in the error
// stream and the exceptions the runspace throws for what it cannot run.
namespace System.Management.Automation
{
    public enum ErrorCategory
    {
        NotSpecified = 0,
        InvalidArgument = 5,
        ObjectNotFound = 13,
        /// <summary>
        /// OpenError is 14 here, while in the real enum OpenError is 1 and 14 is OperationStopped;
        /// the real enum also has many more members.
        /// </summary>
        OpenError = 14,
        ParserError = 17,
    }

    public class ErrorCategoryInfo
    {
        internal ErrorCategoryInfo(ErrorCategory category)
        {
            Category = category;
        }

        public ErrorCategory Category { get; }

        /// <summary>
        /// The command that met the error.
        /// </summary>
        public string Activity { get; internal set; } = string.Empty;
    }

    public class ErrorRecord
    {
        /// <summary>
        /// targetObject is ignored and the record has no TargetObject property, unlike the real
        /// ErrorRecord, which keeps it.
        /// </summary>
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            Exception = exception;
            FullyQualifiedErrorId = errorId;
            CategoryInfo = new ErrorCategoryInfo(errorCategory);
        }

        public Exception Exception { get; }

        public string FullyQualifiedErrorId { get; }

        public ErrorCategoryInfo CategoryInfo { get; }

        public override string ToString() => Exception.Message;
    }

    public class WarningRecord
    {
        public WarningRecord(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public override string ToString() => Message;
    }

    public class RuntimeException : Exception
    {
        private readonly string m_ErrorId;
        private readonly ErrorCategory m_Category;
        private ErrorRecord m_ErrorRecord;

        public RuntimeException(string message) : this(message, null, "RuntimeException", ErrorCategory.NotSpecified)
        {
        }

        internal RuntimeException(string message, Exception innerException, string errorId, ErrorCategory category) : base(message, innerException)
        {
            m_ErrorId = errorId;
            m_Category = category;
        }

        public ErrorRecord ErrorRecord => m_ErrorRecord ?? (m_ErrorRecord = new ErrorRecord(this, m_ErrorId, m_Category, null));
    }

    /// <summary>
    /// An error that came from outside the runspace: here a line a native command wrote to its error output.
    /// </summary>
    public class RemoteException : RuntimeException
    {
        public RemoteException(string message) : base(message, null, "NativeCommandError", ErrorCategory.NotSpecified)
        {
        }
    }

    public class CommandNotFoundException : RuntimeException
    {
        internal CommandNotFoundException(string commandName)
            : base(string.Format("The term '{0}' is not recognized as the name of a cmdlet, function, script file, or operable program. Check the spelling of the name, or if a path was included, verify that the path is correct and try again.", commandName),
                   null, "CommandNotFoundException", ErrorCategory.ObjectNotFound)
        {
        }
    }

    public class ParameterBindingException : RuntimeException
    {
        internal ParameterBindingException(string message, string errorId, Exception innerException = null)
            : base(message, innerException, errorId, ErrorCategory.InvalidArgument)
        {
        }
    }

    public class ParseException : RuntimeException
    {
        internal ParseException(string message) : base(message, null, "ParseException", ErrorCategory.ParserError)
        {
        }
    }
}
