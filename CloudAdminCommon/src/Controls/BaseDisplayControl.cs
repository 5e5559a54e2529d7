/*
 * A property page for how a connection opens: where it opens, whether it shows in a tab,
 * auto-size, width, height, monitor and tab colour. The constructor lays out seven rows through
 * PropertiesPageLayout. The Properties setter keeps the given DisplayProperties and copies its
 * values into the editors, and the getter writes the editor values back into that same object and
 * returns it. ReadOnly is handed to the shared layout helper, like the other pages.
 */
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of how a connection is shown (NodeRolePropertyIds.BaseDisplay): place,
    /// tab, size, monitor and tab colour.
    /// </summary>
    public class BaseDisplayControl : XtraUserControl, IPropertiesControl
    {
        private DisplayProperties m_Properties = new DisplayProperties();
        private readonly ImageComboBoxEdit m_ConnectionPlace = new ImageComboBoxEdit();
        private readonly CheckEdit m_ShowInTab = new CheckEdit();
        private readonly CheckEdit m_AutoSize = new CheckEdit();
        /// <summary>
        /// Width and height are each created with bounds 0 and 16384.
        /// </summary>
        private readonly NumericUpDown m_ResolutionX = PropertiesPageLayout.Number(0, 16384);
        private readonly NumericUpDown m_ResolutionY = PropertiesPageLayout.Number(0, 16384);
        /// <summary>
        /// The lower bound -1 stands for the program's own monitor, as the row label says.
        /// </summary>
        private readonly NumericUpDown m_Monitor = PropertiesPageLayout.Number(-1, 32);
        private readonly TextEdit m_TabColor = new TextEdit();

        public BaseDisplayControl()
        {
            // Each item's value is a ConnectionPlace enum, so EditValue holds the enum itself, and
            // image index -1 shows no image.
            m_ConnectionPlace.Properties.Items.Add(new ImageComboBoxItem("Tab", ConnectionPlace.Tab, -1));
            m_ConnectionPlace.Properties.Items.Add(new ImageComboBoxItem("Window", ConnectionPlace.Window, -1));
            m_ConnectionPlace.Properties.Items.Add(new ImageComboBoxItem("Full screen", ConnectionPlace.FullScreen, -1));
            m_ShowInTab.Text = "Show in a tab";
            m_AutoSize.Text = "Fit the size to the window";
            // The row numbers 0 to 6 fix the order of the rows from top to bottom.
            PropertiesPageLayout.Row(this, 0, "Open in:", m_ConnectionPlace);
            PropertiesPageLayout.Row(this, 1, null, m_ShowInTab);
            PropertiesPageLayout.Row(this, 2, null, m_AutoSize);
            PropertiesPageLayout.Row(this, 3, "Width:", m_ResolutionX);
            PropertiesPageLayout.Row(this, 4, "Height:", m_ResolutionY);
            PropertiesPageLayout.Row(this, 5, "Monitor (-1: the program's):", m_Monitor);
            PropertiesPageLayout.Row(this, 6, "Tab colour (HTML, random):", m_TabColor);
        }

        public object Properties
        {
            get
            {
                // When nothing is selected, EditValue is not a ConnectionPlace, and the place
                // already stored in m_Properties is kept.
                if (m_ConnectionPlace.EditValue is ConnectionPlace place)
                    m_Properties.ConnectionPlace = place;
                m_Properties.ShowInTab = m_ShowInTab.Checked;
                m_Properties.AutoSize = m_AutoSize.Checked;
                // NumericUpDown.Value is a decimal; the cast to int is exact because the editors
                // only hold whole numbers in int range.
                m_Properties.ResolutionX = (int)m_ResolutionX.Value;
                m_Properties.ResolutionY = (int)m_ResolutionY.Value;
                m_Properties.Monitor = (int)m_Monitor.Value;
                m_Properties.TabColor = m_TabColor.Text;
                return m_Properties;
            }
            set
            {
                // A null or wrongly typed value gives a default DisplayProperties, so the getter
                // never returns null.
                m_Properties = value as DisplayProperties ?? new DisplayProperties();
                m_ConnectionPlace.EditValue = m_Properties.ConnectionPlace;
                m_ShowInTab.Checked = m_Properties.ShowInTab;
                m_AutoSize.Checked = m_Properties.AutoSize;
                // NumericUpDown throws when Value is set outside its Minimum and Maximum, so a
                // stored size must lie inside the editor's range.
                m_ResolutionX.Value = m_Properties.ResolutionX;
                m_ResolutionY.Value = m_Properties.ResolutionY;
                m_Monitor.Value = m_Properties.Monitor;
                m_TabColor.Text = m_Properties.TabColor;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
