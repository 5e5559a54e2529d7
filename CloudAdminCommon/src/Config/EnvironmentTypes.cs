namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Kind of an environment: where its data lives. EncryptedString and PlainTextFile name the
    /// form in which a custom environment is handed to EnvironmentAccessor.StartCustomEnvironment.
    /// Several callers use other names for the same kinds; those are aliases.
    /// </summary>
    public enum EnvironmentTypes
    {
        /// <summary>Data in a local environment file (FileDataAccessor).</summary>
        File = 0,
        /// <summary>Data in a database shared by many users (SqlDataAccessor).</summary>
        Database = 1,
        /// <summary>Environment started from a settings file given from outside.</summary>
        External = 2,
        /// <summary>Database environment whose users are authenticated against AD LDS.</summary>
        AD_LDS = 3,
        /// <summary>A backup copy of an environment, opened read only.</summary>
        Backup = 4,
        /// <summary>Hosted database environment without own user and group administration.</summary>
        Saas = 5,
        /// <summary>Environment file that roams with the user's profile.</summary>
        Roaming = 6,
        /// <summary>A custom environment given as encrypted connection string.</summary>
        EncryptedString = 7,
        /// <summary>A custom environment given as path of an environment file.</summary>
        PlainTextFile = 8,

        FileProvider = File,
        LocalFile = File,
        Local = File,
        LocalClient = File,
        Personal = File,
        Private = File,
        Client = File,
        Standard = File,
        CloudAdmin = File,
        MultiUser = Database,
        Shared = Database,
        Organization = Database,
        CenterManagement = Database,
        Production = Database,
    }
}
