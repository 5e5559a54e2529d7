using System;
using System.Collections;
using System.Collections.Specialized;
using System.Security;
using System.Security.Principal;
using CommonHelper.Helper;

namespace CommonHelper.Directory
{
    /// <summary>
    /// One configured domain: its root, credentials and servers. The servers (main list, then
    /// failover list) are used in turn; a server that fails is recorded in BadServerExceptions
    /// and the next one becomes CurrentServer.
    /// </summary>
    public abstract class GlobalDirEntry
    {
        /// <summary>
        /// Cache of the primary group path per domain root (DirRootPath).
        /// </summary>
        public static Hashtable m_PrimaryGroupsTable = new Hashtable();

        private readonly ArrayList m_servers = new ArrayList();
        private int m_serverIndex;

        protected GlobalDirEntry(string dirRootPath, DirAuthType authType, string dirUser, SecureString dirPassword, StringCollection servers,
            StringCollection failoverServers, bool loadBalanced, int badServerTimeOut)
        {
            DirRootPath = dirRootPath;
            DirMappingPath = dirRootPath;
            DirAuthType = authType;
            DirUser = dirUser;
            DirPassword = dirPassword;
            DirServerCollection = servers;
            DirServerFailoverCollection = failoverServers;
            LoadBalanced = loadBalanced;
            BadServerTimeOut = badServerTimeOut;
            BadServerExceptions = new ArrayList();

            // Load balancing starts each domain entry on a random main server.
            ArrayList main = new ArrayList(servers);
            if (loadBalanced && main.Count > 1)
            {
                int start = new Random().Next(main.Count);
                for (int i = 0; i < main.Count; i++)
                    m_servers.Add(main[(start + i) % main.Count]);
            }
            else
                m_servers.AddRange(main);
            if (failoverServers != null)
                m_servers.AddRange(failoverServers);
        }

        public string DirRootPath { get; protected set; }

        /// <summary>
        /// Distinguished name of the domain root (e.g. "DC=sub,DC=example,DC=com").
        /// </summary>
        public string DirMappingPath { get; protected set; }

        public DirAuthType DirAuthType { get; }

        public string DirUser { get; }

        public SecureString DirPassword { get; }

        public StringCollection DirServerCollection { get; }

        public StringCollection DirServerFailoverCollection { get; }

        public bool LoadBalanced { get; }

        public int BadServerTimeOut { get; }

        /// <summary>
        /// The errors of the servers that failed, in the order they failed.
        /// </summary>
        public ArrayList BadServerExceptions { get; }

        /// <summary>
        /// Server used for the next bind; empty when no server is configured (serverless bind).
        /// </summary>
        public string CurrentServer
        {
            get
            {
                return m_serverIndex < m_servers.Count ? (string)m_servers[m_serverIndex] : String.Empty;
            }
        }

        /// <summary>
        /// Records the error of the current server and moves on to the next one.
        /// </summary>
        /// <returns>true if another server is left to try</returns>
        public bool SetNextBadServer(Exception error)
        {
            BadServerExceptions.Add(error);
            m_serverIndex++;
            return m_serverIndex < m_servers.Count;
        }

        public abstract DateTime CurrentADTimeUTC { get; }

        public abstract SecurityIdentifier DomainSid { get; }
    }
}
