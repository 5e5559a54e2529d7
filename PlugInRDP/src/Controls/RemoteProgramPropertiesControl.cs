/*
 * Edits the start-program setting of an RDP connection: a flag to start a program on connection,
 * the executable path and the start folder. Assigning Properties clones the input (or creates a
 * default object), copies its values into the editors and then sets which editors are enabled.
 * Reading Properties copies the editor values back into that private copy first. Every child
 * control's LostFocus does the same copy, so m_Properties keeps up with edits as the user moves
 * between fields. Both ReadOnly and the start-program checkbox go through CustomizeControls, which
 * enables the path fields only when the box is checked and the control is not read-only.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminCommon;
using CloudAdminCommon.Dialogs;
using CloudAdminAPI.Interfaces;
using PlugInRDP.DataObjects;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInRDP.Properties;


#endregion

namespace PlugInRDP.Controls
{
    public partial class RemoteProgramPropertiesControl : UserControl, IPropertiesControl
    {
        #region Variables
        /// <summary>
        /// Working copy owned by this control. It is replaced only by the Properties setter and is
        /// then updated from the editors.
        /// </summary>
        private RDPStartProgramProperties m_Properties;
        /// <summary>
        /// When true, CustomizeControls disables every editor, whatever the checkbox state is.
        /// </summary>
        private bool m_ReadOnly = false;
        #endregion Variables

        #region Constructor
        public RemoteProgramPropertiesControl()
        {
            InitializeComponent();

            LocalizeControls();

            buttonEditExecutablePath.ButtonClick += new ButtonPressedEventHandler(ButtonEditExecutablePath_ButtonClick);

            // Wires the whole control tree, so any editor losing focus writes its value back into
            // m_Properties.
            RegisterFocusLostHandlers(this.Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Recurses before wiring the current control, so that controls nested inside
                // containers such as tablePanel1 are reached, not only direct children.
                RegisterFocusLostHandlers(c.Controls);

                c.LostFocus += new EventHandler(this.ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            // Step #1
            this.checkEditStartProgram.Text = Resources.Properties_StartProgram_Start;

            // Step #2
            this.labelExecutablePath.Text = Resources.Properties_StartProgram_ExecutablePath;
            this.labelStartFolder.Text = Resources.Properties_StartProgram_StartFolder;

            // Information
            this.labelRemoteProgram.Text = Resources.Properties_StartProgram_Caption;
        }
        #endregion

        #region IPropertiesControl Members
        public object Properties
        {
            get
            {
                // Copies the editor values first, so the caller also sees text typed into an
                // editor that still has focus.
                GetProperties();

                return m_Properties;
            }
            set
            {
                if (value is RDPStartProgramProperties)
                {
                    // Clones the input, so edits in this control do not change the caller's object
                    // until it reads Properties back.
                    m_Properties = (RDPStartProgramProperties)((RDPStartProgramProperties)value).Clone();
                }
                else
                {
                    // Any other value, including null, falls back to a fresh default object.
                    m_Properties = new RDPStartProgramProperties();
                }

                SetProperties();
            }
        }

        private void SetProperties()
        {
            // Step #1
            buttonEditExecutablePath.Text = m_Properties.ExecutablePath;
            textEditStartFolder.Text = m_Properties.StartFolder;
            checkEditStartProgram.Checked = m_Properties.StartProgram;

            // Setting Checked raises CheckedChanged only when the value actually changes, so this
            // explicit call is needed to refresh the enabled state when it stays the same.
            CustomizeControls();
        }

        private void GetProperties()
        {
            // Step #1
            m_Properties.ExecutablePath = buttonEditExecutablePath.Text;
            m_Properties.StartFolder = textEditStartFolder.Text;
            m_Properties.StartProgram = checkEditStartProgram.Checked;
        }
        #endregion

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;

                CustomizeControls();
            }
        }

        private void CustomizeControls()
        {
            // Step #1
            checkEditStartProgram.Enabled = !m_ReadOnly;
            // For example, Checked = true with m_ReadOnly = true gives false here, so everything
            // stays disabled.
            labelExecutablePath.Enabled = checkEditStartProgram.Checked && !m_ReadOnly;
            labelStartFolder.Enabled = checkEditStartProgram.Checked && !m_ReadOnly;
            textEditStartFolder.Enabled = checkEditStartProgram.Checked && !m_ReadOnly;
            buttonEditExecutablePath.Enabled = checkEditStartProgram.Checked && !m_ReadOnly;
        }
        
        #region Events
        private void ButtonEditExecutablePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                // Opens the designer preloaded with the current path text. The text is replaced
                // only when the dialog returns OK, so Cancel keeps the old path.
                using (ArgumentsDesigner designer = new ArgumentsDesigner(buttonEditExecutablePath.Text))
                {
                    if (designer.ShowDialog(this) == DialogResult.OK)
                    {
                        buttonEditExecutablePath.Text = designer.Content;
                    }
                }
            }
        }

        private void checkEditStartProgram_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
        #endregion
    }
}
