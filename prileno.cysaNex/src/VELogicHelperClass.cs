/*
 * Static helpers that turn booleans into "1"/"0" text and back, decide from a tools status whether
 * guest functions can be used, and round-trip generic lists and dictionaries through XML strings.
 * A null list or dictionary gives null text, and null or empty text gives null back, so a missing
 * collection stays missing across the round trip. List text comes from XmlSerializer. Dictionary
 * text is a "Dictionary" root element whose entries XmlSerializerForDictionary writes and reads,
 * so both dictionary methods must keep to that one layout.
 */
using System;
using System.Collections.Generic;

namespace prileno.cysaNex
{
    public class VELogicHelperClass
    {
        #region Boolean to Binary

        /// <summary>
        /// Converts a Boolean "True" or "False" value to an database integer value like "1" or "0".
        /// </summary>
        public static string BooleanToString(bool BooleanIn)
        {
            // Convert.ToInt16 gives 1 for true and 0 for false, so the text is always "1" or "0".
            return Math.Abs(Convert.ToInt16(BooleanIn)).ToString();
        }

        /// <summary>
        /// Converts a database integer binary value like "1" or "0" to an Booean with the Values "True" or "False"
        /// </summary>
        public static bool StringToBoolean(string StringIn)
        {
            bool result;
            // Only the exact text "1" gives true; "0", "true", " 1", an empty string and null all
            // give false.
            if (StringIn == "1")
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        #endregion Boolean to Binary

        #region SyntHelper for VMWare Environments only. Tested in VMWare before coding VEGuestOperationManager

        /// <summary>
        /// True for tools that are current or old (installed and running); every other status,
        /// including not installed and unknown ones, gives false.
        /// </summary>
        public static bool GuestSystemFunctionsAvailable(VMToolsStatus CurrentToolsStatus)
        {
            bool result;
            switch (CurrentToolsStatus)
            {
                case VMToolsStatus.ToolsOk:
                case VMToolsStatus.ToolsOld:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        #endregion

        #region SyntHelper for CSVFile Underscore Replacements in the Datagridview

        public static string ListToString<T>(List<T> list)
        {
            string result;
            // A null list returns null instead of XML, which StringToList turns back into null.
            if (list != null)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter();
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(sw);
                // The serializer is built from the list's runtime type, while StringToList reads
                // with typeof(List<T>), so the round trip matches when the runtime type is List<T>
                // itself.
                var serializer = new System.Xml.Serialization.XmlSerializer(list.GetType());
                serializer.Serialize(writer, list);
                result = sw.ToString();
            }
            else
            {
                result = null;
            }
            return result;
        }

        public static List<T> StringToList<T>(string listSerialized)
        {
            List<T> result;
            // Empty text is treated like null and gives no list, not an empty one.
            if (string.IsNullOrEmpty(listSerialized))
            {
                result = null;
            }
            else
            {
                System.IO.StringReader reader = new System.IO.StringReader(listSerialized);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(reader);
                // Text with a DOCTYPE is rejected, and with a null resolver no outside resource is
                // fetched while reading.
                xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                xmlReader.XmlResolver = null;
                xmlReader.Read();

                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<T>));
                // XML that does not describe a List<T> makes Deserialize throw an
                // InvalidOperationException.
                result = (List<T>)serializer.Deserialize(xmlReader);
            }
            return result;
        }

        public static string DictionaryToString<TKey, TValue>(Dictionary<TKey, TValue> dict)
        {
            if (dict == null)
                return null;
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(sw);
            // StringToDictionary expects this root element around the entries.
            writer.WriteStartElement("Dictionary");
            XmlSerializerForDictionary.WriteXml(writer, dict);
            writer.WriteEndElement();
            return sw.ToString();
        }

        public static Dictionary<TKey, TValue> StringToDictionary<TKey, TValue>(string dictSerialized)
        {
            if (string.IsNullOrEmpty(dictSerialized))
                return null;
            System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(new System.IO.StringReader(dictSerialized));
            xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            xmlReader.XmlResolver = null;
            // Skips any declaration and whitespace so that ReadXml starts on the "Dictionary" root
            // element.
            xmlReader.MoveToContent();
            var result = new Dictionary<TKey, TValue>();
            // ReadXml fills the new dictionary in place; the method returns that same instance.
            XmlSerializerForDictionary.ReadXml(xmlReader, result);
            return result;
        }
        #endregion SyntHelper for CSVFile Underscore Replacements in the Datagridview
    }
}
