/*
 * Shows a VNC resource property set for editing as three check boxes and two combo boxes. Setting
 * Properties stores a clone of the given object, or a new default object if the value has another
 * type, and pushes its values into the controls. Reading Properties first pulls the control values
 * back into that stored object. The same pull also runs whenever any control present at
 * construction loses focus, so the stored object follows the user's edits. ReadOnly locks the
 * editors without touching the stored object.
 */
using System;
using System.Windows.Forms;

namespace PlugInVNC.Controls
{
    /// <summary>
    /// VNC properties control
    /// </summary>
	public partial class ResourcesPropertiesControl : System.Windows.Forms.UserControl, CloudAdminAPI.Interfaces.IPropertiesControl
	{
	    #region Private fields

	    /// <summary>
	    /// The object the controls read from and write to; it stays null until Properties is set.
	    /// </summary>
	    private DataObjects.VNCResourcesProperties m_Properties = null;

	    private bool m_ReadOnly = false;

	    #endregion

		public ResourcesPropertiesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		    LocalizeControls();

            // Runs after InitializeComponent so the designer-created controls, including those
            // nested in the table panel, already exist to be hooked.
            RegisterFocusLostHandlers(this.Controls);
		}

	    #region Private methods

        private void RegisterFocusLostHandlers(ControlCollection controls)
	    {
	        // Recurses into each child's own Controls before hooking the child, so controls at
	        // every nesting depth get the handler.
	        foreach (Control control in controls)
	        {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
	        }
	    }

        /// <summary>
        /// Control focus changed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

	    private void LocalizeControls()
	    {
            this.checkEditClipboard.Text = global::PlugInVNC.Properties.Resources.Properties_Clipboard;
            this.checkEditButtonMouseEmulation.Text = global::PlugInVNC.Properties.Resources.Properties_Mouse3Buttons;
            this.checkEditSwapMouseButtons.Text = global::PlugInVNC.Properties.Resources.Properties_SwapMouseButtons;
            this.labelCursor.Text = global::PlugInVNC.Properties.Resources.Properties_Cursor;
            this.labelLocalCursorShape.Text = global::PlugInVNC.Properties.Resources.Properties_CursorShape;

            this.labelGeneral.Text = global::PlugInVNC.Properties.Resources.Properties_General_Caption;
            this.labelMouse.Text = global::PlugInVNC.Properties.Resources.Properties_Mouse_Caption;

	        // Strips the ampersand used as a keyboard-mnemonic marker so screen readers get the
	        // plain caption.
	        comboBoxEditCursor.Properties.AccessibleName = global::PlugInVNC.Properties.Resources.Properties_Cursor.Replace("&", string.Empty);
            comboBoxEditCursor.Properties.Items.Clear();
		    // Item order is the mapping to the enum: SetProperties and GetProperties cast between
		    // SelectedIndex and the enum's integer value, so picking the third item here stores 2.
		    comboBoxEditCursor.Properties.Items.Add(global::PlugInVNC.Properties.Resources.Cursor_TrackLocally);
		    comboBoxEditCursor.Properties.Items.Add(global::PlugInVNC.Properties.Resources.Cursor_RemoteDeal);
		    comboBoxEditCursor.Properties.Items.Add(global::PlugInVNC.Properties.Resources.Cursor_DontShow);

            comboBoxEditCursorShape.Properties.AccessibleName = global::PlugInVNC.Properties.Resources.Properties_CursorShape.Replace("&", string.Empty);
            comboBoxEditCursorShape.Properties.Items.Clear();
            comboBoxEditCursorShape.Properties.Items.Add(global::PlugInVNC.Properties.Resources.CursorShape_NoCursor);
            comboBoxEditCursorShape.Properties.Items.Add(global::PlugInVNC.Properties.Resources.CursorShape_DotCursor);
            comboBoxEditCursorShape.Properties.Items.Add(global::PlugInVNC.Properties.Resources.CursorShape_NormalCursor);
            comboBoxEditCursorShape.Properties.Items.Add(global::PlugInVNC.Properties.Resources.CursorShape_SmallCursor);
        }

	    #endregion

	    #region Implementation of IPropertiesControl

        public object Properties
		{
			get 
			{
                // Copies the current control state in first, so an edit whose control still has
                // focus is included in the returned object.
                GetProperties();
                return m_Properties;
			}
			set 
			{
			    if (value is DataObjects.VNCResourcesProperties)
			    {
                    // Any other value, including null, goes to the else branch and gets a default
                    // object, so SetProperties always has one to read.
                    m_Properties = (DataObjects.VNCResourcesProperties)((DataObjects.VNCResourcesProperties)value).Clone();
                }
                else
			    {
                    m_Properties = new DataObjects.VNCResourcesProperties();
                }

                SetProperties();
			}
		}

        private void SetProperties()
        {
            this.checkEditClipboard.Checked = m_Properties.Clipboard;
            this.checkEditButtonMouseEmulation.Checked = m_Properties.MouseButtonEmulation;
            this.checkEditSwapMouseButtons.Checked = m_Properties.SwapMouseButtons;

            // An enum value outside 0 to the item count minus one has no matching item here.
            this.comboBoxEditCursor.SelectedIndex = (int)m_Properties.CursorType;
            this.comboBoxEditCursorShape.SelectedIndex = (int)m_Properties.CursorShapeType;
        }

        private void GetProperties()
        {
            m_Properties.Clipboard = this.checkEditClipboard.Checked;
            m_Properties.MouseButtonEmulation = this.checkEditButtonMouseEmulation.Checked;
            m_Properties.SwapMouseButtons = this.checkEditSwapMouseButtons.Checked;

            // With nothing selected SelectedIndex is -1, and that value is cast to the enum as is.
            m_Properties.CursorType = (DataObjects.VNCCursorTypes)this.comboBoxEditCursor.SelectedIndex;
            m_Properties.CursorShapeType = (DataObjects.VNCCursorShapeTypes)this.comboBoxEditCursorShape.SelectedIndex;
        }

        public bool ReadOnly
		{
			set 
			{
				m_ReadOnly = value;

                // Labels are disabled only to grey them; combos are made read-only rather than
                // disabled.
                this.labelCursor.Enabled = !m_ReadOnly;
                this.labelLocalCursorShape.Enabled = !m_ReadOnly;

                this.checkEditClipboard.Enabled = !m_ReadOnly;
                this.checkEditButtonMouseEmulation.Enabled = !m_ReadOnly;
                this.checkEditSwapMouseButtons.Enabled = !m_ReadOnly;

                this.comboBoxEditCursor.ReadOnly = m_ReadOnly;
                this.comboBoxEditCursorShape.ReadOnly = m_ReadOnly;
			}
		}

        #endregion
	}
}
