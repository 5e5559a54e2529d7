using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommonHelper.Helper;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Config;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The environments configuration file (the user's own, and the one shared by all users of
    /// the computer) and the environment the program works with. The current environment is
    /// the custom one given on the command line, else the one named by the start argument, else
    /// the profile's current environment, else the only one configured.
    /// </summary>
    public class EnvironmentAccessor
    {
        private const string ConfigurationFileName = "Environments.xml";

        private static EnvironmentData m_CurrentEnvironment;
        private static EnvironmentData m_CustomEnvironment;
        private static string m_ProfileEnvironment;

        /// <summary>
        /// An environments file used instead of the user's own (command line -ConfigFile, the
        /// PowerShell module).
        /// </summary>
        public static string CustomizedConfigurationFile { get; set; } = string.Empty;

        private static string UserConfigurationFile
        {
            get
            {
                if (!string.IsNullOrEmpty(CustomizedConfigurationFile))
                    return CustomizedConfigurationFile;
                return Path.Combine(ProfileAccessor.GetCurrentUserEnvironmentPath, ConfigurationFileName);
            }
        }

        private static string AllUsersConfigurationFile
        {
            get { return Path.Combine(ProfileAccessor.GetAllUsersEnvironmentPath, ConfigurationFileName); }
        }

        /// <summary>
        /// The environment in use. It is looked up again when the profile names another current
        /// environment (the environment manager) or a start argument names another one.
        /// </summary>
        public static EnvironmentData CurrentEnvironment
        {
            get
            {
                if (m_CustomEnvironment != null)
                    return m_CustomEnvironment;

                string start = DataAccessor.StartEnvironment;
                string profileEnvironment = ProfileAccessor.Profile.CurrentEnvironment;
                if (m_CurrentEnvironment == null || profileEnvironment != m_ProfileEnvironment ||
                    (!string.IsNullOrEmpty(start) && !string.Equals(m_CurrentEnvironment.EnvironmentName, start, StringComparison.OrdinalIgnoreCase)))
                {
                    m_ProfileEnvironment = profileEnvironment;
                    string name = !string.IsNullOrEmpty(start) ? start : profileEnvironment;
                    List<EnvironmentData> environments = ReadEnvironments();
                    m_CurrentEnvironment = environments.Find(cp => string.Equals(cp.EnvironmentName, name, StringComparison.OrdinalIgnoreCase));
                    if (m_CurrentEnvironment == null && string.IsNullOrEmpty(start) && environments.Count == 1)
                        m_CurrentEnvironment = environments[0];
                }
                return m_CurrentEnvironment;
            }
        }

        /// <summary>
        /// Adds the environment to the user's or (AllUsersEnvironment) the shared environments
        /// file; an entry of the same name there is replaced.
        /// </summary>
        public static void AddEnvironment(EnvironmentData environment)
        {
            string file = environment.AllUsersEnvironment ? AllUsersConfigurationFile : UserConfigurationFile;
            List<EnvironmentData> environments = ReadFile(file);
            environments.RemoveAll(cp => string.Equals(cp.EnvironmentName, environment.EnvironmentName, StringComparison.OrdinalIgnoreCase));
            environments.Add(environment);
            WriteFile(file, environments);
        }

        /// <summary>
        /// Removes the environment of that name from the file it is stored in.
        /// </summary>
        public static void RemoveEnvironment(EnvironmentData environment)
        {
            string file = environment.AllUsersEnvironment ? AllUsersConfigurationFile : UserConfigurationFile;
            List<EnvironmentData> environments = ReadFile(file);
            if (environments.RemoveAll(cp => string.Equals(cp.EnvironmentName, environment.EnvironmentName, StringComparison.OrdinalIgnoreCase)) > 0)
                WriteFile(file, environments);
        }

        /// <summary>
        /// Works with an environment given from outside instead of a configured one: an
        /// encrypted connection string of a database (EncryptedString) or the path of an
        /// environment file (PlainTextFile).
        /// </summary>
        public static void StartCustomEnvironment(string connectionString, string environmentName, EnvironmentTypes sourceType)
        {
            StartCustomEnvironment(connectionString, environmentName, sourceType, default(EnvironmentProtectionTypes));
        }

        /// <summary>
        /// Works with the environment file given (a relative path is taken from the program
        /// folder, as the portable version writes it), protected as encryptionMode says.
        /// </summary>
        public static void StartCustomEnvironment(string settingsFile, EnvironmentTypes sourceType, string encryptionMode)
        {
            EnvironmentProtectionTypes protection = default(EnvironmentProtectionTypes);
            if (!string.IsNullOrEmpty(encryptionMode))
                protection = (EnvironmentProtectionTypes)Enum.Parse(typeof(EnvironmentProtectionTypes), encryptionMode, true);
            StartCustomEnvironment(settingsFile, string.Empty, sourceType, protection);
        }

        private static void StartCustomEnvironment(string source, string environmentName, EnvironmentTypes sourceType, EnvironmentProtectionTypes protection)
        {
            EnvironmentData environment = new EnvironmentData { EnvironmentProtection = protection };
            if (sourceType == EnvironmentTypes.EncryptedString)
            {
                environment.EnvironmentType = EnvironmentTypes.Database;
                environment.ConnectionString = source;
                environment.EnvironmentName = string.IsNullOrEmpty(environmentName) ? "Database" : environmentName;
            }
            else
            {
                environment.EnvironmentType = EnvironmentTypes.File;
                environment.ConnectionString = Path.IsPathRooted(source) ? source : Path.Combine(Application.StartupPath, source);
                environment.EnvironmentName = string.IsNullOrEmpty(environmentName) ? Path.GetFileNameWithoutExtension(source) : environmentName;
            }
            m_CustomEnvironment = environment;
        }

        /// <summary>
        /// The configured environments: the user's and, without a customised file, the shared ones.
        /// </summary>
        public static List<EnvironmentData> ReadEnvironments()
        {
            List<EnvironmentData> environments = ReadFile(UserConfigurationFile);
            if (string.IsNullOrEmpty(CustomizedConfigurationFile))
                environments.AddRange(ReadFile(AllUsersConfigurationFile));
            return environments;
        }

        private static List<EnvironmentData> ReadFile(string file)
        {
            if (File.Exists(file))
            {
                List<EnvironmentData> environments = SerializerFunctions.GetObjectFromXml(typeof(List<EnvironmentData>), File.ReadAllText(file)) as List<EnvironmentData>;
                if (environments != null)
                    return environments;
            }
            return new List<EnvironmentData>();
        }

        private static void WriteFile(string file, List<EnvironmentData> environments)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(file, SerializerFunctions.GetXmlForObject(typeof(List<EnvironmentData>), environments));
        }
    }
}
