using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// What the item property pages share: one labelled editor per row, and the combo boxes
    /// that pick a protocol or an item (credential, external application) by its id.
    /// </summary>
    internal static class PropertiesPageLayout
    {
        /// <summary>Puts the editor (with its label, none for a check box) in the given row of the page.</summary>
        public static T Row<T>(Control page, int row, string label, T editor) where T : Control
        {
            int y = 12 + row * 28;
            // the page gets its width first, so the editor keeps its right margin when it grows
            page.Size = new Size(432, Math.Max(page.Height, y + 40));
            if (label != null)
            {
                LabelControl labelControl = new LabelControl();
                labelControl.Text = label;
                labelControl.Location = new Point(12, y + 3);
                page.Controls.Add(labelControl);
            }
            editor.SetBounds(160, y, 260, 20);
            editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            page.Controls.Add(editor);
            return editor;
        }

        public static NumericUpDown Number(int minimum, int maximum)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = maximum };
        }

        /// <summary>
        /// "None" and the protocols the plug-ins registered, or the protocols of the enum (by
        /// their first name) when none is registered; the value is the ConnectionProtocols.
        /// </summary>
        public static void FillProtocols(ImageComboBoxEdit combo)
        {
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add(new ImageComboBoxItem("None", ConnectionProtocols.Default, -1));
            foreach (IConnectionProtocol protocol in ConnectionProtocolsAccessor.GetAllProtocols())
            {
                if (protocol.Protocol != ConnectionProtocols.Default)
                    combo.Properties.Items.Add(new ImageComboBoxItem(protocol.ProtocolName, protocol.Protocol, -1));
            }
            if (combo.Properties.Items.Count > 1)
                return;
            foreach (FieldInfo field in typeof(ConnectionProtocols).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object protocol = field.GetValue(null);
                if (!combo.Properties.Items.Cast<ImageComboBoxItem>().Any(cp => cp.Value.Equals(protocol)))
                    combo.Properties.Items.Add(new ImageComboBoxItem(field.Name, protocol, -1));
            }
        }

        /// <summary>"None" (Guid.Empty) and the stored items of the node type by name; the value is the item id.</summary>
        public static void FillItems(ImageComboBoxEdit combo, Guid nodeTypeId)
        {
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add(new ImageComboBoxItem("None", Guid.Empty, -1));
            List<IBaseItem> items = DataAccessor.BaseItemGetAll().FindAll(cp => cp.NodeTypeId == nodeTypeId);
            items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase));
            foreach (IBaseItem item in items)
            {
                combo.Properties.Items.Add(new ImageComboBoxItem(item.Text, item.ItemId, -1));
            }
        }

        /// <summary>The chosen item id, Guid.Empty when none is chosen.</summary>
        public static Guid ItemId(ImageComboBoxEdit combo)
        {
            return combo.EditValue is Guid id ? id : Guid.Empty;
        }

        /// <summary>Makes the page's editors read-only (disabled).</summary>
        public static void SetReadOnly(Control page, bool readOnly)
        {
            foreach (Control control in page.Controls)
            {
                if (!(control is LabelControl))
                    control.Enabled = !readOnly;
            }
        }
    }
}
