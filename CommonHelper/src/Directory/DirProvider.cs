using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Net;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Xml;
using CommonHelper.Helper;

namespace CommonHelper.Directory
{
    /// <summary>
    /// Directory access for one domain. Created directly (or by GetDirProvider) it talks LDAP
    /// through System.DirectoryServices.Protocols: ExecuteSearch loads a response that the
    /// Get...FromResponse members read. The object and search-object members work on ADSI
    /// entries; this class hands them to a DirProviderLDAP for the same domain and credentials,
    /// subclasses (DirProviderLDAP, DirProviderInitError) implement them themselves.
    /// </summary>
    public class DirProvider : IDisposable
    {
        protected string m_DirMappingField;
        protected XmlNode m_dirConfiguration;
        protected GlobalDirEntry m_mainGlobalDir;
        protected GlobalDirEntry m_currentGlobalDir;

        private readonly string m_domain;
        private readonly string m_user;
        private readonly SecureString m_password;
        private readonly bool m_useSsl;
        private List<SearchResult> m_response;
        private DirProviderLDAP m_ldap;

        protected DirProvider()
        {
        }

        public DirProvider(string domain) : this(domain, null, null, false)
        {
        }

        public DirProvider(string domain, string user, SecureString password) : this(domain, user, password, false)
        {
        }

        /// <summary>
        /// The directory server of the domain (host or host:port). Searches run through
        /// System.DirectoryServices (as Mono ships it, over its own LDAP client), bound with the
        /// user when given, anonymously otherwise.
        /// </summary>
        public DirProvider(string domain, string user, SecureString password, bool useSsl)
        {
            m_domain = domain;
            m_user = user;
            m_password = password;
            m_useSsl = useSsl;
        }

        public Exception InitializationException { get; protected set; }

        #region LDAP search

        /// <summary>
        /// Runs the search and keeps its response for the Get...FromResponse members.
        /// </summary>
        /// <returns>number of entries found</returns>
        private DirectoryEntry Entry(string path)
        {
            string adsPath = "LDAP://" + m_domain + (string.IsNullOrEmpty(path) ? string.Empty : "/" + path);
            AuthenticationTypes auth = m_useSsl ? AuthenticationTypes.SecureSocketsLayer : AuthenticationTypes.None;
            return m_user == null ? new DirectoryEntry(adsPath, null, null, auth) : new DirectoryEntry(adsPath, m_user, SecureStringConvert.SecureStrToString(m_password), auth);
        }

        public int ExecuteSearch(string filter, string searchBase, System.DirectoryServices.Protocols.SearchScope scope, string[] attributes)
        {
            using (DirectoryEntry entry = Entry(searchBase))
            using (DirectorySearcher searcher = new DirectorySearcher(entry, filter, attributes, (System.DirectoryServices.SearchScope)(int)scope))
            using (SearchResultCollection results = searcher.FindAll())
            {
                m_response = new List<SearchResult>();
                foreach (SearchResult result in results)
                    m_response.Add(result);
            }
            return m_response.Count;
        }

        private ResultPropertyValueCollection GetAttribute(string attributeName, int entryIndex)
        {
            SearchResult entry = m_response[entryIndex];
            return entry.Properties.Contains(attributeName) ? entry.Properties[attributeName] : null;
        }

        public string GetStringFromResponse(string attributeName, int entryIndex, int valueIndex)
        {
            ResultPropertyValueCollection attr = GetAttribute(attributeName, entryIndex);
            if (attr == null || valueIndex >= attr.Count)
                return String.Empty;
            return Convert.ToString(attr[valueIndex]);
        }

        /// <returns>0 if the entry has no such value</returns>
        public int GetInt32FromResponse(string attributeName, int entryIndex, int valueIndex)
        {
            string value = GetStringFromResponse(attributeName, entryIndex, valueIndex);
            return value.Length == 0 ? 0 : Convert.ToInt32(value);
        }

        /// <returns>null if the entry has no such value</returns>
        public byte[] GetByteArrayFromResponse(string attributeName, int entryIndex, int valueIndex)
        {
            ResultPropertyValueCollection attr = GetAttribute(attributeName, entryIndex);
            if (attr == null || valueIndex >= attr.Count)
                return null;
            // Mono's client hands binary values on as text.
            return attr[valueIndex] as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(attr[valueIndex]));
        }

