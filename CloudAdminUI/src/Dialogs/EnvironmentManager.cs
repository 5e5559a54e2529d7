/*
 * Manages the configured environments. The list is read from EnvironmentAccessor and redrawn by
 * FillList after every change, and each row's Tag holds its EnvironmentData. Creating runs the
 * file or database wizard and stores the result if its name is not taken; removing deletes the
 * selected environment; selecting writes its name to the profile as the current environment and
 * saves the profile. Besides the Cancel button, only SelectEnvironment sets the dialog result: OK
 * for a new choice, Cancel when the active environment is chosen again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminUI.Properties;
using DevExpress.XtraEditors;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Lists the configured environments, creates file and database environments with their
    /// wizards, removes them, and selects the one to work with (stored as the profile's current
    /// environment). OK means another environment was selected; Cancel leaves everything as it is.
    /// </summary>
    public class EnvironmentManager : XtraForm
    {
        /// <summary>
        /// Set once in the constructor; decides whether a newly created environment that the wizard
        /// asked to connect to is selected straight away.
        /// </summary>
        private readonly bool m_Startup;
        private readonly ListView m_ListEnvironments = new ListView();
        private readonly LabelControl m_LabelActive = new LabelControl();
        /// <summary>
        /// Replaced on every FillList; handed to the file wizard and used for the duplicate-name
        /// check.
        /// </summary>
        private List<EnvironmentData> m_Environments = new List<EnvironmentData>();

        /// <summary>
        /// When true, choosing the environment that is already active counts as a selection
        /// (the log-in asks again after a failed start).
        /// </summary>
        public bool IgnoreActiveEnvironment { get; set; }

        /// <param name="startup">Opened by the log-in before the main window exists: a newly
        /// created environment to connect to is selected at once.</param>
        public EnvironmentManager(bool startup)
        {
            m_Startup = startup;
            Text = Resources.EnvironmentManager_Title;
            ClientSize = new Size(560, 340);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;

            m_ListEnvironments.View = View.Details;
            m_ListEnvironments.FullRowSelect = true;
            m_ListEnvironments.MultiSelect = false;
            m_ListEnvironments.HideSelection = false;
            m_ListEnvironments.SetBounds(12, 36, 420, 292);
            m_ListEnvironments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_ListEnvironments.Columns.Add(Resources.EnvironmentManager_ColumnName, 260);
            m_ListEnvironments.Columns.Add(Resources.EnvironmentManager_ColumnProtection, 140);
            m_ListEnvironments.Groups.Add(new ListViewGroup(Resources.EnvironmentManager_GroupFile));
            m_ListEnvironments.Groups.Add(new ListViewGroup(Resources.EnvironmentManager_GroupDatabase));
            // Double-click and the OK button both go through SelectEnvironment, so both follow the
            // same rules.
            m_ListEnvironments.DoubleClick += (sender, e) => SelectEnvironment();

            m_LabelActive.SetBounds(12, 12, 420, 18);

            Controls.Add(m_LabelActive);
            Controls.Add(m_ListEnvironments);
            AddButton(Resources.EnvironmentManager_ButtonFile, 36, (sender, e) => CreateFileEnvironment());
            AddButton(Resources.EnvironmentManager_ButtonDatabase, 66, (sender, e) => CreateDatabaseEnvironment());
            AddButton(Resources.ButtonRemove, 96, (sender, e) => RemoveEnvironment());
            // The OK button has no DialogResult of its own; only SelectEnvironment closes the
            // dialog, so OK with nothing selected does nothing.
            SimpleButton buttonOK = AddButton(CloudAdminResources.Resources.ButtonOK, 268, (sender, e) => SelectEnvironment());
            // Cancel gets no click handler; its DialogResult alone closes the dialog without
            // touching the profile.
            SimpleButton buttonCancel = AddButton(CloudAdminResources.Resources.ButtonCancel, 298, null);
            buttonCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // Starts with the current environment selected if it is in the list.
            FillList(ProfileAccessor.Profile.CurrentEnvironment);
        }

        /// <summary>
        /// Buttons form a right-hand column at x 444, 104 wide and 24 high, with top choosing the
        /// row; the right anchor keeps them at the form's edge when it is resized.
        /// </summary>
        private SimpleButton AddButton(string text, int top, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            button.SetBounds(444, top, 104, 24);
            if (click != null)
                button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void FillList(string selectName)
        {
            string active = ProfileAccessor.Profile.CurrentEnvironment;
            // An empty current environment is shown with the "none" text.
            m_LabelActive.Text = Resources.EnvironmentManager_ActiveEnvironment + ": " + (string.IsNullOrEmpty(active) ? Resources.EnvironmentManager_None : active);

            // Re-reads from storage instead of patching the old list, so the view matches what
            // AddEnvironment and RemoveEnvironment stored.
            m_Environments = EnvironmentAccessor.ReadEnvironments();
            m_ListEnvironments.Items.Clear();
            foreach (EnvironmentData environment in m_Environments)
            {
                ListViewItem item = new ListViewItem(new[] { environment.EnvironmentName, environment.EnvironmentProtection.ToString() });
                item.Tag = environment;
                // Group 0 is the file group and group 1 the database group, in the order the
                // constructor added them; any type other than Database lands under file.
                item.Group = m_ListEnvironments.Groups[environment.EnvironmentType == EnvironmentTypes.Database ? 1 : 0];
                m_ListEnvironments.Items.Add(item);
                // Names compare without regard to case, the same way as in the duplicate check and
                // the active-environment check.
                if (string.Equals(environment.EnvironmentName, selectName, StringComparison.OrdinalIgnoreCase))
                    item.Selected = true;
            }
        }

        private EnvironmentData SelectedEnvironment
        {
            // MultiSelect is off, so at most one item is selected; gives null when none is.
            get { return m_ListEnvironments.SelectedItems.Count == 0 ? null : (EnvironmentData)m_ListEnvironments.SelectedItems[0].Tag; }
        }

        private void CreateFileEnvironment()
        {
            // The wizard is disposed after use; its environment is kept only when it returns OK.
            using (FileEnvWizard wizard = new FileEnvWizard(true, m_Environments))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    AddCreatedEnvironment(wizard.CurrentEnvironment, wizard.ConnectAfterCreate);
            }
        }

        private void CreateDatabaseEnvironment()
        {
            using (DatabaseEnvWizard wizard = new DatabaseEnvWizard(true))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    AddCreatedEnvironment(wizard.CurrentEnvironment, wizard.ConnectAfterCreate);
            }
        }

        private void AddCreatedEnvironment(EnvironmentData environment, bool connect)
        {
            // Names must be unique regardless of case: "Test" and "TEST" count as the same, and a
            // duplicate is refused with a warning and not stored.
            if (m_Environments.Exists(cp => string.Equals(cp.EnvironmentName, environment.EnvironmentName, StringComparison.OrdinalIgnoreCase)))
            {
                XtraMessageBox.Show(this, Resources.EnvironmentManager_DuplicateNameDetails, Resources.EnvironmentManager_DuplicateName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            EnvironmentAccessor.AddEnvironment(environment);
            FillList(environment.EnvironmentName);
            // Only at startup is a new environment marked for connecting selected at once;
            // FillList has just selected it, so SelectEnvironment makes it current and closes the
            // dialog.
            if (connect && m_Startup)
                SelectEnvironment();
        }

        private void RemoveEnvironment()
        {
            EnvironmentData environment = SelectedEnvironment;
            if (environment == null)
                return;
            EnvironmentAccessor.RemoveEnvironment(environment);
            // Redraws without a name to select.
            FillList(string.Empty);
        }

        private void SelectEnvironment()
        {
            EnvironmentData environment = SelectedEnvironment;
            if (environment == null)
                return;
            // Choosing the environment that is already current counts as no change and closes with
            // Cancel, unless IgnoreActiveEnvironment is set.
            if (!IgnoreActiveEnvironment && string.Equals(environment.EnvironmentName, ProfileAccessor.Profile.CurrentEnvironment, StringComparison.OrdinalIgnoreCase))
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // The profile is saved before the result is set, so the new choice is stored whatever
            // the caller then does with OK.
            ProfileAccessor.Profile.CurrentEnvironment = environment.EnvironmentName;
            ProfileAccessor.SaveProfile();
            DialogResult = DialogResult.OK;
        }
    }
}
