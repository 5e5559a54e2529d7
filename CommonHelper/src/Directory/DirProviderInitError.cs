using System;
using System.Collections;
using System.Collections.Specialized;
using System.Security;
using System.Security.Principal;

namespace CommonHelper.Directory
{

    /// <summary>
    /// DirProvider used in place of a provider whose initialization failed; every directory operation rethrows the initialization error.
    /// Enables polymorphism of all DirProvider classes.
    /// </summary>
    public class DirProviderInitError : DirProvider
    {

        /// <summary>
        /// Stored exactly as passed, so zero or negative values are kept unchanged. The unit and
        /// how it is compared against ErrorOccuredAt are left to the caller.
        /// </summary>
        public int BadProviderTimeout;

        /// <summary>
        /// Starts false and is never changed in this class, so whoever logs the error must set it.
        /// </summary>
        public bool ErrorLogged;
        /// <summary>
        /// Stamped in UTC when the instance is constructed, not when the error is first thrown or
        /// logged. Together with BadProviderTimeout it is the reference point for deciding when a
        /// retry is due.
        /// </summary>
        public DateTime ErrorOccuredAt = DateTime.UtcNow;

        public DirProviderInitError(Exception initError, int badProviderTimeout)
        {
            // Every operation below throws this same stored instance. If initError is null, each
            // of those throws becomes a NullReferenceException instead, because the constructor
            // does not check it.
            InitializationException = initError;
            BadProviderTimeout = badProviderTimeout;
        }

        #region From Base



