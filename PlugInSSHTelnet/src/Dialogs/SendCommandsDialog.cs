/*
 * Dialog that types the same text into several open SSH sessions at once. The constructor fills a
 * checked list with the connection manager's opened SSH connections and wires the help and
 * item-check handlers. The Send button is enabled only while the text is non-empty and at least
 * one session is checked. On send, each character goes as a WM_CHAR message to every checked
 * session whose client control exposes a window handle, then the dialog closes if that option is
 * ticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminResources;
using DevExpress.XtraEditors;
using PlugInSSHTelnet.Helper;
using CloudAdminAPI;

namespace PlugInSSHTelnet.Dialogs
{
    public partial class SendCommandsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Windows message for a translated character; the character code travels in wParam.
        /// </summary>
        private const uint WM_CHAR = 0x0102;

        public SendCommandsDialog()
        {
            InitializeComponent();
            LocalizeControls();
            LoadSessions();
            // Runs after LoadSessions; with no session checked yet, the Send button starts
            // disabled.
            CustomizeControls();

            // Re-evaluates the Send button whenever a session's check state changes.
            checkedListBoxControlSessions.ItemCheck += this.CheckedListBoxControlSessions_ItemCheck;
        
            // HINT: We assign the Help request functionality to the standard HelpButtonClicked functionality
            // because we want to offer only the process of providing help topics.

            this.HelpButtonClicked += this.SendCommandsDialog_HelpButtonClicked;
            this.HelpRequested += this.SendCommandsDialog_HelpRequested;
        }

        void CheckedListBoxControlSessions_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
          CustomizeControls();
        }	

        /// <summary>
        /// Handles the HelpRequested event of the SendCommandsDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void SendCommandsDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 help takes the same path; null arguments skip the cancel step.
            this.SendCommandsDialog_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Handles the HelpButtonClicked event of the SendCommandsDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void SendCommandsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (e != null)
            {
                // Cancelling suppresses the default help-button handling, so only the topic below
                // opens.
                e.Cancel = true;
            }

            CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic(HelpTopicIds.AllAppsManageSessions);
        }
        
		#region Localize Controls

		private void LocalizeControls()
		{
            this.Text = Properties.Resources.SendCommandsTitle;
			this.simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            this.simpleButtonSendCommands.Text = Properties.Resources.SendCommandsButton;

            this.labelControlCommands.Text = Properties.Resources.SendCommandsCommands;
            this.labelControlSessions.Text = Properties.Resources.SendCommandsSessions;
            this.checkEditCloseAfterSend.Text = Properties.Resources.SendCommandsCloseAfterSend;
		}

		#endregion

        private void LoadSessions()
        {
            this.checkedListBoxControlSessions.Items.Clear();

            // Only SSH connections are listed; the list's DisplayMember shows each connection's
            // Title.
            List<IConnectionDocument> cons = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(CloudAdminAPI.DataObjects.ConnectionProtocols.SSH);

            // A null result leaves the cleared list empty, so nothing can be sent.
            if (cons == null)
            {
                return;
            }

            this.checkedListBoxControlSessions.DataSource = cons;
        }

        void SendKeyToSession(nint windowHandle, char c)
        {
            NativeMethods.VkKeyScan(c);
            // Each character becomes one WM_CHAR message to the session window, with the character
            // code in wParam and zero in lParam.
            NativeMethods.SendMessage(windowHandle, WM_CHAR, (IntPtr)(int)c, IntPtr.Zero);
        }

        void SendTextToSession(nint windowHandle, string str)
        {
        }

        #region Event Handlers

        private void simpleButtonSendCommands_Click(object sender, EventArgs e)
        {
            // All characters of the text are sent, line breaks included; e.g. "ls\r\n" yields four
            // messages per checked session.
            char[] chars = this.memoEditCommands.Text.ToCharArray();

            foreach (IConnectionDocument con in this.checkedListBoxControlSessions.CheckedItems)
            {
                // Sessions whose client control has no window handle interface are skipped without
                // notice.
                if (con.ClientControl is IClientControlWndHandle)
                {
                    foreach (char c in chars)
                    {
                        SendKeyToSession(((IClientControlWndHandle)con.ClientControl).ClientControlWndHandle, c);
                    }
                }
            }

            // Without this option the dialog stays open after sending.
            if (this.checkEditCloseAfterSend.Checked)
            {
                this.Close();
            }
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void memoEditCommands_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
        #endregion

        #region Initialize Controls

        private void CustomizeControls()
        {
            // Requires non-empty text and at least one checked session; e.g. text "ls" with zero
            // checked sessions keeps the button disabled.
            simpleButtonSendCommands.Enabled = !String.IsNullOrEmpty(this.memoEditCommands.Text) && this.checkedListBoxControlSessions.CheckedItemsCount > 0;
        }

        #endregion
    }
}
