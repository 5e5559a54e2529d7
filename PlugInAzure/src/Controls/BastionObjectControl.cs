using CloudAdminAPI.Interfaces;
using PlugInAzure.DataObjects;
using System.Windows.Forms;

namespace PlugInAzure.Controls
{
    /// <summary>
    /// Info page of a connection synced from a Bastion folder: its connection is made through the
    /// folder's Bastion tunnel (the page has nothing to edit).
    /// </summary>
    public partial class BastionObjectControl : UserControl, IPropertiesControl
    {
        private BastionObjectProperties m_Properties = new BastionObjectProperties();

        public BastionObjectControl()
        {
            Label label = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10), Text = global::PlugInAzure.Properties.Resources.NodeRole_SyncBastion_Text };
            Controls.Add(label);
        }

        public object Properties { get { return m_Properties; } set { m_Properties = value as BastionObjectProperties ?? new BastionObjectProperties(); } }

        public bool ReadOnly { set { } }
    }
}
