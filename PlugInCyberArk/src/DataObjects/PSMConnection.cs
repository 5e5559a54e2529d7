/*
 * Describes a PSM connector as listed in a ConnectionComponentsRoot and gives it identity by ID.
 * Equals, GetHashCode and CompareTo all use ID only, so sorting, de-duplication and lookups ignore
 * DisplayName.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    public class PSMConnector : IComparable
    {
        [JsonProperty("ID")]
        public string ID { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Display text: "Name (ID)" when DisplayName is set, otherwise the bare ID. For example,
        /// DisplayName "RDP" with ID "C1" gives "RDP (C1)".
        /// </summary>
        public string CustomFullname
        {
            get
            {
                if (string.IsNullOrEmpty(DisplayName))
                    return ID;
                return DisplayName + " (" + ID + ")"; ;
            }
        }

        /// <summary>
        /// Orders by ID using string.CompareTo, which is culture-sensitive. The argument must be a
        /// PSMConnector, because the cast throws InvalidCastException otherwise.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ID.CompareTo(((PSMConnector)obj).ID);
        }

        /// <summary>
        /// Any object that is not a PSMConnector, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is PSMConnector))
                return false;
            return (ID.Equals(((PSMConnector)obj).ID));
        }

        /// <summary>
        /// Hash of the ID, so HashSet and Dictionary lookups match by ID like Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }
    }

    public class ConnectionComponentsRoot
    {
        [JsonProperty("PSMConnectors")]
        public List<PSMConnector> PSMConnectors { get; set; }

        [JsonProperty("Total")]
        public int? Total { get; set; }
    }
}
