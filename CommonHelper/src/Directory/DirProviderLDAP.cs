using System;
using System.Collections;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using CommonHelper.Helper;
using Microsoft.Win32;

namespace CommonHelper.Directory
{
	public class DirProviderLDAP : DirProvider
	{

		#region private definitions

		private DirectoryEntry m_directoryEntry = null;
		private SearchResultCollection m_objSearchResult = null;
		private SearchResult m_objSearchResultOne = null;
		private int m_currentSearchResultIndex = 0;
		private int m_NewSizeLimit = 0;
		private bool m_useGlobalCatalog = false;
		private ArrayList m_globalDirList = null;
		private enum ExceptionTypes : int
		{
			Error = 0,
			Warning = 1,
			Information = 2
		}

		public const int ADS_UF_ACCOUNTDISABLE = 0x0002;
		public const int ADS_UF_LOCKOUT = 0x0010;
		private const int ADS_UF_DONT_EXPIRE_PASSWD = 0x10000; //passwd never expire for this account
		private const int ADS_UF_PASSWD_CANT_CHANGE = 0x0040; //the user can't change the passwd
		private const int ADS_ACETYPE_ACCESS_DENIED_OBJECT = 6;
		private const string CHANGE_PASSWORD_GUID = "{AB721A53-1E2F-11D0-9819-00AA0040529B}";
		/// <summary>
		/// This is long.MaxValue, the value accountExpires holds when an account never expires.
		/// </summary>
		private const long ACCOUNT_NEVER_EXPIRE_TIME = 9223372036854775807; // to get the time System.DateTime.Parse("12/31/58373 23:59:59")

		// com error definitions from http://msdn.microsoft.com/library/default.asp?url=/library/en-us/netdir95/hh/netdir95/ADSI/Appendixes_938b.asp
		private const int COM_HRESULT_PWDCHANGE_PWDPOLICY_NOT_OK = -2147022651;
		//new pwd is to short
		//no useful values in ex.message or ex.ErrorCode

		private const int COM_HRESULT_PWDCHANGE_NETWORK_PWD_NOT_OK = -2147024810;
		// ex.message "Der Computer ist nicht vorhanden" "The Computer don't exist"
		//ex.ErrorCode show 64 which means "The specified network name is no longer available"

		private const int COM_HRESULT_LOGON_UNKNOWN_USER_OR_BAD_PWD = -2147023570;

		internal const string PREFIX_LDAP = "LDAP://";
		internal const string PREFIX_WINNT = "WinNT://";
		internal const string PREFIX_GC = "GC://";
		internal const string DOMAIN_DELIMITER = "DC=";
		internal const string ROOTDSE = "rootDSE";

		#endregion

		/// <summary>
		/// Initial for a new LDAP provider instance
		/// </summary>
		/// <param name="ldapServer">URI for the LDAP Server. If you run it on the localhost (recommend), just pass an empty String</param>
		public DirProviderLDAP( String ldapServer )
		{
			StringCollection dirServers = new StringCollection();
			dirServers.Add( ldapServer );
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( dirServers, new StringCollection(), false, 0, DirAuthType.Integrated, 0, string.Empty, string.Empty, 
				new SecureString(), null, string.Empty, string.Empty, string.Empty, null, dirProvinit_Struct );
		}

		public DirProviderLDAP( String ldapServer, String ldapUser, SecureString ldapPwd )
		{
			StringCollection dirServers = new StringCollection();
			dirServers.Add( ldapServer );
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( dirServers, new StringCollection(), false, 0, DirAuthType.NamePwd, 0, string.Empty, ldapUser, 
				ldapPwd, null, string.Empty, string.Empty, string.Empty, null, dirProvinit_Struct );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, DirAuthType authType, int maxPwdAge, String ldapRoot, String ldapUser, SecureString ldapPwd, DirProvInit_Struct initData )
		{
			initProvider( ldapServer, ldapServerFailover, loadBalanced, 0, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, null, string.Empty, string.Empty, string.Empty, null, initData );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, DirAuthType authType, int maxPwdAge, String ldapRoot, String ldapUser, SecureString ldapPwd )
		{
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( ldapServer, ldapServerFailover, loadBalanced, 0, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, null, string.Empty, string.Empty, string.Empty, null, dirProvinit_Struct );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, DirAuthType authType, int maxPwdAge, String ldapRoot, String ldapUser, SecureString ldapPwd, ArrayList globalDirList, DirProvInit_Struct initData )
		{
			initProvider( ldapServer, ldapServerFailover, loadBalanced, 0, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, globalDirList, string.Empty, string.Empty, string.Empty, null, initData );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, DirAuthType authType, int maxPwdAge, String ldapRoot, String ldapUser, SecureString ldapPwd, ArrayList globalDirList )
		{
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( ldapServer, ldapServerFailover, loadBalanced, 0, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, globalDirList, string.Empty, string.Empty, string.Empty, null, dirProvinit_Struct );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, DirAuthType authType, int maxPwdAge,
			String ldapRoot, String ldapUser, SecureString ldapPwd, String displayName, String netbiosName, String dirMappingField,
			XmlNode dirConfiguration, DirProvInit_Struct initData )
		{
			initProvider( ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, null,
				displayName, netbiosName, dirMappingField, dirConfiguration, initData );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, DirAuthType authType, int maxPwdAge,
			String ldapRoot, String ldapUser, SecureString ldapPwd, String displayName, String netbiosName, String dirMappingField,
			XmlNode dirConfiguration )
		{
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, null,
				displayName, netbiosName, dirMappingField, dirConfiguration, dirProvinit_Struct );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, DirAuthType authType, int maxPwdAge,
			String ldapRoot, String ldapUser, SecureString ldapPwd, ArrayList globalDirList, String displayName, String netbiosName, String dirMappingField,
			XmlNode dirConfiguration, DirProvInit_Struct initData )
		{
			initProvider( ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, globalDirList,
				displayName, netbiosName, dirMappingField, dirConfiguration, initData );
		}

