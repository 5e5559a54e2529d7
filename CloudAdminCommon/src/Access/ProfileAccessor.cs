using System;
using System.IO;
using CommonHelper.Helper;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The user's profile file. It lies in the user's application data folder unless a
    /// profile file is given on the command line or by the portable version; it is read on first
    /// use and written by SaveProfile.
    /// </summary>
    public class ProfileAccessor
    {
        private const string ProgramFolder = "Rocket Remote Desktop";
        private const string ProfileFileName = "Profile.xml";

        private static Profile m_Profile;
        private static string m_ProfileFilePath;

        /// <summary>
        /// Folder of the current user's configuration files (profile, environments).
        /// </summary>
        public static string GetCurrentUserEnvironmentPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProgramFolder); }
        }

        /// <summary>
        /// Folder of the configuration files shared by all users of the computer.
        /// </summary>
        public static string GetAllUsersEnvironmentPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProgramFolder); }
        }

        /// <summary>
        /// Path of the profile file. Setting it drops the profile read so far, so the next access
        /// reads the new file.
        /// </summary>
        public static string ProfileFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(m_ProfileFilePath))
                    return Path.Combine(GetCurrentUserEnvironmentPath, ProfileFileName);
                return m_ProfileFilePath;
            }
            set
            {
                m_ProfileFilePath = value;
                m_Profile = null;
            }
        }

        /// <summary>
        /// The profile, read from the profile file on first access; a new default profile when
        /// the file does not exist or cannot be read.
        /// </summary>
        public static Profile Profile
        {
            get
            {
                if (m_Profile == null)
                    m_Profile = ReadProfile();
                return m_Profile;
            }
        }

        public static bool ProfileExists()
        {
            return File.Exists(ProfileFilePath);
        }

        /// <summary>
        /// Writes the profile to the profile file, creating its folder when needed.
        /// </summary>
        public static void SaveProfile()
        {
            string path = ProfileFilePath;
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(path, SerializerFunctions.GetXmlForObject(typeof(Profile), Profile));
        }

        /// <summary>
        /// Replaces the profile with a default one and writes it.
        /// </summary>
        public static void ResetProfile()
        {
            m_Profile = new Profile();
            SaveProfile();
        }

        private static Profile ReadProfile()
        {
            try
            {
                if (ProfileExists())
                {
                    Profile profile = SerializerFunctions.GetObjectFromXml(typeof(Profile), File.ReadAllText(ProfileFilePath)) as Profile;
                    if (profile != null)
                        return profile;
                }
            }
            catch (Exception)
            {
            }
            return new Profile();
        }
    }
}
