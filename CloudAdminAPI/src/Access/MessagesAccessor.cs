/*
 * Holds one process-wide IMessageHandler; the setter keeps the first non-null handler and ignores
 * later ones, so Messages stays null until one is set.
 */
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public class MessagesAccessor
    {
        private static IMessageHandler m_MessageHandler;

        public static IMessageHandler Messages
        {
            get { return m_MessageHandler; }
            set
            {
                if (m_MessageHandler == null)
                {
                    m_MessageHandler = value;
                }
            }
        }
    }
}
