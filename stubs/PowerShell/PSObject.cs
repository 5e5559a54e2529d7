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

        public object BaseObject { get; }

        public PSMemberInfoCollection<PSPropertyInfo> Properties
        {
            get
            {
                List<PSPropertyInfo> properties = new List<PSPropertyInfo>();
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

        public override string ToString() => BaseObject == null ? string.Empty : BaseObject.ToString();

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
