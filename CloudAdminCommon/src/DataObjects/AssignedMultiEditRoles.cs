using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The roles page of a multi-edit: per role whether it is added (Checked), removed
    /// (Unchecked) or left as each item has it (Indeterminate); RemoveProperties also deletes
    /// the properties of removed roles. Stored as XML: &lt;Role Id="…" State="…"/&gt; elements.
    /// </summary>
    [Serializable]
    public class AssignedMultiEditRoles : IXmlSerializable
    {
        public Dictionary<Guid, CheckState> MultiEditRoles { get; set; } = new Dictionary<Guid, CheckState>();
        public bool RemoveProperties { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            MultiEditRoles.Clear();
            RemoveProperties = XmlConvert.ToBoolean(reader.GetAttribute("RemoveProperties") ?? "false");
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Role")
                {
                    MultiEditRoles[new Guid(reader.GetAttribute("Id"))] = (CheckState)Enum.Parse(typeof(CheckState), reader.GetAttribute("State"));
                    reader.Skip();
                }
                else
                {
                    reader.Read();
                }
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("RemoveProperties", XmlConvert.ToString(RemoveProperties));
            foreach (KeyValuePair<Guid, CheckState> role in MultiEditRoles)
            {
                writer.WriteStartElement("Role");
                writer.WriteAttributeString("Id", role.Key.ToString());
                writer.WriteAttributeString("State", role.Value.ToString());
                writer.WriteEndElement();
            }
        }
    }
}
