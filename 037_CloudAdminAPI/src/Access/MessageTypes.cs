namespace CloudAdminAPI.Access
{
    /// <summary>
    /// Message categories passed to the message handler.
    /// </summary>
    public enum MessageTypes
    {
        Information,
        Warning,
        Error,
        Question,
        Debug,
        System,
        Info = Information, Success = Information, MessageBox = Information,
        ERROR = Error, ErrorMessage = Error, Exception = Error, Failure = Error, Critical = Error, Extended = Error
    }
}
