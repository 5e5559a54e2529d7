/*
 * Session data with host, port, ticket and command held as strings.
 */
namespace PlugInBeyond.DataObjects
{
    public class RequestSessionSSH
    {
        public string ID;

        public string Ticket;
        public string Host;
        /// <summary>
        /// Port is kept as a string, not an int.
        /// </summary>
        public string Port;
        public string TicketAtHost;
        public string Link;
        public string Command;
        public int SessionID;
        public string NodeID;
    }
}
