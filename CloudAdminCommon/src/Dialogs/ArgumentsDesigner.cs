/*
 * Dialog for editing one line of text with a list of variable tokens below it. Double-clicking a
 * token calls InsertVariable, which splices it into the text at the cursor; OK and Cancel close
 * the form through their DialogResult, and the caller reads Content afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Edits a command line or path of a connection: the variables that VariableParser and
    /// AddCustomFieldsParser replace are listed, and a double-click inserts one at the cursor.
    /// </summary>
    public class ArgumentsDesigner : XtraForm
    {
        /// <summary>
        /// Inserted exactly as listed, percent signs included.
        /// </summary>
        private static readonly string[] Variables = { "%Destination%", "%Name%", "%IpAddress%", "%Username%", "%Domain%", "%Custom1%", "%Custom2%", "%Custom3%" };

        private readonly TextEdit m_Content = new TextEdit();
        private readonly ListBoxControl m_Variables = new ListBoxControl();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public ArgumentsDesigner(string content)
        {
            Text = "Arguments";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 230);

            m_Content.Text = content;
            m_Content.SetBounds(12, 12, 396, 20);
            m_Variables.Items.AddRange(Variables);
            m_Variables.SetBounds(12, 40, 396, 145);
            m_Variables.DoubleClick += (s, e) => InsertVariable();
            Controls.Add(m_Content);
            Controls.Add(m_Variables);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            // The buttons sit 35 pixels above the bottom edge, at y 195 for the 230 pixel client
            // height.
            m_ButtonOK.SetBounds(252, ClientSize.Height - 35, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(333, ClientSize.Height - 35, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
        }

        /// <summary>The edited text.</summary>
        public string Content
        {
            get { return m_Content.Text; }
        }

        private void InsertVariable()
        {
            string variable = m_Variables.SelectedItem as string;
            // A double-click with no item selected does nothing.
            if (variable == null)
                return;
            int start = m_Content.SelectionStart;
            // Keeps the text before the cursor and after the selection, so a selection is
            // replaced: "ping " with the cursor at 5 and nothing selected becomes "ping
            // %IpAddress%", and selecting "host" in "ping host" gives the same result.
            m_Content.Text = m_Content.Text.Substring(0, start) + variable + m_Content.Text.Substring(start + m_Content.SelectionLength);
            // Moves the caret past the 11-character token, to 16 in that example, so a further
            // insert follows it.
            m_Content.SelectionStart = start + variable.Length;
        }
    }
}
