using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>
    /// Chooses the directory container (OU) a sync starts at. There is no directory to browse
    /// here (LDAP/AD stand-in): the distinguished name is typed, e.g.
    /// "OU=Servers,DC=example,DC=com", and OK needs a well-formed one.
    /// </summary>
    public class DialogSelectActiveDirectoryOU : XtraForm
    {
        private static readonly Regex DistinguishedNamePattern = new Regex(@"^\s*[A-Za-z]+=[^,=]+(\s*,\s*[A-Za-z]+=[^,=]+)*\s*$");

        private readonly LabelControl m_Label = new LabelControl();
        private readonly TextEdit m_Path = new TextEdit();
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public DialogSelectActiveDirectoryOU()
        {
            Text = "Select organizational unit";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 100);

            m_Label.Text = "Distinguished name:";
            m_Label.Location = new Point(12, 15);
            m_Path.SetBounds(130, 12, 318, 20);
            m_Path.TextChanged += (s, e) => m_ButtonOK.Enabled = DistinguishedNamePattern.IsMatch(m_Path.Text ?? string.Empty);
            Controls.Add(m_Label);
            Controls.Add(m_Path);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            m_ButtonOK.Enabled = false;
            m_ButtonOK.SetBounds(292, 65, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.SetBounds(373, 65, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
        }

        /// <summary>LDAP filter of the containers to offer (kept for a directory browse; nothing is searched here).</summary>
        public string LdapSearchFilter { get; set; } = string.Empty;

        /// <summary>The chosen container's distinguished name.</summary>
        public string SelectedDirectoryPath
        {
            get { return (m_Path.Text ?? string.Empty).Trim(); }
        }
    }
}
