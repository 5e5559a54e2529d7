// Stands in for System.Management.Automation's PSObject and its adapted properties: every object a pipeline
// returns is wrapped in a PSObject whose Properties are the public properties and fields of the object.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;

namespace System.Management.Automation
{
    public class PSObject
    {
        public PSObject(object obj)
        {
            BaseObject = obj;
        }

        /// <summary>
        /// A property bag (what Select-Object makes and what arrives from a remote runspace): its properties by
        /// name and the text of the object it was made from.
        /// </summary>
        internal PSObject(Dictionary<string, object> properties, string text)
        {
            BaseObject = properties;
            m_Notes = properties;
            m_Text = text;
        }

        private readonly Dictionary<string, object> m_Notes;
        private readonly string m_Text;

        internal bool IsPropertyBag => m_Notes != null;

        public object BaseObject { get; }

        public PSMemberInfoCollection<PSPropertyInfo> Properties
        {
            get
            {
                List<PSPropertyInfo> properties = new List<PSPropertyInfo>();
                if (m_Notes != null)
                {
                    return new PSMemberInfoCollection<PSPropertyInfo>(m_Notes.Select(n => new PSPropertyInfo(n.Key, () => n.Value)).ToList());
                }

                Type type = BaseObject.GetType();
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
                {
                    properties.Add(new PSPropertyInfo(property.Name, () => property.GetValue(BaseObject)));
                }

                foreach (FieldInfo member in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    properties.Add(new PSPropertyInfo(member.Name, () => member.GetValue(BaseObject)));
                }

                return new PSMemberInfoCollection<PSPropertyInfo>(properties);
            }
        }

        public override string ToString() => m_Notes != null ? m_Text : BaseObject == null ? string.Empty : BaseObject.ToString();

        /// <summary>
        /// An object as it arrives from a remote runspace: a property bag of its values, nested objects as
        /// property bags, collections as an ArrayList of them and a dictionary as a Hashtable, three levels deep;
        /// deeper objects arrive as their text.
        /// </summary>
        internal static object Deserialize(object obj, int depth)
        {
            if (obj is PSObject psObject && !psObject.IsPropertyBag)
            {
                obj = psObject.BaseObject;
            }

            if (obj == null || obj is string || obj is Guid || obj is DateTime || obj is decimal || obj is Enum || obj.GetType().IsPrimitive)
            {
                return obj;
            }

            if (depth > 3)
            {
                return obj.ToString();
            }

            if (obj is IDictionary dictionary)
            {
                Hashtable table = new Hashtable();
                foreach (DictionaryEntry entry in dictionary)
                {
                    table[entry.Key] = Deserialize(entry.Value, depth + 1);
                }

                return new PSObject(table);
            }

            if (obj is IEnumerable items && !(obj is PSObject))
            {
                ArrayList list = new ArrayList();
                foreach (object item in items)
                {
                    list.Add(Deserialize(item, depth + 1));
                }

                return new PSObject(list);
            }

            return new PSObject(AsPSObject(obj).Properties.ToDictionary(p => p.Name, p => Deserialize(p.Value, depth + 1)), obj.ToString());
        }

        internal static PSObject AsPSObject(object obj) => obj as PSObject ?? new PSObject(obj);

        internal static object Unwrap(object obj) => obj is PSObject psObject ? psObject.BaseObject : obj;
    }

    public class PSPropertyInfo
    {
        private readonly Func<object> m_Getter;

        internal PSPropertyInfo(string name, Func<object> getter)
        {
            Name = name;
            m_Getter = getter;
        }

        public string Name { get; }

        public object Value => m_Getter();
    }

    public class PSMemberInfoCollection<T> : IEnumerable<T> where T : PSPropertyInfo
    {
        private readonly List<T> m_Members;

        internal PSMemberInfoCollection(List<T> members)
        {
            m_Members = members;
        }

        /// <summary>
        /// The member of that name (case-insensitive), or null where the object has none.
        /// </summary>
        public T this[string name] => m_Members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<T> GetEnumerator() => m_Members.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }

        public SecureString Password { get; }
    }
}
