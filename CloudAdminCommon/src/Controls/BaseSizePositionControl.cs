/*
 * A property page holding the X and Y position last recorded for a connection window. The setter
 * copies a SizeAndPositionProperties into two numeric editors, and the getter writes them back
 * into the same object. A null or wrongly typed value becomes a default object.
 */
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of the last position of a connection window (NodeRolePropertyIds.BaseSizePosition).
    /// </summary>
    public class BaseSizePositionControl : XtraUserControl, IPropertiesControl
    {
        private SizeAndPositionProperties m_Properties = new SizeAndPositionProperties();
        /// <summary>
        /// Bounds -32768 to 32767 allow negative positions, such as a window on a monitor left of
        /// or above the main one.
        /// </summary>
        private readonly NumericUpDown m_X = PropertiesPageLayout.Number(-32768, 32767);
        private readonly NumericUpDown m_Y = PropertiesPageLayout.Number(-32768, 32767);

        public BaseSizePositionControl()
        {
            PropertiesPageLayout.Row(this, 0, "Left (X):", m_X);
            PropertiesPageLayout.Row(this, 1, "Top (Y):", m_Y);
        }

        public object Properties
        {
            get
            {
                m_Properties.X = (int)m_X.Value;
                m_Properties.Y = (int)m_Y.Value;
                return m_Properties;
            }
            set
            {
                m_Properties = value as SizeAndPositionProperties ?? new SizeAndPositionProperties();
                // A stored coordinate outside the editor's range makes NumericUpDown throw.
                m_X.Value = m_Properties.X;
                m_Y.Value = m_Properties.Y;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