        #region Properties
        /// <summary>
        /// Gets the current AD time UTC.
        /// </summary>
        /// <value>
        /// The current AD time UTC.
        /// </value>
        public override DateTime CurrentADTimeUTC
        {
            get
            {
                // Throwing the stored exception object again replaces its stack trace with this
                // throw site on every call. The original failure location survives only in what
                // was captured or logged when it was first caught.
                throw InitializationException;
            }
        }
        /// <summary>
        /// Gets the dir root.
        /// </summary>
        /// <value>
        /// The dir root.
        /// </value>
        public override string DirRoot
        {
            get
            {
                // This is the one member that returns a value instead of throwing, so code that
                // reads DirRoot on a failed provider gets null and must handle it.
                return null;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [use global catalog].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use global catalog]; otherwise, <c>false</c>.
        /// </value>
        public override bool UseGlobalCatalog
        {
            get
            {
                // Throwing instead of returning false keeps callers from treating the failed
                // provider as if it were configured without the global catalog.
                throw InitializationException;
            }
        }
        /// <summary>
        /// Gets the domain list.
        /// </summary>
        /// <value>
        /// The domain list.
        /// </value>
        public override ArrayList DomainList
        {
            get
            {
                // Throwing instead of returning an empty list keeps callers from concluding the
                // directory has no domains.
                throw InitializationException;
            }
        }
        /// <summary>
        /// Gets the main domain.
        /// </summary>
        /// <value>
        /// The main domain.
        /// </value>
        public override GlobalDirEntry MainDomain
        {
            get
            {
                throw InitializationException;
            }
        }
        #endregion

        #region Default methods for unavailable providers to ensure ease of use
        /// <summary>
        /// Executes a search against the provider.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="propToLoad">The prop to load.</param>
        /// <param name="searchBase">The search base.</param>
        /// <param name="findAll">if set to <c>true</c> [find all].</param>
        /// <returns>The number of returned results.</returns>
        public override int SearchDirObject(string filter, string searchBase, DirSearchType searchType, string[] propToLoad, bool findAll)
        {
            // Throwing instead of returning 0 keeps a failed connection from looking like a search
            // that matched nothing.
            throw InitializationException;
        }

        /// <summary>
        /// Sets the next search object.
        /// </summary>
        /// <returns>
        /// Returns <c>false</c> if no more Entries object can be found, otherwise <c>true</c>.
        /// </returns>
        public override bool SetNextSearchObject()
        {
            // Iteration over results ends with the initialization error rather than with false, so
            // loops written as while (SetNextSearchObject()) stop by exception.
            throw InitializationException;
        }

        /// <summary>
        /// Gets the dir path for seached object in search result.
        /// </summary>
        /// <returns></returns>
        public override string GetDirPathForSearchObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the string for seached object in search result.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override string GetStringForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the int32 for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override int GetInt32ForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the byte array for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override byte[] GetByteArrayForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the sid string for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override string GetSidStringForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the unique identifier for the result object.
        /// </summary>
        /// <returns>Guid for the current result object.</returns>
        public override Guid GetUniqueIdentifierForSearchObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the sid string for the search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns>
        /// Sid string for the search result object.
        /// </returns>
        public override string GetSidStringForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the primary group for search object.
        /// </summary>
        /// <returns></returns>
        public override string GetPrimaryGroupForSearchObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the dir path for object.
        /// </summary>
        /// <returns></returns>
        public override string GetDirPathForObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the string list for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override StringCollection GetStringCollectionForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the property count for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override int GetPropertyCountForSearchObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Sets the dir object.
        /// </summary>
        /// <param name="dirPath">The dir path.</param>
        /// <returns></returns>
        public override bool SetDirObject(string dirPath)
        {
            // Every SetDirObject overload throws instead of returning false. A missing object and
            // an unavailable directory therefore stay distinguishable to the caller.
            throw InitializationException;
        }

        /// <summary>
        /// Sets the dir object.
        /// </summary>
        /// <param name="objectGuid">The object GUID.</param>
        /// <param name="forDirObject">For dir object.</param>
        /// <returns></returns>
        public override bool SetDirObject(Guid objectGuid, GlobalDirEntry forDirObject)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Sets the dir object.
        /// </summary>
        /// <param name="objectSid">The object sid.</param>
        /// <returns></returns>
        public override bool SetDirObject(SecurityIdentifier objectSid)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the string for Path.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override string GetStringForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the byte array.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override byte[] GetByteArrayForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the string list.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override StringCollection GetStringCollectionForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the primary group for object.
        /// </summary>
        /// <returns></returns>
        public override string GetPrimaryGroupForObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the childs objects as hashtable.
        /// </summary>
        /// <param name="objectPath">The container path.</param>
        /// <returns></returns>
        public override Hashtable GetChildObjectsAsHashtable(string objectPath)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the pah to the child with the given guid.
        /// </summary>
        /// <param name="objectPath">The object path.</param>
        /// <param name="guid">The GUID.</param>
        /// <returns></returns>
        public override string GetChildPath(string objectPath, Guid guid)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the number of children.
        /// </summary>
        /// <param name="userPath">The user path.</param>
        /// <returns></returns>
        public override int GetNumberOfChildren(string userPath)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the property count for search object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override int GetPropertyCountForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the Int32 for object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public override int GetInt32ForObject(string propName)
        {
            throw InitializationException;
        }

        /// <summary>
        /// Gets the unique identifier for object.
        /// </summary>
        /// <returns></returns>
        public override Guid GetUniqueIdentifierForObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Sets the string property for object.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <param name="propValue">The prop value.</param>
        public override void SetStringPropertyForObject(string propName, string propValue)
        {
            // Writes are refused before anything is staged, so CommitChangesForObject has nothing
            // pending and throws as well.
            throw InitializationException;
        }

        /// <summary>
        /// Commits the changes for object.
        /// </summary>
        public override void CommitChangesForObject()
        {
            throw InitializationException;
        }

        /// <summary>
        /// Logon testss for user.
        /// </summary>
        /// <param name="userDirPath">The user dir path.</param>
        /// <param name="username">Users username</param>
        /// <param name="password">The password.</param>
        /// <returns>
        /// Status for the login.
        /// </returns>
        public override bool LogonTestForUser(string userDirPath, string username, SecureString password)
        {
            // Throwing instead of returning false keeps an unreachable directory from being
            // reported as wrong credentials.
            throw InitializationException;
        }

        /// <summary>
        /// Deletes the current object.
        /// </summary>
        /// <returns></returns>
        public override bool DeleteCurrentObject()
        {
            // Throwing instead of returning false keeps callers from treating the object as
            // present but not deletable.
            throw InitializationException;
        }
        #endregion
        /// <summary>
        /// This is the only operation that succeeds, so shutdown and cleanup code can close every
        /// provider the same way without catching the initialization error.
        /// </summary>
        public override bool closeProvider()
        {
            return true;//there was nothing to close.
        }
        #endregion
    }
}