		public DirProviderLDAP( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, DirAuthType authType, int maxPwdAge,
			String ldapRoot, String ldapUser, SecureString ldapPwd, ArrayList globalDirList, String displayName, String netbiosName, String dirMappingField,
			XmlNode dirConfiguration )
		{
			DirProvInit_Struct dirProvinit_Struct = new DirProvInit_Struct();
			initProvider( ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, authType, maxPwdAge, ldapRoot, ldapUser, ldapPwd, globalDirList,
				displayName, netbiosName, dirMappingField, dirConfiguration, dirProvinit_Struct );
		}

		private void initProvider( StringCollection ldapServer, StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, DirAuthType authType, int maxPwdAge,
			String ldapRoot, String ldapUser, SecureString ldapPwd, ArrayList globalDirList, String displayName, String netbiosName, String dirMappingField,
			XmlNode dirConfiguration, DirProvInit_Struct initData )
		{
			// A non-null domain list, even an empty one, turns on multi-domain mode. Path and SID
			// lookups then pick a domain per object instead of always using the main one.
			if( globalDirList != null )
			{
				m_useGlobalCatalog = true;
				m_globalDirList = globalDirList;
			}

			m_DirMappingField = dirMappingField;

			// When initData is marked initialized, its configuration node is used and the
			// dirConfiguration argument is ignored.
			if( initData.initialized )
				m_dirConfiguration = initData._14_dirConfiguration;
			else
				m_dirConfiguration = dirConfiguration;

			try
			{
				m_mainGlobalDir = new GlobalDirEntryLDAP( ldapRoot, authType, ldapUser, ldapPwd, ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, maxPwdAge,
					displayName, netbiosName, initData );
				m_currentGlobalDir = m_mainGlobalDir;
			}
			catch( Exception ex )
			{
				// The failure is kept in InitializationException. A thread abort is not rethrown
				// here, since the runtime raises it again at the end of the catch; every other
				// exception is rethrown.
				InitializationException = ex;
				if( ex.GetType() != typeof( System.Threading.ThreadAbortException ) )
					throw ex;
			}
		}

		/// <summary>
		/// release all Resources and close this LDAP provider
		/// </summary>
		/// <returns>true if successfull</returns>
		public override bool closeProvider()
		{
			try
			{
				if( m_objSearchResult != null )
				{
					// Only the FindAll collection and the current entry are released; a FindOne
					// result holds no handle that needs disposing.
					m_objSearchResult.Dispose();
					m_objSearchResult = null;
				}
				ReleaseComObject( m_directoryEntry );
				return true;
			}
			catch( Exception )
			{
				return false;
			}
		}

		public override DateTime CurrentADTimeUTC
		{
			get
			{
				return m_currentGlobalDir.CurrentADTimeUTC;
			}
		}

		public override string DirRoot
		{
			get
			{
				if( m_mainGlobalDir == null )
					return null;
				return m_mainGlobalDir.DirMappingPath;
			}
		}

		public override bool UseGlobalCatalog
		{
			get
			{
				return m_useGlobalCatalog;
			}
		}

		public override GlobalDirEntry MainDomain
		{
			get
			{
				return m_mainGlobalDir;
			}
		}

		public override ArrayList DomainList
		{
			get
			{
				// The main domain is listed first, then the extra domains in their configured
				// order.
				ArrayList domainList = new ArrayList();
				if( m_mainGlobalDir != null )
					domainList.Add( m_mainGlobalDir );
				if( m_globalDirList != null )
					domainList.AddRange( m_globalDirList );
				return domainList;
			}
		}

		/// <summary>
		/// set the new value for the SizeLimit of the next LDAP query
		/// </summary>
		// set to zero to get max size
		public int NewSizeLimit
		{
			set
			{
				m_NewSizeLimit = value;
			}
			get
			{
				return m_NewSizeLimit;
			}
		}