        /// <summary>
        /// The bytes of a binary value written as their decimal numbers one after another, the
        /// form the synchronisation uses as object id.
        /// </summary>
        public string GetByteArrayAsStringFromResponse(string attributeName, int entryIndex, int valueIndex)
        {
            byte[] value = GetByteArrayFromResponse(attributeName, entryIndex, valueIndex);
            if (value == null)
                return String.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in value)
                sb.Append(b.ToString());
            return sb.ToString();
        }

        /// <returns>all values; empty if the entry has no such attribute</returns>
        public List<string> GetStringCollectionFromResponse(string attributeName, int entryIndex)
        {
            List<string> values = new List<string>();
            ResultPropertyValueCollection attr = GetAttribute(attributeName, entryIndex);
            if (attr != null)
                foreach (object value in attr)
                    values.Add(Convert.ToString(value));
            return values;
        }

        #endregion

        #region helpers for the providers

        /// <summary>
        /// ADSI path ("LDAP://server/CN=a\/b,DC=x") or DN to a plain DN ("CN=a/b,DC=x").
        /// </summary>
        public static string ConvertDirPathSpezialCharacters(string dirPath)
        {
            int scheme = dirPath.IndexOf("://");
            if (scheme >= 0)
            {
                int slash = dirPath.IndexOf('/', scheme + 3);
                dirPath = slash >= 0 ? dirPath.Substring(slash + 1) : String.Empty;
            }
            return dirPath.Replace("\\/", "/");
        }

        /// <summary>
        /// Text listing the servers of the domain that failed and their errors.
        /// </summary>
        public static string connectToADExceptionBuilder(GlobalDirEntry gd)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Domain: ").Append(gd.DirMappingPath);
            foreach (Exception e in gd.BadServerExceptions)
                sb.Append(Environment.NewLine).Append(e.Message);
            return sb.ToString();
        }

        protected static void ReleaseComObject(DirectoryEntry entry)
        {
            if (entry != null)
                entry.Dispose();
        }

        #endregion

        #region directory objects (ADSI)

        private DirProviderLDAP Ldap
        {
            get
            {
                if (m_ldap == null)
                    m_ldap = m_user == null ? new DirProviderLDAP(m_domain) : new DirProviderLDAP(m_domain, m_user, m_password.Copy());
                return m_ldap;
            }
        }

        /// <summary>
        /// Root DN of the domain (defaultNamingContext of the root DSE, the entry of the empty DN:
        /// Mono's client reads "RootDSE" as a DN).
        /// </summary>
        public virtual string DirRoot
        {
            get
            {
                using (DirectoryEntry root = Entry(string.Empty))
                    return Convert.ToString(root.Properties["defaultNamingContext"].Value);
            }
        }

        public virtual DateTime CurrentADTimeUTC => Ldap.CurrentADTimeUTC;
        public virtual bool UseGlobalCatalog => Ldap.UseGlobalCatalog;
        public virtual ArrayList DomainList => Ldap.DomainList;
        public virtual GlobalDirEntry MainDomain => Ldap.MainDomain;

        public virtual int SearchDirObject(string filter, string searchBase, DirSearchType searchType, string[] propToLoad, bool findAll) => Ldap.SearchDirObject(filter, searchBase, searchType, propToLoad, findAll);
        public virtual bool SetNextSearchObject() => Ldap.SetNextSearchObject();
        public virtual string GetDirPathForSearchObject() => Ldap.GetDirPathForSearchObject();
        public virtual string GetStringForSearchObject(string propName) => Ldap.GetStringForSearchObject(propName);
        public virtual int GetInt32ForSearchObject(string propName) => Ldap.GetInt32ForSearchObject(propName);
        public virtual byte[] GetByteArrayForSearchObject(string propName) => Ldap.GetByteArrayForSearchObject(propName);
        public virtual Guid GetUniqueIdentifierForSearchObject() => Ldap.GetUniqueIdentifierForSearchObject();
        public virtual string GetSidStringForSearchObject(string propName) => Ldap.GetSidStringForSearchObject(propName);
        public virtual string GetPrimaryGroupForSearchObject() => Ldap.GetPrimaryGroupForSearchObject();
        public virtual StringCollection GetStringCollectionForSearchObject(string propName) => Ldap.GetStringCollectionForSearchObject(propName);
        public virtual int GetPropertyCountForSearchObject(string propName) => Ldap.GetPropertyCountForSearchObject(propName);

        public virtual bool SetDirObject(string dirPath) => Ldap.SetDirObject(dirPath);
        public virtual bool SetDirObject(Guid objectGuid, GlobalDirEntry forDirObject) => Ldap.SetDirObject(objectGuid, forDirObject);
        public virtual bool SetDirObject(SecurityIdentifier objectSid) => Ldap.SetDirObject(objectSid);
        public virtual string GetDirPathForObject() => Ldap.GetDirPathForObject();
        public virtual string GetStringForObject(string propName) => Ldap.GetStringForObject(propName);
        public virtual byte[] GetByteArrayForObject(string propName) => Ldap.GetByteArrayForObject(propName);
        public virtual string GetSidStringForObject(string propName) => Ldap.GetSidStringForObject(propName);
        public virtual StringCollection GetStringCollectionForObject(string propName) => Ldap.GetStringCollectionForObject(propName);
        public virtual string GetPrimaryGroupForObject() => Ldap.GetPrimaryGroupForObject();
        public virtual int GetPropertyCountForObject(string propName) => Ldap.GetPropertyCountForObject(propName);
        public virtual int GetInt32ForObject(string propName) => Ldap.GetInt32ForObject(propName);
        public virtual Guid GetUniqueIdentifierForObject() => Ldap.GetUniqueIdentifierForObject();
        public virtual void SetStringPropertyForObject(string propName, string propValue) => Ldap.SetStringPropertyForObject(propName, propValue);
        public virtual void CommitChangesForObject() => Ldap.CommitChangesForObject();
        public virtual bool DeleteCurrentObject() => Ldap.DeleteCurrentObject();

        public virtual Hashtable GetChildObjectsAsHashtable(string objectPath) => Ldap.GetChildObjectsAsHashtable(objectPath);
        public virtual string GetChildPath(string objectPath, Guid guid) => Ldap.GetChildPath(objectPath, guid);
        public virtual int GetNumberOfChildren(string userPath) => Ldap.GetNumberOfChildren(userPath);
        public virtual bool LogonTestForUser(string userDirPath, string username, SecureString password) => Ldap.LogonTestForUser(userDirPath, username, password);

        /// <summary>
        /// Releases the connection and the current objects.
        /// </summary>
        public virtual bool closeProvider()
        {
            return m_ldap == null || m_ldap.closeProvider();
        }

        #endregion

        public void Dispose()
        {
            closeProvider();
        }
    }
}
