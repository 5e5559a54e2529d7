/*
 * Holds a resource group's name and id as a record that can be serialized, sorted and copied.
 * Sorting compares names only, while sync code matches groups by Id.
 */
using System;

namespace PlugInAzure.DataObjects
{
    [Serializable]
    public class AzureResourceGroupInfo : IComparable, ICloneable
    {
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }


        public int CompareTo(object obj)
        {
            // This instance sorts before null and before any object of another type.
            if (!(obj is AzureResourceGroupInfo))
            {
                return -1;
            }
            else
            {
                AzureResourceGroupInfo groupInfo = obj as AzureResourceGroupInfo;
                return Name.CompareTo(groupInfo.Name);
            }
        }

        public object Clone()
        {
            // A shallow copy is a full copy here, because both fields are immutable strings.
            return this.MemberwiseClone();
        }


        private string m_Name = string.Empty;
        private string m_Id = string.Empty;
    }
}
