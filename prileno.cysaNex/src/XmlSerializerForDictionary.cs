/*
 * Writes a dictionary to XML and reads it back by copying its entries into a list of Pair structs,
 * since XmlSerializer cannot handle IDictionary types.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace prileno.cysaNex
{
    public class XmlSerializerForDictionary
    {
        public static void WriteXml<TKey, TValue>(XmlWriter writer, IDictionary<TKey, TValue> dict)
        {
            var items = new List<Pair<TKey, TValue>>(dict.Count);

            foreach (var pair in dict)
            {
                items.Add(new Pair<TKey, TValue>(pair));
            }

            var serializer = new XmlSerializer(items.GetType());
            serializer.Serialize(writer, items);
        }

        public static void ReadXml<TKey, TValue>(XmlReader reader, IDictionary<TKey, TValue> dict)
        {
            // The reads before and after step over the node around the list, so the reader must
            // start on that enclosing element.
            reader.Read();

            var serializer = new XmlSerializer(typeof(List<Pair<TKey, TValue>>));
            var items = (List<Pair<TKey, TValue>>)serializer.Deserialize(reader);

            foreach (var pair in items)
            {
                // The target is not cleared first, so a key already present, or repeated in the
                // XML, makes Add throw.
                dict.Add(pair.Key, pair.Value);
            }

            reader.Read();
        }

        /// <summary>
        /// KeyValuePair exposes read-only properties that XmlSerializer skips, so this struct uses
        /// writable public fields.
        /// </summary>
        public struct Pair<TKey, TValue>
        {
            public TKey Key;
            public TValue Value;

            public Pair(KeyValuePair<TKey, TValue> pair)
            {
                Key = pair.Key;
                Value = pair.Value;
            }
        }
    }
}
