/*
 * Edits one flag of a credential's Topicus properties with a single check box; the Properties
 * setter loads the box and the getter writes the box state back into the held object.
 */
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;
using PlugInTopicus.DataObjects;

namespace PlugInTopicus.Controls
{
    /// <summary>
    /// The Topicus page of a credential: whether it takes the rotating password of the KeyHub account.
    /// </summary>
    public class TopicusCredentialControl : UserControl, IPropertiesControl
    {
        private TopicusCredentialProperties m_Properties;
        private readonly CheckEdit checkEditUseRotatingPwd = new CheckEdit();

        public TopicusCredentialControl()
        {
            checkEditUseRotatingPwd.SetBounds(12, 12, 420, 20);
            checkEditUseRotatingPwd.Text = global::PlugInTopicus.Properties.Resources.Properties_UseRotatingPwd;
            Controls.Add(checkEditUseRotatingPwd);
        }

        public object Properties
        {
            get
            {
                // A get before any set starts from default properties, and every get returns the
                // same held instance with the current box state.
                if (m_Properties == null)
                    m_Properties = new TopicusCredentialProperties();
                m_Properties.UseRotatingPwd = checkEditUseRotatingPwd.Checked;
                return m_Properties;
            }
            set
            {
                // Anything that is not TopicusCredentialProperties, null included, resets to
                // defaults; otherwise the result of Clone is held, not the given object.
                m_Properties = value is TopicusCredentialProperties ? (TopicusCredentialProperties)((TopicusCredentialProperties)value).Clone() : new TopicusCredentialProperties();
                checkEditUseRotatingPwd.Checked = m_Properties.UseRotatingPwd;
            }
        }

        public bool ReadOnly
        {
            set { checkEditUseRotatingPwd.ReadOnly = value; }
        }
    }
}
