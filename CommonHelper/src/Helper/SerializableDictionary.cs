/*
 * Adds IXmlSerializable to a generic Dictionary so XmlSerializer can round-trip it. WriteXml emits
 * one item element per pair, and ReadXml walks the same layout and rebuilds the entries through
 * Add. Keys and values go through XmlSerializer instances for their own types, and these are
 * created anew on every call.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Dictionary that XmlSerializer can write as &lt;item&gt;&lt;key/&gt;&lt;value/&gt;&lt;/item&gt; elements.
    /// </summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// No schema is offered, and XmlSerializer does not need one to call ReadXml and WriteXml.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // IsEmptyElement has to be read before Read() moves past the wrapper. An empty wrapper
            // such as <dict/> has no end tag, so returning here leaves nothing behind to consume.
            bool empty = reader.IsEmptyElement;
            reader.Read();
            if (empty)
                return;
            reader.MoveToContent();
            // Loops until the wrapper's end tag; each pass consumes one item together with its key
            // and value children, in that order.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // Add throws on a duplicate key, so XML with a repeated key fails instead of
                // overwriting the earlier entry.
                Add(key, value);
                reader.MoveToContent();
            }
            // Consumes the wrapper's end tag, so the reader ends up positioned after this element.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // The wrapper element is written by the caller, so only item elements are emitted
            // here, in the dictionary's enumeration order.
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
