namespace prileno
{
    public static class WMKSConstants
    {
        /// <summary>
        /// The states the console page reports from getConnectionState(), in lower case.
        /// </summary>
        public enum ConsoleConnectionState
        {
            DISCONNECTED,
            CONNECTING,
            CONNECTED
        }
    }
}