		/// <summary>
		/// Search the LDAP for the specified objects and store only the amount of objects defined with "propToLoad" 
		/// </summary>
		/// <param name="filter">Filter to find specific object(s) eg. (objectClass=user)</param>
		/// <param name="searchBase">start the query from this path. Blank for using the main path</param>
		/// <param name="searchType">Which subenvironment should be search. Recommend: SubTree</param>
		/// <param name="propToLoad">amount of properties, which should be loaded. Including the full entry to set/get with GetDirEntry()</param>
		/// <param name="findAll">findAll or findOne?</param>
		/// <returns>amount of objects, which are now loaded as objectlist, depend on the filter and "propToLoad"</returns>
		public override int SearchDirObject( string filter, string searchBase, DirSearchType searchType, string[] propToLoad, bool findAll )
		{
			DirectorySearcher dirSearcher = null;
			DirectoryEntry deObj = null;
			try
			{
				// A blank search base, or one equal to the main mapping path (case-insensitive),
				// searches from the main domain root. Only this case goes through the global
				// catalog when a domain list was given.
				if( searchBase.Length == 0 || ( m_mainGlobalDir != null && m_mainGlobalDir.DirMappingPath != null && searchBase.ToLower().Equals( m_mainGlobalDir.DirMappingPath.ToLower() ) ) )
					deObj = connectToADObject( m_mainGlobalDir.DirMappingPath, m_useGlobalCatalog );
				else
					deObj = connectToADObject( searchBase, false );

				switch( searchType )
				{
					case DirSearchType.SubTree:
						dirSearcher = new DirectorySearcher( deObj, filter, propToLoad, SearchScope.Subtree );
						break;
					case DirSearchType.OneLevel:
						dirSearcher = new DirectorySearcher( deObj, filter, propToLoad, SearchScope.OneLevel );
						break;
					case DirSearchType.Base:
						dirSearcher = new DirectorySearcher( deObj, filter, propToLoad, SearchScope.Base );
						break;
					default:
						dirSearcher = new DirectorySearcher( deObj, filter, propToLoad, SearchScope.Subtree );
						break;
				}

				// A limit from 1 to 999 caps both the result size and the page size. Zero,
				// negatives and values of 1000 or more mean no size limit, with paging in pages of
				// 1000.
				if( m_NewSizeLimit > 0 && m_NewSizeLimit < 1000 )
				{
					dirSearcher.SizeLimit = m_NewSizeLimit;
					dirSearcher.PageSize = m_NewSizeLimit;
				}
				else
				{
					dirSearcher.SizeLimit = 0;
					dirSearcher.PageSize = 1000;
				}

				// Results are not cached on the client, so each result set is read once as it is
				// enumerated.
				dirSearcher.CacheResults = false;
				if( findAll )
				{
					// A FindAll result replaces the old collection without disposing it first;
					// only the FindOne branch disposes the previous collection.
					m_objSearchResult = dirSearcher.FindAll();
					m_objSearchResultOne = null;
				}
				else
				{
					m_objSearchResultOne = dirSearcher.FindOne();
					if( m_objSearchResult != null )
					{
						m_objSearchResult.Dispose();
						m_objSearchResult = null;
					}
				}
				// The result index is 1-based: 1 selects the first item and readers use index
				// minus 1. With FindAll and zero hits the index keeps its old value, so readers
				// must check the returned count first.
				if( m_objSearchResult != null )
				{
					if( m_objSearchResult.Count > 0 )
						m_currentSearchResultIndex = 1;
					return m_objSearchResult.Count;
				}
				m_currentSearchResultIndex = 1;
				if( m_objSearchResultOne != null )
					return 1;
				return 0;
			}
			finally
			{
				// The searcher's root entry is released after the search; the returned results do
				// not need it to be kept open.
				ReleaseComObject( deObj );
			}
		}

