/*
 * A property page that edits an item's name, description and personal flag, with its editors
 * placed by hand at fixed pixel positions. The Properties setter copies a BaseItem into the
 * editors and the getter writes the editor values back into that same BaseItem. Changing the
 * personal check box is reported through the SetPrivatePublic callback, but only when the user
 * changes it, not while an item is being loaded. ReadOnly locks all three editors at once.
 */
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;

namespace CloudAdminCommon
{
    /// <summary>
    /// Property page of the item itself (NodeRolePropertyIds.BaseProperties): name, description
    /// and whether the item is personal. Properties is the item (BaseItem).
    /// </summary>
    public class BaseProperties : XtraUserControl, IPropertiesControl
    {
        /// <summary>
        /// The item last given to the Properties setter; the getter writes into and returns this
        /// same instance, so fields the page doesn't show keep their loaded values.
        /// </summary>
        private BaseItem m_Item = new BaseItem();
        private readonly TextEdit m_Name = new TextEdit();
        private readonly TextBox m_Description = new TextBox();
        private readonly CheckEdit m_Private = new CheckEdit();
        /// <summary>In multi-edit: the description is given to all edited items (MultiEditHelper).</summary>
        private readonly CheckEdit m_MultiEditDescription = new CheckEdit { Tag = "MultiEdit:BaseDescription", Visible = false };
        /// <summary>
        /// True only while the setter fills the editors, so the check box change made by loading is
        /// not taken as the user's choice.
        /// </summary>
        private bool m_Loading;

        public BaseProperties()
        {
            LabelControl labelName = new LabelControl();
            labelName.Text = "Name:";
            labelName.Location = new Point(12, 15);
            m_Name.SetBounds(120, 12, 300, 20);
            m_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LabelControl labelDescription = new LabelControl();
            labelDescription.Text = "Description:";
            labelDescription.Location = new Point(12, 43);
            m_Description.Multiline = true;
            m_Description.SetBounds(120, 40, 300, 80);
            m_Description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The multi-edit check box sits just left of the description box, which starts at x
            // 120, and stays hidden until something makes it visible.
            m_MultiEditDescription.SetBounds(96, 40, 20, 20);
            m_Private.Text = "Personal (visible only to me)";
            m_Private.SetBounds(120, 128, 300, 20);
            m_Private.CheckedChanged += (s, e) =>
            {
                // A null callback means nobody is told, but the new state is still kept in
                // m_Private and returned by the getter.
                if (!m_Loading && SetPrivatePublic != null)
                    SetPrivatePublic(m_Private.Checked);
            };
            Controls.Add(labelName);
            Controls.Add(m_Name);
            Controls.Add(labelDescription);
            Controls.Add(m_Description);
            Controls.Add(m_MultiEditDescription);
            Controls.Add(m_Private);
            Size = new Size(432, 160);
        }

        /// <summary>Called when the user makes the item personal or public.</summary>
        public SetPrivatePublic SetPrivatePublic { get; set; }

        public object Properties
        {
            get
            {
                m_Item.Text = m_Name.Text;
                m_Item.Description = m_Description.Text;
                m_Item.Private = m_Private.Checked;
                return m_Item;
            }
            set
            {
                // A null value or one that is not a BaseItem gives an empty BaseItem, so the
                // getter never returns null.
                m_Item = value as BaseItem ?? new BaseItem();
                // The flag must be raised before m_Private.Checked is assigned and lowered after
                // it, or loading would call SetPrivatePublic.
                m_Loading = true;
                m_Name.Text = m_Item.Text;
                m_Description.Text = m_Item.Description;
                m_Private.Checked = m_Item.Private;
                m_Loading = false;
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_Name.Properties.ReadOnly = value;
                m_Description.ReadOnly = value;
                // The check box is disabled rather than made read-only, because CheckEdit is
                // handled here only through Enabled.
                m_Private.Enabled = !value;
            }
        }
    }
}
