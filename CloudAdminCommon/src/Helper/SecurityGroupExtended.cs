/*
 * A small dialog built around a multi-line text box. The entries are written and read only through
 * ExtendedIdents, and the dialog closes with OK or Cancel through the buttons' DialogResult
 * values, with Escape acting as Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Edits the extended security entries of a security group, one "kind:value" entry a line
    /// (e.g. "PasswordChar:textEditUsername" hides that field of the property pages).
    /// </summary>
    public class SecurityGroupExtended : XtraForm
    {
        private readonly TextBox m_Entries = new TextBox();

        public SecurityGroupExtended()
        {
            Text = "Extended security";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 280);

            LabelControl label = new LabelControl();
            label.Text = "One entry a line, e.g. PasswordChar:fieldName";
            label.SetBounds(12, 12, 396, 20);
            m_Entries.Multiline = true;
            m_Entries.ScrollBars = ScrollBars.Vertical;
            m_Entries.SetBounds(12, 35, 396, 200);
            // Anchored on all sides, the text box grows with the form while the buttons stay at
            // the bottom right.
            m_Entries.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(label);
            Controls.Add(m_Entries);

            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = CloudAdminResources.Resources.ButtonOK;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(252, 245, 75, 23);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            SimpleButton buttonCancel = new SimpleButton();
            buttonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(333, 245, 75, 23);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            CancelButton = buttonCancel;
        }

        /// <summary>The entries; empty lines are dropped.</summary>
        public List<string> ExtendedIdents
        {
            get
            {
                List<string> entries = new List<string>();
                // Each read builds a new list from the current lines and trims each line, so "
                // PasswordChar:x  " becomes "PasswordChar:x". Blank lines drop out, duplicates
                // stay, and changing the returned list does not change the box.
                foreach (string line in m_Entries.Lines)
                {
                    if (line.Trim().Length > 0)
                        entries.Add(line.Trim());
                }
                return entries;
            }
            // Null clears the box; otherwise each value becomes one line.
            set { m_Entries.Lines = value == null ? new string[0] : value.ToArray(); }
        }
    }
}
