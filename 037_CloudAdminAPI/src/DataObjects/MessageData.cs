namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// One message recorded by the message handler (IMessageHandler.GetAllMessages).
    /// </summary>
    public class MessageData
    {
    }
}
