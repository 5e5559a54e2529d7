using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CommonHelper.Helper
{
    /// <summary>
    /// XmlSerializer round trips for the property objects stored as XML text.
    /// </summary>
    public static class SerializerFunctions
    {
        /// <summary>
        /// XML fragment without declaration, as stored in the XmlData columns.
        /// </summary>
        public static string GetXmlStringForObject(Type type, object obj)
        {
            return Serialize(type, obj, true);
        }

        /// <summary>
        /// Null for an empty string (nothing stored yet).
        /// </summary>
        public static object GetObjectFromXmlString(Type type, string xml)
        {
            if (String.IsNullOrEmpty(xml))
                return null;
            using (StringReader reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }

        /// <summary>
        /// Complete, indented XML document (with declaration), as written into settings files.
        /// </summary>
        public static string GetXmlForObject(Type type, object obj)
        {
            return Serialize(type, obj, false);
        }

        public static object GetObjectFromXml(Type type, string xml)
        {
            return GetObjectFromXmlString(type, xml);
        }

        private static string Serialize(Type type, object obj, bool fragment)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = fragment, Indent = !fragment };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
                new XmlSerializer(type).Serialize(writer, obj);
            return sb.ToString();
        }
    }
}
