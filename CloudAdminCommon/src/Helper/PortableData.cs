using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The portable version's settings file (lines "Key=Value") that lies beside the program:
    /// which profile and settings file, database connection string (DCS) and encryption mode
    /// a portable start uses.
    /// </summary>
    public class PortableData
    {
        private const string FileName = "Portable.ini";

        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// With readFile the file beside the program is read; otherwise a new file is written to
        /// PortableFileDestinationPath by SetValue.
        /// </summary>
        public PortableData(bool readFile)
        {
            PortableFileDestinationPath = Application.StartupPath;
            if (readFile && File.Exists(PortableFileName))
            {
                foreach (string line in File.ReadAllLines(PortableFileName))
                {
                    int sep = line.IndexOf('=');
                    if (sep > 0)
                        m_Values[line.Substring(0, sep).Trim()] = line.Substring(sep + 1).Trim();
                }
            }
        }

        /// <summary>Folder of the portable installation.</summary>
        public string PortableFileDestinationPath { get; set; }

        public string PortableFileName
        {
            get { return Path.Combine(PortableFileDestinationPath, FileName); }
        }

        /// <summary>The value of the key; empty when the file has none.</summary>
        public string GetValueAsString(string key)
        {
            string value;
            return m_Values.TryGetValue(key, out value) ? value : string.Empty;
        }

        /// <summary>Sets the value and writes the file.</summary>
        public void SetValue(string key, string value)
        {
            m_Values[key] = value ?? string.Empty;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in m_Values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(PortableFileName, lines);
        }
    }
}