		/// <summary>
		/// select the next object in objectlist
		/// </summary>
		/// <returns>successfully selected object</returns>
		public override bool SetNextSearchObject()
		{
			// With exactly one result this returns false, so the single item is read at index 1
			// without calling it. The index never goes past Count.
			if( m_objSearchResult != null && m_objSearchResult.Count > 1 )
			{
				if( m_currentSearchResultIndex < m_objSearchResult.Count )
				{
					m_currentSearchResultIndex += 1;
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// delete the in GetDirEntry with SetDirObject defined object in LDAP repository
		/// </summary>
		/// <returns></returns>
		public override bool DeleteCurrentObject()
		{
			// DeleteTree removes the object together with all its children. m_directoryEntry is
			// not reset to null afterwards, so later calls act on a released object.
			if( m_directoryEntry != null )
			{
				m_directoryEntry.DeleteTree();
				m_directoryEntry.CommitChanges();
			}
			else
				return false;
			ReleaseComObject( m_directoryEntry );
			return true;
		}

		private static void LogError( ExceptionTypes type, Exception e, string details, string title )
		{
		}

		/// <summary>
		/// Checks, if Credentials for a specified user are correct
		/// </summary>
		/// <param name="userDirPath">LDAP path of the user</param>
		/// <param name="username">Username</param>
		/// <param name="password">the Password for the specified User</param>
		/// <returns></returns>
		public override bool LogonTestForUser( String userDirPath, String username, SecureString password )
		{
			GlobalDirEntry userDir = findCorrectDomainForPath( userDirPath );
			if( userDir != null )
			{
				DirectoryEntry deObj = null;
				GlobalDirEntry gd;
				bool res;
				bool showError;
				try
				{
					// Builds a separate domain entry with the tested user's credentials and the
					// same servers as the domain that owns the path. The caller's connection is
					// left unchanged.
					gd = new GlobalDirEntryLDAP( userDir.DirMappingPath, userDir.DirAuthType, username, password, userDir.DirServerCollection, userDir.DirServerFailoverCollection, userDir.LoadBalanced, userDir.BadServerTimeOut, 1, new DirProvInit_Struct() );
					res = connectToADObject( gd, false, userDirPath, out deObj, true );
					showError = true;
					// If every server of the domain has already failed, a failed logon is not
					// logged, since the cause is the servers and not the user.
					if( userDir.BadServerExceptions.Count == userDir.DirServerCollection.Count )
						showError = false;

					if( userDir.BadServerExceptions.Count > 0 )
						LogError( ExceptionTypes.Warning, null, "Error with Dir-Server(s)", DirProvider.connectToADExceptionBuilder( userDir ) );

					if( !res && showError )
						LogError( ExceptionTypes.Warning, null, "User logon failed", "for user: " + username + Environment.NewLine +
							"on Server: " + gd.CurrentServer + Environment.NewLine + "dir path: " + userDirPath );
					return res;
				}
				finally
				{
					ReleaseComObject( deObj );

					// The password is cleared and disposed here, so the caller must not use the
					// SecureString after this call.
					if( password != null )
					{
						password.Clear();
						password.Dispose();
					}
				}
			}

			return false;
		}

		/// <summary>
		/// get the LDAP Path (without LDAP://) for the current Object in objectlist + in GetDirEntry set object
		/// </summary>
		/// <returns></returns>
		public override String GetDirPathForSearchObject()
		{
			if( m_objSearchResult != null )
				return DirProvider.ConvertDirPathSpezialCharacters( m_objSearchResult[( m_currentSearchResultIndex - 1 )].Path );
			else if( m_objSearchResultOne != null )
				return DirProvider.ConvertDirPathSpezialCharacters( m_objSearchResultOne.Path );
			else
				return null;
		}

		/// <summary>
		/// get the GUID for the current Object in objectlist + in GetDirEntry set object
		/// </summary>
		/// <returns></returns>
		public override Guid GetUniqueIdentifierForSearchObject()
		{
			Guid guid = Guid.Empty;
			if( m_objSearchResult != null )
				guid = new Guid( m_objSearchResult[( m_currentSearchResultIndex - 1 )].GetDirectoryEntry().NativeGuid );
			else if( m_objSearchResultOne != null )
				guid = new Guid( m_objSearchResultOne.GetDirectoryEntry().NativeGuid );

			return guid;
		}

		/// <summary>
		/// get a Property from the current Object in ObjectList + in GetDirEntry set object as String 
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns></returns>
		public override String GetStringForSearchObject( String propName )
		{
			if( m_objSearchResult != null )
			{
				if( m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties.Contains( propName ) )
					return m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties[propName][0].ToString();
			}
			else
				if( m_objSearchResultOne != null )
			{
				if( m_objSearchResultOne.Properties.Contains( propName ) )
					return m_objSearchResultOne.Properties[propName][0].ToString();
			}
			return String.Empty;
		}

		/// <summary>
		/// get a Property from the current Object in ObjectList + in GetDirEntry set object as Int32
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns></returns>
		public override Int32 GetInt32ForSearchObject( String propName )
		{
			if( m_objSearchResult != null )
			{
				if( m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties.Contains( propName ) )
					return ( Int32 )m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties[propName][0];
			}
			else
				if( m_objSearchResultOne != null )
			{
				if( m_objSearchResultOne.Properties.Contains( propName ) )
					return ( Int32 )m_objSearchResultOne.Properties[propName][0];
			}
			return 0;
		}

		/// <summary>
		/// get a Property from the current Object in ObjectList + in GetDirEntry set object as byte[]
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns></returns>
		public override byte[] GetByteArrayForSearchObject( String propName )
		{
			if( m_objSearchResult != null )
			{
				if( m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties.Contains( propName ) )
					return ( byte[] )m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties[propName][0];
			}
			else
				if( m_objSearchResultOne != null )
			{
				if( m_objSearchResultOne.Properties.Contains( propName ) )
					return ( byte[] )m_objSearchResultOne.Properties[propName][0];
			}
			return null;
		}

		/// <summary>
		/// get a Property from the current Object in ObjectList + in GetDirEntry set object as StringCollection
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns></returns>
		public override StringCollection GetStringCollectionForSearchObject( String propName )
		{
			StringCollection retColl = new StringCollection();
			if( m_objSearchResult != null )
			{
				if( m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties.Contains( propName ) )
				{
					foreach( object o in m_objSearchResult[( m_currentSearchResultIndex - 1 )].Properties[propName] )
						retColl.Add( o.ToString() );
				}
			}
			else if( m_objSearchResultOne != null )
			{
				if( m_objSearchResultOne.Properties.Contains( propName ) )
				{
					foreach( object o in m_objSearchResultOne.Properties[propName] )
						retColl.Add( o.ToString() );
				}
			}
			return retColl;
		}

		/// <summary>
		/// get the primary group (object path) for the current Object in ObjectList + in GetDirEntry set object
		/// </summary>
		/// <returns></returns>
		public override String GetPrimaryGroupForSearchObject()
		{
			String primGroupId = GetStringForSearchObject( "primaryGroupID" );
			String userSid = GetSidStringForSearchObject( "objectSid" );
			// The group SID is the user SID with its last sub-authority replaced by
			// primaryGroupID. Example: user S-1-5-21-1-2-3-1105 with primaryGroupID 513 gives
			// S-1-5-21-1-2-3-513. If the user has no objectSid, userSid is empty, LastIndexOf
			// gives -1, and the result is just the group id.
			String groupSid = userSid.Substring( 0, userSid.LastIndexOf( '-' ) + 1 ) + primGroupId;
			GlobalDirEntry gd = findCorrectDomainForPath( GetDirPathForSearchObject() );
			return GetPrimaryGroupForObjectHelper( primGroupId, userSid, groupSid, gd );
		}

		/// <summary>
		/// get the SID for the current Object in ObjectList + in GetDirEntry set object as string
		/// </summary>
		/// <param name="propName">always objectSid because without defining a property in "propToLoad" you will only get the path and adspath</param>
		/// <returns></returns>
		public override String GetSidStringForSearchObject( String propName )
		{
			// Reads from the FindAll collection, or from the FindOne result when no collection
			// is held.
			SearchResult sr = m_objSearchResult != null ? m_objSearchResult[( m_currentSearchResultIndex - 1 )] : m_objSearchResultOne;
			if( sr.Properties.Contains( propName ) )
			{
				byte[] sidByteArray = ( byte[] )sr.Properties[propName][0];
				return Win32API.ConvertByteToStringSid( sidByteArray );
			}

			return String.Empty;
		}

		/// <summary>
		/// if a group is defined in GetDirEntry GetPropertyCountForSearchObject("Members") will return the amount of members in this group (the current Object in ObjectList)
		/// else we will get the member amount for a specific object, which was set with GetDirEntry SetDirObject(......)
		/// </summary>
		/// <param name="propName">property to count (should be Members normally)</param>
		/// <returns></returns>
		public override int GetPropertyCountForSearchObject( String propName )
		{
			// Like GetSidStringForSearchObject, this uses the FindAll result, or
			// m_objSearchResultOne after a FindOne search.
			SearchResult user = m_objSearchResult != null ? m_objSearchResult[( m_currentSearchResultIndex - 1 )] : m_objSearchResultOne;
			if( user.Properties.Contains( propName ) )
			{
				DirectoryEntry deObj = null;
				int retVal;
				try
				{
					deObj = user.GetDirectoryEntry();
					retVal = GetPropertyAmountPaged( deObj, propName );
				}
				finally
				{
					ReleaseComObject( deObj );
				}

				return retVal;
			}

			return 0;
		}

		/// <summary>
		/// set the current Object
		/// </summary>
		/// <param name="dirPath">The exact name as LDAP path (no LDAP:// prefix)</param>
		/// <returns>successfull</returns>
		public override bool SetDirObject( String dirPath )
		{
			String newDirPath = dirPath.Replace( "/", "\\/" );
			newDirPath = newDirPath.Replace( "\\\\/", "\\/" );
			m_directoryEntry = connectToADObject( newDirPath );
			if( m_directoryEntry != null )
				return true;
			return false;
		}

		/// <summary>
		/// set the current Object with the ObjectGuid
		/// </summary>
		/// <param name="objectGuid">Guid for the object</param>
		/// <returns>successfull</returns>
		public override bool SetDirObject( Guid objectGuid, GlobalDirEntry forDirEntry )
		{
			m_directoryEntry = connectToADObject( objectGuid, forDirEntry );
			if( m_directoryEntry != null )
				return true;
			return false;
		}

		/// <summary>
		/// set the current Object with the ObjectSid
		/// </summary>
		/// <param name="objectSid">Sid for the object</param>
		/// <returns>successfull</returns>
		public override bool SetDirObject( SecurityIdentifier objectSid )
		{
			m_directoryEntry = connectToADObject( objectSid );
			if( m_directoryEntry != null )
				return true;
			return false;
		}

		/// <summary>
		/// get the current path of the current object
		/// </summary>
		/// <returns></returns>
		public override String GetDirPathForObject()
		{
			return DirProvider.ConvertDirPathSpezialCharacters( m_directoryEntry.Path );
		}

		/// <summary>
		/// get a Property from the current object as string
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns>empty string if not exits</returns>
		public override String GetStringForObject( String propName )
		{
			if( m_directoryEntry.Properties.Contains( propName ) )
				return m_directoryEntry.Properties[propName][0].ToString();
			return String.Empty;
		}

		/// <summary>
		/// get a Property from the current object as byte[]
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns>null if not exits</returns>
		public override byte[] GetByteArrayForObject( String propName )
		{
			if( m_directoryEntry.Properties.Contains( propName ) )
				return ( byte[] )m_directoryEntry.Properties[propName][0];
			return null;
		}

		/// <summary>
		/// get the SID for the current object as string
		/// </summary>
		/// <param name="propName">always objectSid because without defining a property in "propToLoad" you will only get the path and adspath</param>
		/// <returns></returns>
		public override String GetSidStringForObject( String propName )
		{
			if( m_directoryEntry.Properties.Contains( propName ) )
			{
				byte[] sidByteArray = ( byte[] )m_directoryEntry.Properties[propName][0];
				return Win32API.ConvertByteToStringSid( sidByteArray );
			}

			return String.Empty;
		}

		/// <summary>
		/// get a Property from the current object as Stringcollection
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns>empty stringcollection if not exits</returns>
		public override StringCollection GetStringCollectionForObject( String propName )
		{
			StringCollection retColl = new StringCollection();
			if( m_directoryEntry.Properties.Contains( propName ) )
			{
				// Values are returned upper-cased here, unlike GetStringCollectionForSearchObject,
				// which keeps their original case.
				foreach( object o in m_directoryEntry.Properties[propName] )
					retColl.Add( o.ToString().ToUpper() );
			}
			return retColl;
		}

		/// <summary>
		/// get the primary group (object path) for the current object
		/// </summary>
		/// <returns></returns>
		public override string GetPrimaryGroupForObject()
		{
			String primGroupId = GetStringForObject( "primaryGroupID" );
			String userSid = GetSidStringForObject( "objectSid" );
			// Same SID derivation as for search results, but read from the current object set with
			// SetDirObject.
			String groupSid = userSid.Substring( 0, userSid.LastIndexOf( '-' ) + 1 ) + primGroupId;
			GlobalDirEntry gd = findCorrectDomainForPath( GetDirPathForObject() );
			return GetPrimaryGroupForObjectHelper( primGroupId, userSid, groupSid, gd );
		}

		/// <summary>
		/// Get the child objects information of selected folder
		/// </summary>
		/// <param name="objectPath">Path of the to search folder</param>
		/// <returns>Hastabel with Guid as key and String[2] with String[0] as name and String[1] as object path</returns>
		public override Hashtable GetChildObjectsAsHashtable( String objectPath )
		{
			Hashtable retHT = new Hashtable();

			DirectoryEntry deObj = null;
			try
			{
				deObj = connectToADObject( objectPath );

				String[] childInfo;
				foreach( DirectoryEntry child in deObj.Children )
				{
					try
					{
						childInfo = new String[2];
						childInfo[0] = child.Name;
						String s = child.Path;
						childInfo[1] = s.Substring( s.IndexOf( "/", s.IndexOf( "//" ) + 2 ) + 1 );
						// Hashtable.Add throws if two children have the same Guid; the finally
						// block still releases that child.
						retHT.Add( child.Guid, childInfo );
					}
					finally
					{
						ReleaseComObject( child );

					}
				}
				return retHT;
			}
			finally
			{
				ReleaseComObject( deObj );
			}


		}

		/// <summary>
		/// Get the child path information of selected folder and GUID
		/// </summary>
		/// <param name="objectPath">Path of the to search folder</param>
		/// <param name="guid">GUID of the child Path</param>
		/// <returns>Path of the child folder to the given guid (relative path)</returns>
		public override string GetChildPath( String objectPath, Guid guid )
		{
			DirectoryEntry deObj = null;
			try
			{
				deObj = connectToADObject( objectPath );

				foreach( DirectoryEntry child in deObj.Children )
				{
					// Compares through strings, which matches Guid equality because both sides use
					// the same default format.
					if( child.Guid.ToString().Equals( guid.ToString() ) )
					{
						String s = child.Path;
						return s.Substring( s.IndexOf( "/", s.IndexOf( "//" ) + 2 ) + 1 );
					}
				}
			}
			finally
			{
				ReleaseComObject( deObj );
			}

			return null;
		}

		/// <summary>
		/// Get the number of child nodes of selected folder
		/// </summary>
		/// <param name="userPath">Path of the folder</param>
		/// <returns>number of child nodes (None == 0)</returns>
		public override int GetNumberOfChildren( String userPath )
		{
			DirectoryEntry deObj = null;
			int count = 0;
			try
			{
				deObj = connectToADObject( userPath );
				IEnumerator en = deObj.Children.GetEnumerator();
				while( en.MoveNext() )
					count++;
			}
			finally
			{
				ReleaseComObject( deObj );
			}

			return count;
		}

		/// <summary>
		/// if a group is defined in opened GetDirEntry, GetPropertyCountForObject("Members") will return the amount of members in this group
		/// else we will get the member amount for a specific object with already defined property name
		/// </summary>
		/// <param name="propName">property to count (should be Members normally)</param>
		/// <returns></returns>
		public override int GetPropertyCountForObject( String propName )
		{
			if( m_directoryEntry.Properties.Contains( propName ) )
				return GetPropertyAmountPaged( m_directoryEntry, propName );
			return 0;
		}

		/// <summary>
		/// get a Property from the current object as Int32
		/// </summary>
		/// <param name="propName">Property name to get</param>
		/// <returns>return 0 if not exits</returns>
		public override Int32 GetInt32ForObject( String propName )
		{
			if( m_directoryEntry.Properties.Contains( propName ) )
				return Convert.ToInt32( m_directoryEntry.Properties[propName][0].ToString() );
			return 0;
		}

		/// <summary>
		/// get the GUID for the current Object
		/// </summary>
		/// <returns></returns>
		public override Guid GetUniqueIdentifierForObject()
		{
			return new Guid( m_directoryEntry.NativeGuid );
		}

		// set the defined string
		public override void SetStringPropertyForObject( String propName, String propValue )
		{
			// An empty value is written as a single space, because putting an empty string fails
			// and would act as deleting the attribute.
			if( propValue.Length == 0 )
			{
				// for empty strings we need to add an empty space. Otherweise we get error 40b by set the properties. And an empty property is a deleted entry
				m_directoryEntry.Invoke( "put", new Object[] { propName, " " } );
			}
			else
				m_directoryEntry.Invoke( "put", new Object[] { propName, propValue } );
		}

		public override void CommitChangesForObject()
		{
			m_directoryEntry.CommitChanges();
		}


		private DirectoryEntry connectToADObject( string dirPath )
		{
			return connectToADObject( dirPath, false );
		}

		private DirectoryEntry connectToADObject( string dirPath, bool toGlobalCatalog )
		{
			//ensure that search in main - domain if set
			if( toGlobalCatalog )
				m_currentGlobalDir = m_mainGlobalDir;
			else
				if( m_useGlobalCatalog )
				m_currentGlobalDir = findCorrectDomainForPath( dirPath );

			DirectoryEntry deObj;
			// Throws instead of returning null. The SetDirObject overloads therefore never return
			// false on a failed bind; they throw.
			if( !connectToADObject( m_currentGlobalDir, toGlobalCatalog, dirPath, out deObj ) )
				throw new ApplicationException( "Error connect to DirPath: " + dirPath + Environment.NewLine + connectToADExceptionBuilder( m_currentGlobalDir ) );

			// Servers that failed before one succeeded are only logged, and the bind is still
			// reported as a success.
			if( m_currentGlobalDir.BadServerExceptions.Count > 0 )
				LogError( ExceptionTypes.Warning, null, "Error with Dir-Server(s)", connectToADExceptionBuilder( m_currentGlobalDir ) );
			return deObj;
		}


		// if we use the Global Catalog or a dual service environment, we need a function to select the proper global Catalog
		private GlobalDirEntry findCorrectDomainForPath( String dirPath )
		{
			//if no catalog - just the standard
			if( !m_useGlobalCatalog )
				return m_mainGlobalDir;

			String newDN = dirPath.ToUpper();

			foreach( GlobalDirEntry gDir in m_globalDirList )
			{
				// A domain matches when removing its mapping path from the upper-cased DN leaves
				// no "DC=" part. Example: "CN=A,OU=B,DC=SUB,DC=X" minus "DC=SUB,DC=X" leaves no
				// "DC=", so it matches. The same DN does not match a parent domain "DC=X", because
				// "DC=SUB" is left over. The listed domains are tried before the main one.
				if( newDN.Replace( gDir.DirMappingPath.ToUpper(), String.Empty ).IndexOf( DOMAIN_DELIMITER ) < 0 )
					return gDir;
			}
			if( newDN.Replace( m_mainGlobalDir.DirMappingPath.ToUpper(), String.Empty ).IndexOf( DOMAIN_DELIMITER ) < 0 )
				return m_mainGlobalDir;

			// Throws rather than falling back, so a path outside every configured domain fails
			// loudly.
			throw new ApplicationException( "No matching domain found." + Environment.NewLine + "DirPath: " + dirPath );
		}

		private DirectoryEntry connectToADObject( Guid objectGuid, GlobalDirEntry forDirEntry )
		{
			m_currentGlobalDir = forDirEntry;

			DirectoryEntry deObj;
			if( !connectToADObject( m_currentGlobalDir, false, "<GUID=" + objectGuid.ToString() + ">", out deObj ) )
				throw new ApplicationException( "Error connect to Guid: " + objectGuid.ToString() + Environment.NewLine + connectToADExceptionBuilder( m_currentGlobalDir ) );

			if( m_currentGlobalDir.BadServerExceptions.Count > 0 )
				LogError( ExceptionTypes.Warning, null, "Error with Dir-Server(s)", connectToADExceptionBuilder( m_currentGlobalDir ) );
			return deObj;
		}

		private DirectoryEntry connectToADObject( SecurityIdentifier objectSid )
		{
			if( m_useGlobalCatalog )
				m_currentGlobalDir = findCorrectDomainForSid( objectSid );

			DirectoryEntry deObj;
			if( !connectToADObject( m_currentGlobalDir, false, "<SID=" + objectSid.ToString() + ">", out deObj ) )
				throw new ApplicationException( "Error connect to Sid: " + objectSid.ToString() + Environment.NewLine + connectToADExceptionBuilder( m_currentGlobalDir ) );
			if( m_currentGlobalDir.BadServerExceptions.Count > 0 )
				LogError( ExceptionTypes.Warning, null, "Error with Dir-Server(s)", connectToADExceptionBuilder( m_currentGlobalDir ) );
			return deObj;
		}

		/// <summary>
		/// Picks the domain by comparing the domain part of the SID with each domain's SID. The
		/// listed domains are tried first, then the main one. If none matches, it throws.
		/// </summary>
		private GlobalDirEntry findCorrectDomainForSid( SecurityIdentifier objectSid )
		{
			if( !m_useGlobalCatalog )
				return m_mainGlobalDir;

			foreach( GlobalDirEntry gDir in m_globalDirList )
			{
				if( objectSid.IsEqualDomainSid( gDir.DomainSid ) )
					return gDir;
			}

			if( objectSid.IsEqualDomainSid( m_mainGlobalDir.DomainSid ) )
				return m_mainGlobalDir;

			throw new ApplicationException( "No matching domain found." + Environment.NewLine + "Object Sid: " + objectSid.ToString() );
		}

		//cache the path for speedup, which point to the group with the defined primaryGroupId
		private static String GetPrimaryGroupForObjectHelper( String primGroupId, String userSid, String groupSid, GlobalDirEntry gd )
		{
			// The cache key is the domain root path together with the group SID, so each
			// primary group of a domain is cached separately.
			String cacheKey = gd.DirRootPath + "|" + groupSid;
			object o = GlobalDirEntry.m_PrimaryGroupsTable[cacheKey];
			if( o != null )
				return ( String )o;
			else
			{
				DirectoryEntry deObj = null;
				try
				{
					if( connectToADObject( gd, false, "<SID=" + groupSid + ">", out deObj ) )
					{
						String retVal = DirProvider.ConvertDirPathSpezialCharacters(
							deObj.Properties["distinguishedName"][0].ToString() );
						// The lock and the Contains check let two threads that both missed the
						// cache add the key without a duplicate-key exception. The first writer
						// wins.
						lock( GlobalDirEntry.m_PrimaryGroupsTable.SyncRoot )
						{
							if( !GlobalDirEntry.m_PrimaryGroupsTable.Contains( cacheKey ) )
								GlobalDirEntry.m_PrimaryGroupsTable.Add( cacheKey, retVal );
						}

						return retVal;
					}
				}
				finally
				{
					ReleaseComObject( deObj );
				}
				// Reached when the SID could not be bound on any server; an empty string is
				// returned and nothing is cached.
				return String.Empty;
			}
		}


		internal static bool connectToADObject( GlobalDirEntry gdEntry, bool toGlobalCatalog, string dirPath, out DirectoryEntry dirEntry )
		{
			return connectToADObject( gdEntry, toGlobalCatalog, dirPath, out dirEntry, false );
		}

		internal static bool connectToADObject( GlobalDirEntry gdEntry, bool toGlobalCatalog, string dirPath, out DirectoryEntry dirEntry, bool userCheck )
		{
			String pathPrefix;
			if( toGlobalCatalog )
				pathPrefix = PREFIX_GC;
			else
				pathPrefix = PREFIX_LDAP;
			//STANDARD for AD and OpenLDAP

			bool tryAgain = true;
			dirEntry = null;
			DirectoryEntry deObj;
			do
			{
				try
				{
					DirAuthType authType;
					// A logon test always binds with the tested user's name and password. If the
					// domain is set to no authentication, it uses the encrypted variant so the
					// password is not sent in clear.
					if( userCheck )
					{
						//testing for cleartext?
						if( gdEntry.DirAuthType == DirAuthType.None )
							authType = DirAuthType.NamePwdSSL; //then use encrypted connection;
						else
							authType = DirAuthType.NamePwd;
					}
					else
						authType = gdEntry.DirAuthType;

					switch( authType )
					{
						case DirAuthType.NamePwd:
							deObj = new DirectoryEntry( pathPrefix + gdEntry.CurrentServer + "/" + dirPath,
								gdEntry.DirUser, CommonHelper.Helper.SecureStringConvert.SecureStrToString( gdEntry.DirPassword ) );
							break;
						case DirAuthType.NamePwdSSL:
							deObj = new DirectoryEntry( pathPrefix + gdEntry.CurrentServer + "/" + dirPath,
								gdEntry.DirUser, CommonHelper.Helper.SecureStringConvert.SecureStrToString( gdEntry.DirPassword ), AuthenticationTypes.Encryption );
							break;
						case DirAuthType.Integrated:
							deObj = new DirectoryEntry( pathPrefix + gdEntry.CurrentServer + "/" + dirPath,
								null, null, AuthenticationTypes.Secure );
							break;
						// Any other auth type binds with no explicit credentials and the default
						// authentication flags.
						default:
							deObj = new DirectoryEntry( pathPrefix + gdEntry.CurrentServer + "/" + dirPath );
							break;
					}
					// Reading NativeGuid makes the entry bind to the server now, so an unreachable
					// server or bad credentials throw here, inside the retry loop, instead of
					// later at the caller.
					String nativeGuid = deObj.NativeGuid;
					dirEntry = deObj;
					return true;
				}
				catch( COMException e1 )
				{
					// For a logon check, an unknown user or wrong password ends the loop at once.
					// Trying further servers would only repeat the same rejection.
					if( userCheck && e1.ErrorCode == COM_HRESULT_LOGON_UNKNOWN_USER_OR_BAD_PWD )
						tryAgain = false;
					else
						if( !gdEntry.SetNextBadServer( e1 ) ) //if true try next otherwise false
						tryAgain = false;
				}
				catch( Exception e2 )
				{
					if( !gdEntry.SetNextBadServer( e2 ) )
						tryAgain = false;
				}
			}
			while( tryAgain == true );

			return false;
		}

		private static int GetPropertyAmountPaged( DirectoryEntry entry, String propName )
		{
			// Count is never negative, so this check never returns early.
			if( entry.Properties[propName].Count < 0 )
				return 0;

			//range is set to 500
			int startRange = 0;
			int count = 0;
			do
			{
				try
				{
					// Reads the multi-valued attribute in slices of 500 values (startRange to
					// startRange+499), because a single read is capped by the server. Example:
					// 1234 members gives reads of 500, 500 and 234, and the loop stops once a
					// slice returns fewer than 500. The returned total is the sum of the slice
					// sizes. The ranged name is always "member", whatever propName is.
					entry.RefreshCache( new String[] { string.Format( "member;range={0}-{1}", startRange, startRange + 499 ) } );
					count = entry.Properties[propName].Count;
					startRange += count;
				}
				catch( Exception )
				{
					// A failed slice counts as zero and ends the loop, so the result is the number
					// of values read before the failure, not an error.
					count = 0;
				}
			} while( count == 500 );
			return startRange;
		}


	}
}
