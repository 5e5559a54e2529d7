/*
 * Holds one process-wide IDesktop; the setter keeps the first non-null value and silently ignores
 * every later assignment.
 */
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public class DesktopAccessor
    {
        private static IDesktop m_Desktop;

        public static IDesktop DesktopInterface
        {
            get { return m_Desktop; }
            set
            {
                if (m_Desktop == null)
                {
                    m_Desktop = value;
                }
            }
        }
    }
}
