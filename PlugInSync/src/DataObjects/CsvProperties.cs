using System;
using System.Xml.Serialization;
using CloudAdminCommon.Helper;

namespace PlugInSync.DataObjects
{
    /// <summary>
    /// Settings of a folder that is synchronized with (or imported from) a CSV file.
    /// </summary>
    [Serializable]
    public class CsvProperties : ICloneable
    {
        /// <summary>
        /// Field that identifies an existing connection for a CSV row.
        /// </summary>
        public enum SyncField
        {
            ComputerName
        }

        public string SourceFile = string.Empty;
        public char Delimiter = ';';
        public SyncField CompareField = SyncField.ComputerName;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// Set by the one-off imports (import wizard, command line): nothing is changed or deleted,
        /// and the result is reported as an import.
        /// </summary>
        [XmlIgnore]
        public bool ImportOnly;

        [XmlIgnore]
        public bool MessageImport;

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
