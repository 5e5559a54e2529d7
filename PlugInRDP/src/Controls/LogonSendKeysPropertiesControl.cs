/*
 * Edits the logon key-sending settings of an RDP connection. The Properties setter clones the
 * incoming object into m_OrgProperties and loads it into the editors. The getter, and every
 * LostFocus event, read the editors back into m_Properties, falling back to a default when a wait
 * time is unparsable or out of range. ReadOnly sets the editors' Enabled state through
 * CustomizeControls. The record button turns keystroke capture in the custom-keys box on and off,
 * appending one code per key with semicolons between them.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PlugInRDP.DataObjects;
using PlugInRDP.Properties;
using MSTSCLib;
using AxMSTSCLib;

namespace PlugInRDP.Controls
{
    public partial class LogonSendKeysPropertiesControl : UserControl, CloudAdminAPI.Interfaces.IPropertiesControl
    {
        /// <summary>
        /// Filled from the editors; created on the first read and reused afterwards, so each later
        /// read overwrites the fields of the same instance.
        /// </summary>
        RDPLogonProperties m_Properties;
        /// <summary>
        /// Clone of the object passed to the Properties setter; the editors are filled from this
        /// copy, not from the caller's instance.
        /// </summary>
        RDPLogonProperties m_OrgProperties;
        bool m_ReadOnly;

        /// <summary>
        /// True while the custom-keys box has the KeyDown handler attached, which also decides what
        /// the next button click does.
        /// </summary>
        bool m_RecordKeyStrokes;

        public LogonSendKeysPropertiesControl()
        {
            InitializeComponent();
            LocalizeControls();

            RegisterFocusLostHandlers(Controls);
        }

        void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach(Control iControl in controls)
            {
                // Recursing first means editors nested inside the table panel get a LostFocus
                // handler too, not only the panel itself.
                RegisterFocusLostHandlers(iControl.Controls);

                iControl.LostFocus += ValueChanged;
            }
        }

        void ValueChanged(object sender, EventArgs e)
        {
            // Reading every editor on each focus loss keeps m_Properties current even if
            // Properties is never read.
            GetProperties();
        }

        void LocalizeControls()
        {
            checkEditUseSendKeys.Text = Resources.Properties_UseSendKeysReturn;
            labelWaitForSendKeys.Text = Resources.Properties_WaitForSendKeysReturn;
            labelSendKeys.Text = Resources.Properties_LogonSendKeys_Caption;
            simpleButtonRecordKeystrokes.Text = Resources.Properties_LogonSendKeys_StartRecording;

            checkEditUseCustomKeys.Text = Resources.Properties_LogonSendKeys_SendCustomKeys;

            labelControlSendKeysLogin.Text = Resources.Properties_LogonSendPwd_Caption;

            labelControlWaitSecForSendPassword.Text = Resources.Properties_WaitSecForSendPassword;
            checkEditSendPassword.Text = Resources.Properties_SendPwdKeysToLogin;
        }

        public object Properties
        {
            get 
            {
                GetProperties();

                return m_Properties; 
            }
            set 
            {
                // Null or any other type yields default settings instead of an exception.
                if(value is RDPLogonProperties)
                {
                    m_OrgProperties = (RDPLogonProperties)((RDPLogonProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new RDPLogonProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        void SetProperties(RDPLogonProperties props)
        {
            textEditWaitForSendKeys.Text = props.WaitSecForSendReturn.ToString();
            textEditWaitSecForSendPassword.Text = props.WaitSecForSendPassword.ToString();

            checkEditSendPassword.Checked = props.SendPassword;
            checkEditUseSendKeys.Checked = props.SendReturn;
            checkEditUseCustomKeys.Checked = props.UseCustomKeys;
            textEditCustomKeys.Text = props.CustomKeys;

            // Reapplies the read-only state after the editors are refilled.
            CustomizeControls();
        }

        void GetProperties()
        {
            if(m_Properties == null)
            {
                m_Properties = new RDPLogonProperties();
            }

            try
            {
                // Convert.ToInt32 throws on non-numeric text such as "abc" or on values beyond int
                // range; the catch turns that into 1.
                m_Properties.WaitSecForSendReturn = Convert.ToInt32(textEditWaitForSendKeys.Text);
            }
            catch(Exception )
            {
                m_Properties.WaitSecForSendReturn = 1;                
            }

            // Accepted range is 0 to 60 seconds; both 75 and -3 become 1.
            if(m_Properties.WaitSecForSendReturn < 0 || m_Properties.WaitSecForSendReturn > 60)
            {
                m_Properties.WaitSecForSendReturn = 1;
            }

            try
            {
                m_Properties.WaitSecForSendPassword = Convert.ToInt32(textEditWaitSecForSendPassword.Text);
            }
            catch (Exception)
            {
                m_Properties.WaitSecForSendPassword = 1;
            }

            // Range here is 0 to 20, and an out-of-range value becomes 20, while unparsable text
            // becomes 1: "45" gives 20, "x" gives 1.
            if (m_Properties.WaitSecForSendPassword < 0 || m_Properties.WaitSecForSendPassword > 20)
            {
                m_Properties.WaitSecForSendPassword = 20;
            }

            m_Properties.SendPassword = checkEditSendPassword.Checked;
            m_Properties.SendReturn = checkEditUseSendKeys.Checked;
            m_Properties.CustomKeys = textEditCustomKeys.Text;
            m_Properties.UseCustomKeys = checkEditUseCustomKeys.Checked;
        }

        public bool ReadOnly
        {
            set 
            { 
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        void CustomizeControls()
        {
            checkEditUseSendKeys.Enabled = !m_ReadOnly;
            labelWaitForSendKeys.Enabled = !m_ReadOnly;
            labelControlWaitSecForSendPassword.Enabled = !m_ReadOnly;
            textEditWaitForSendKeys.Enabled = !m_ReadOnly;
            textEditWaitSecForSendPassword.Enabled = !m_ReadOnly;

            checkEditUseCustomKeys.Enabled = !m_ReadOnly;
            checkEditSendPassword.Enabled = !m_ReadOnly;
            textEditCustomKeys.Enabled = !m_ReadOnly;
            simpleButtonRecordKeystrokes.Enabled = !m_ReadOnly;
        }

        private void simpleButtonRecordKeystrokes_Click(object sender, EventArgs e)
        {
            // Each click flips the mode, attaching or detaching the capture handler and swapping
            // the button caption to match.
            if(!m_RecordKeyStrokes)
            {
                m_RecordKeyStrokes = true;
                textEditCustomKeys.KeyDown += TextEditCustomKeys_KeyDown;
                simpleButtonRecordKeystrokes.Text = Resources.Properties_LogonSendKeys_StopRecording;
            }
            else
            {
                m_RecordKeyStrokes = false;
                // Detaching stops capture, but keys recorded so far stay in the text.
                textEditCustomKeys.KeyDown -= TextEditCustomKeys_KeyDown;
                simpleButtonRecordKeystrokes.Text = Resources.Properties_LogonSendKeys_StartRecording;
            }
        }

        void TextEditCustomKeys_KeyDown(object sender, KeyEventArgs e)
        {
            // A semicolon goes only before the second and later entries, so an empty box gets no
            // leading separator.
            if(!string.IsNullOrEmpty(textEditCustomKeys.Text))
            {
                //separator for subsequent keys
                textEditCustomKeys.Text += ";";
            }

            // The Shift key itself is recorded as "<SHIFT>"; keys pressed while it is held are
            // recorded by their own code, so Shift then A adds "<SHIFT>;65".
            if(e.Shift && e.KeyCode == Keys.ShiftKey)
            {
                textEditCustomKeys.Text += "<SHIFT>";
            }
            else if(e.KeyCode == Keys.Return)
            {
                textEditCustomKeys.Text += "13";
            }
            else if(e.KeyCode == Keys.Tab)
            {
                textEditCustomKeys.Text += "9";
            }
            else
            {
                // KeyCode carries no modifier flags, so Ctrl+C records the Control key and the C
                // key as two entries, "17;67".
                textEditCustomKeys.Text += ((int)e.KeyCode).ToString();
            }

            // Suppressing the key press keeps the typed character out of the box, so only the
            // recorded codes remain.
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }
}
