/*
 * Creates and opens IDbProvider instances and parses connection strings. The configured string is
 * read once from the "vCCDbConnection" setting, its password decrypted with vSecureIT, and the
 * result cached in savedConnString behind the PwdStillDecrypted flag. The GetProvider and
 * GetProviderAsynch overloads fall back to that cache when no string is given. They build a
 * DbProviderSql through GetProviderCore, stamp the current vCCIdentity's full name as last-update
 * user, open the connection and switch logging off. The CheckConnectionString overloads open a
 * throwaway provider only to see whether opening succeeds. The parsing helpers split on ';' and
 * then on the first '='.
 */
using System;
using System.Threading;
using prileno.vSIT;
using CloudAdminCommon.User;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// Standard class to get the correct database connection
    /// </summary>
    public class GetDbProvider
    {
        private static string[] DbDnsStringPair = { string.Empty, string.Empty };
        /// <summary>
        /// Entries must be upper case, because getPartOfConnectionString upper-cases and trims each
        /// key before comparing.
        /// </summary>
        public static string[] PwdStrings = { "PWD", "PASSWORD" };
        private static string[] IntegratedStrings = { "INTEGRATED SECURITY", "TRUSTED_CONNECTION" };
        /// <summary>
        /// Compared with the value after upper-casing, so "sspi", "True" and "YES" all count as
        /// enabled.
        /// </summary>
        private static string[] IntegratedYesStrings = { "YES", "TRUE", "SSPI" };
        /// <summary>
        /// Public, so setting it back to false makes the next GetConnectionString re-read the
        /// configuration and decrypt again.
        /// </summary>
        public static bool PwdStillDecrypted = false;
        /// <summary>
        /// Holds the connection string with its password already decrypted once GetConnectionString
        /// has run successfully.
        /// </summary>
        private static string savedConnString = string.Empty;

        public static IDbProvider GetProvider()
        {
            return GetProvider(true, string.Empty);
        }
        public static IDbProvider GetProviderAsynch()
        {
            return GetProviderAsynch(true, string.Empty);
        }
        public static IDbProvider GetProvider(string connectionString)
        {
            return GetProvider(true, connectionString);
        }
        public static IDbProvider GetProviderAsynch(string connectionString)
        {
            return GetProviderAsynch(true, connectionString);
        }
        /// <summary>
        /// throwExceptions is passed on to the provider.
        /// </summary>
        public static IDbProvider GetProvider(bool throwExceptions)
        {
            return GetProvider(throwExceptions, string.Empty);
        }
        /// <summary>
        /// An empty or null connectionString means the cached configured one. The identity test
        /// uses the exact runtime type, so an identity of a class derived from vCCIdentity does not
        /// set the last-update user.
        /// </summary>
        public static IDbProvider GetProvider(bool throwExceptions, string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                connectionString = GetConnectionString();
            }
            IDbProvider prov = GetProviderCore(throwExceptions);
            //Special security
            if (Thread.CurrentPrincipal.Identity.GetType().Equals(typeof(vCCIdentity)))
            {
                vCCIdentity user = (vCCIdentity)Thread.CurrentPrincipal.Identity;
                prov.SetParamLastUpdateBy(user.FullName);
            }
            prov.OpenConnection(connectionString);
            //no need for logging to be in database effective for release
            prov.SetLogMode(false);
            return prov;
        }
        /// <summary>
        /// Same sequence as GetProvider, except the connection is opened through
        /// OpenConnectionAsynch.
        /// </summary>
        public static IDbProvider GetProviderAsynch(bool throwExceptions, string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                connectionString = GetConnectionString();
            }
            IDbProvider prov = GetProviderCore(throwExceptions);
            //Special security
            if (Thread.CurrentPrincipal.Identity.GetType().Equals(typeof(vCCIdentity)))
            {
                vCCIdentity user = (vCCIdentity)Thread.CurrentPrincipal.Identity;
                prov.SetParamLastUpdateBy(user.FullName);
            }
            prov.OpenConnectionAsynch(connectionString);
            //no need for logging to be in database effective for release
            prov.SetLogMode(false);
            return prov;
        }

        /// <summary>
        /// With throwExceptions false, exception mode is switched off and DatabaseFullName is left
        /// unset. With true, the exception mode is not touched and DatabaseFullName becomes "vCC".
        /// </summary>
        public static IDbProvider GetProviderCore(bool throwExceptions)
        {
            IDbProvider dbProvider = new DbProviderSql();
            if (throwExceptions == false)
            {
                dbProvider.SetExceptionMode(false);
            }
            else
            {
                dbProvider.DatabaseFullName = "vCC";
            }
            return dbProvider;
        }

        /// <summary>
        /// Later calls return the cache even if the configuration changes. If reading or decrypting
        /// throws, the flag stays false, so the next call tries again.
        /// </summary>
        public static string GetConnectionString()
        {
            if (PwdStillDecrypted == false)
            {
                savedConnString = TransformPwdInConnection(GetXmlConfiguration.GetValueAsString("vCCDbConnection"), true);
                PwdStillDecrypted = true;
            }
            return savedConnString;
        }

        /// <summary>
        /// Checks within a connection string whether Integrated Security is enabled or not
        /// </summary>
        public static bool IsIntegratedSecurityEnabled(string connectionString)
        {
            string[] part;
            string val;
            if (getPartOfConnectionString(IntegratedStrings, connectionString, out part))
            {
                foreach (string possVal in IntegratedYesStrings)
                {
                    val = part[1].ToUpper();
                    if (possVal.Equals(val.ToUpper()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// To get
        ///   the decrypted password from the connectionString
        /// or to
        /// insert the encrypted password produced somewhere else into the connectionString;
        /// if there is no password part, nothing will be changed at all
        /// </summary>
        /// <param name="connectionString">Connection properties</param>
        /// <param name="decrypt">True to get the decrypted part of Connection properties</param>
        /// <returns>Transformed connect</returns>
        internal static string TransformPwdInConnection(string connectionString, bool decrypt)
        {
            string[] part;
            if (getPartOfConnectionString(PwdStrings, connectionString, out part))
            {
                string transformedPwd;
                string rawPart = part[1].Trim();
                try
                {
                    if (decrypt)
                    {
                        transformedPwd = string.IsNullOrEmpty(rawPart) ? string.Empty : vSecureIT.Decrypt(rawPart);
                    }
                    else
                    {
                        transformedPwd = vSecureIT.Encrypt(rawPart);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // Replaces text using the key and value as written in the string, joined by "=".
                // Every identical occurrence in the string is replaced.
                return connectionString.Replace(part[0] + "=" + part[1], part[0] + "=" + transformedPwd);
            }
            return connectionString;
        }

        /// <summary>
        /// Returns false when reading or decrypting the configured string fails, and otherwise
        /// tests that string by opening it.
        /// </summary>
        public static bool CheckConnectionString()
        {
            string connString;
            try
            {
                connString = GetConnectionString();
            }
            catch (Exception)
            {
                return false;
            }
            return CheckConnectionString(connString);
        }
        /// <summary>
        /// exceptionText is set only when creating or opening the provider throws; on empty input
        /// it keeps the caller's value. The finally block closes the provider whether or not
        /// opening succeeded.
        /// </summary>
        public static bool CheckConnectionString(string databaseConnection, ref string exceptionText)
        {
            if (string.IsNullOrEmpty(databaseConnection))
            {
                return false;
            }
            IDbProvider prov = null;
            try
            {
                if (databaseConnection == null || databaseConnection.Length == 0)
                {
                    return false;
                }
                prov = GetProviderCore(true);
                prov.OpenConnection(databaseConnection);
            }
            catch (Exception ex)
            {
                exceptionText = ex.Message;
                return false;
            }
            finally
            {
                if (prov != null)
                    prov.CloseConnection();
            }
            return true;
        }
        /// <summary>
        /// Same test as the overload above, but the exception message is discarded.
        /// </summary>
        public static bool CheckConnectionString(string databaseConnection)
        {
            if (string.IsNullOrEmpty(databaseConnection))
            {
                return false;
            }
            IDbProvider prov = null;
            try
            {
                if (databaseConnection == null || databaseConnection.Length == 0)
                {
                    return false;
                }
                prov = GetProviderCore(true);
                prov.OpenConnection(databaseConnection);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (prov != null)
                    prov.CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// Gets the properties of the configured connection string
        /// </summary>
        /// <returns>Environment params</returns>
        public static EnvironmentParams GetConnectionProperties()
        {
            try
            {
                return GetConnectionProperties(GetConnectionString());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Keys are trimmed and matched after ToUpper, and values keep their spaces. The
        /// same goes for "Integrated Security=false", which still sets Integrated to true.
        /// </summary>
        public static EnvironmentParams GetConnectionProperties(string connectionString)
        {
            try
            {
                EnvironmentParams ep = new EnvironmentParams();
                foreach (string item in connectionString.Split(';'))
                {
                    // Splitting into at most two parts keeps values that contain '=' whole, such
                    // as an encoded password.
                    string[] pair = item.Split(new char[] { '=' }, 2);
                    if (pair.Length == 2)
                    {
                        switch (pair[0].Trim().ToUpper())
                        {
                            case "SERVER": ep.SQLServer = pair[1]; break;
                            case "UID":
                            case "USERID":
                                ep.User = pair[1];
                                break;
                            case "PWD":
                            case "PASSWORD":
                                ep.Password = pair[1];
                                break;
                            case "DATABASE": ep.Database = pair[1]; break;
                            case "INTEGRATED SECURITY":
                            case "TRUSTED_CONNECTION":
                                ep.Integrated = true;
                                break;
                        }
                    }
                }
                return ep;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Method that determines whether a connection string contains a certain keyword
        /// </summary>
        private static bool getPartOfConnectionString(string[] whichPart, string connectionString, out string[] foundPart)
        {
            foundPart = new string[] { "", "" };
            //foundPart[0] should be one of the items in whichPart[]
            //foundPart[1] contains the value, it can be empty, null
            if (connectionString != null && connectionString.Length > 0)
            {
                string[] parts = connectionString.Split(';');
                string[] pair;
                char[] eqSplit = { '=' };
                string which;
                foreach (string item in parts)
                {
                    pair = item.Split(eqSplit, 2);
                    if (pair.Length > 1)
                    {
                        which = pair[0].ToUpper().Trim();
                        foreach (string keySingle in whichPart)
                        {
                            if (keySingle.Equals(which))
                            {
                                foundPart = pair;
                                // Rebuilds the value as everything after the key and its first
                                // '=', spaces included.
                                foundPart[1] = item.Remove(0, foundPart[0].Length + 1);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
