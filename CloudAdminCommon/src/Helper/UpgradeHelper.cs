/*
 * Upgrades an environment database by running the embedded current creation scripts, then writes
 * the scheme and stored procedure versions into the stored environment settings. The
 * ScriptExecuter is kept in a public field so that after a failed run the caller can read
 * ExecutionException, which also receives errors from the settings update. The versions are
 * written only after every script succeeded.
 */
using System;
using System.ComponentModel;
using System.Threading;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using CommonHelper.Helper;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Brings an environment database to the current scheme and stored procedure versions and
    /// records them in the environment settings.
    /// </summary>
    public class UpgradeHelper
    {
        /// <summary>The executer of the last run; its ExecutionException tells why a run failed.</summary>
        public ScriptExecuter m_ScriptExecuter;

        /// <summary>
        /// The current scripts create what is missing and replace every stored procedure, so they
        /// serve every version CheckVersion offers an upgrade from.
        /// </summary>
        public ScriptExecuteResults RunDatabaseUpgrade(DatabaseScriptParameter parameter, BackgroundWorker worker)
        {
            // When a culture is given, the UI culture of the running thread is switched before
            // anything runs, so resource texts looked up on this thread follow it.
            if (parameter.CultureInfo != null)
            {
                Thread.CurrentThread.CurrentUICulture = parameter.CultureInfo;
            }

            m_ScriptExecuter = new ScriptExecuter()
            {
                AssemblyName = "CloudAdminDataAccess.dll",
                RootNamespace = "CloudAdminDataAccess.",
                DatabaseServer = parameter.DatabaseServer,
                DatabaseName = parameter.DatabaseName,
                DatabaseCreateUser = parameter.DatabaseCreateUser,
                DatabaseCreatePassword = parameter.DatabaseCreatePassword,
                DatabaseCreateAuth = parameter.DatabaseCreateAuth,
                UseSSLEncryption = parameter.UseSSLEncryption,
                TrustServerCertificate = parameter.TrustServerCertificate,
                SPNServer = parameter.SPNServer
            };
            m_ScriptExecuter.ExecuteScripts.AddRange(CloudAdminDataAccess.Scripts.DatabaseScripts.CreateDatabaseCurrent);

            // Runs the queued scripts and passes the worker on; any result other than NoError is
            // returned as is, and the stored versions stay untouched.
            ScriptExecuteResults result = m_ScriptExecuter.Start(worker);
            if (result != ScriptExecuteResults.NoError)
            {
                return result;
            }

            try
            {
                string conn = SqlHelper.GetConnectionString(parameter.DatabaseServer, parameter.DatabaseName, parameter.DatabaseCreateUser, parameter.DatabaseCreatePassword,
                    parameter.DatabaseCreateAuth, parameter.UseSSLEncryption, parameter.TrustServerCertificate, 0, string.Empty, false, parameter.SPNServer);
                SqlDataAccessor dataAccess = new SqlDataAccessor(ConnectionHelper.EncryptConnectionString(conn));
                dataAccess.OpenConnection();
                // The settings record is looked up with Guid.Empty and the settings ids; when none
                // exists yet, a new one is built with the same ids so that it can be stored below.
                PropertiesItemData prop = dataAccess.PropertiesGet(Guid.Empty, ConfigDataAccessor.SettingsId, NodeRolePropertyIds.EnvironmentSettings_Environment)
                    ?? new PropertiesItemData() { ItemId = ConfigDataAccessor.SettingsId, PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Environment };
                // An empty XmlData starts from default settings; otherwise the stored settings are
                // deserialized, so every value other than the two versions survives the rewrite.
                EnvironmentSettings sett = string.IsNullOrEmpty(prop.XmlData)
                    ? new EnvironmentSettings()
                    : (EnvironmentSettings)SerializerFunctions.GetObjectFromXmlString(typeof(EnvironmentSettings), prop.XmlData);
                // The recorded versions are the constants of SqlDataAccessor.
                sett.CurrentSchemeVersion = SqlDataAccessor.CurrentDatabaseVersion;
                sett.CurrentStoredProcVersion = SqlDataAccessor.CurrentStoredProcVersion;
                prop.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EnvironmentSettings), sett);
                dataAccess.PropertiesSet(prop);
                dataAccess.CloseConnection();
                return ScriptExecuteResults.NoError;
            }
            catch (Exception ex)
            {
                // Errors from connecting, deserializing or saving are put on the executer, so
                // callers find them in the same place as script errors, and the result is
                // Unknown_Error.
                m_ScriptExecuter.ExecutionException = ex;
                return ScriptExecuteResults.Unknown_Error;
            }
        }
    }
}
