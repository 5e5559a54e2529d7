/*
 * Shows, read-only, which ESX host folder a synced machine came from and its identifier there. The
 * host name is looked up from EsxHostId in the properties, while the identifier comes from the
 * item's ExternalId, not from the properties.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;
using PlugInVMware.DataObjects;

namespace PlugInVMware.Controls
{
    /// <summary>
    /// The VMware page of a synced machine: the ESX host folder it came from and its identifier there.
    /// </summary>
    public class EsxMachinePropertiesControl : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess
    {
        private EsxMachineProperties m_Properties = null;
        private readonly LabelControl labelEsxHost = new LabelControl();
        private readonly LabelControl labelIdentifier = new LabelControl();
        private readonly TextEdit textEditHost = new TextEdit();
        private readonly TextEdit textEditIdentifier = new TextEdit();

        /// <summary>
        /// Must be set before Properties, because SetProperties reads BaseItem.ExternalId at once.
        /// </summary>
        public IBaseItem BaseItem { get; set; }

        public EsxMachinePropertiesControl()
        {
            labelEsxHost.Text = global::PlugInVMware.Properties.Resources.Properties_EsxHost;
            labelIdentifier.Text = global::PlugInVMware.Properties.Resources.Properties_Identifier;
            labelEsxHost.SetBounds(12, 15, 120, 20);
            textEditHost.SetBounds(140, 12, 300, 20);
            labelIdentifier.SetBounds(12, 41, 120, 20);
            textEditIdentifier.SetBounds(140, 38, 300, 20);
            textEditHost.Name = "textEditHost";
            textEditIdentifier.Name = "textEditIdentifier";
            textEditHost.Properties.ReadOnly = true;
            textEditIdentifier.Properties.ReadOnly = true;
            Controls.AddRange(new Control[] { labelEsxHost, textEditHost, labelIdentifier, textEditIdentifier });
        }

        /// <summary>
        /// A host id that resolves to no item shows the Host_Unknown text.
        /// </summary>
        private void SetProperties()
        {
            IBaseItem esxHost = DataAccessor.BaseItemGet(m_Properties.EsxHostId);
            textEditHost.Text = esxHost != null ? esxHost.Text : global::PlugInVMware.Properties.Resources.Host_Unknown;
            textEditIdentifier.Text = BaseItem.ExternalId;
        }

        public object Properties
        {
            get { return m_Properties; }
            set
            {
                // Null or another type starts from new EsxMachineProperties; the getter returns
                // the held object unchanged, since nothing on this page edits it.
                m_Properties = value as EsxMachineProperties ?? new EsxMachineProperties();
                SetProperties();
            }
        }

        public bool ReadOnly
        {
            // Both editors are always read-only, so the flag has nothing to change.
            set { }
        }
    }
}
