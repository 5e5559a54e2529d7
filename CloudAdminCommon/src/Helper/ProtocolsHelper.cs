using System;
using System.Collections.Generic;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Protocol pickers: fill combo boxes with the protocols the plug-ins registered and find
    /// the entry of a protocol. Image combo box items carry the IConnectionProtocol as value.
    /// </summary>
    public static class ProtocolsHelper
    {
        /// <summary>The protocols for lists: those shown in lists, all of them with showAll.</summary>
        private static List<IConnectionProtocol> GetListProtocols(bool showAll)
        {
            return ConnectionProtocolsAccessor.GetAllProtocols().FindAll(cp => showAll || cp.ShowInList);
        }

        /// <summary>Fills the combo box (e.g. a tree column editor) with the protocol names.</summary>
        public static void SetProtocolsComboBoxItems(RepositoryItemComboBox comboBox, bool showAll)
        {
            comboBox.Items.Clear();
            foreach (IConnectionProtocol protocol in GetListProtocols(showAll))
            {
                comboBox.Items.Add(protocol.ProtocolName);
            }
        }

        /// <summary>Fills the image combo box with the protocols and their images.</summary>
        public static void SetProtocolsImageComboBoxItems(ImageComboBoxEdit comboBox, bool showAll)
        {
            FillImageComboBox(comboBox, GetListProtocols(showAll));
        }

        /// <summary>Fills the image combo box with RDP and SSH only.</summary>
        public static void SetProtocolsImageComboBoxItems_RDP_SSH(ImageComboBoxEdit comboBox)
        {
            FillImageComboBox(comboBox, ConnectionProtocolsAccessor.GetAllProtocols().FindAll(cp => cp.Protocol == ConnectionProtocols.RDP || cp.Protocol == ConnectionProtocols.SSH));
        }

        /// <summary>Selects the entry of the protocol; the selection is left as it is when the protocol is not listed.</summary>
        public static void SetProtocolIndexInComboBox(ImageComboBoxEdit comboBox, ConnectionProtocols protocol)
        {
            for (int i = 0; i < comboBox.Properties.Items.Count; i++)
            {
                ImageComboBoxItem item = comboBox.Properties.Items[i] as ImageComboBoxItem;
                IConnectionProtocol value = item != null ? item.Value as IConnectionProtocol : null;
                if (value != null && value.Protocol == protocol)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>The protocol with the name (as shown in the lists, or the enum name); Default when none has it.</summary>
        public static ConnectionProtocols GetProtocolFromText(string text)
        {
            IConnectionProtocol protocol = ConnectionProtocolsAccessor.GetAllProtocols().Find(cp => string.Equals(cp.ProtocolName, text, StringComparison.OrdinalIgnoreCase));
            if (protocol != null)
                return protocol.Protocol;
            ConnectionProtocols parsed;
            return Enum.TryParse(text, true, out parsed) ? parsed : ConnectionProtocols.Default;
        }

        private static void FillImageComboBox(ImageComboBoxEdit comboBox, List<IConnectionProtocol> protocols)
        {
            SvgImageCollection images = new SvgImageCollection();
            comboBox.Properties.Items.Clear();
            foreach (IConnectionProtocol protocol in protocols)
            {
                images.Add(protocol.SvgImage);
                comboBox.Properties.Items.Add(new ImageComboBoxItem(protocol.ProtocolName, protocol, images.Count - 1));
            }
            comboBox.Properties.SmallImages = images;
        }
    }
}
