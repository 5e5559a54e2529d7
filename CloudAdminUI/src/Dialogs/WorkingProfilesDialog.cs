/*
 * Lists the stored working profiles with a flag marking the active one, and wires add, edit,
 * remove and activate commands plus double-click editing. Profiles live in
 * ConfigDataAccessor.WorkingProfileSettings, and the active one is known only by its Id in
 * InternalSettings.ActiveWorkingProfile, where Guid.Empty means none is active. Every command
 * reads the settings, changes them, assigns them back and rebuilds the grid. Removing a profile
 * also clears the active Id when it pointed at that profile.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using CloudAdminAPI.Access;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.DataObjects;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Manages the user's working profiles: create and edit them in the properties dialog, delete
    /// them, and activate one (or none).
    /// </summary>
    public class WorkingProfilesDialog : GridListDialogBase
    {
        public WorkingProfilesDialog()
            : base(Properties.Resources.WorkingProfiles_Title, null)
        {
            this.AddColumn("Name", Properties.Resources.WorkingProfiles_Name, 180);
            this.AddColumn("Description", Properties.Resources.WorkingProfiles_Description, 260);
            this.AddColumn("Active", Properties.Resources.WorkingProfiles_ActiveWP, 70);

            this.AddCommand(CloudAdminResources.Resources.ButtonAddWithDots, this.ButtonNew_Click);
            this.AddCommand(CloudAdminResources.Resources.ButtonEdit, this.ButtonEdit_Click);
            this.AddCommand(CloudAdminResources.Resources.ButtonRemove, this.ButtonRemove_Click);
            this.AddCommand(Properties.Resources.WorkingProfiles_Activate, this.ButtonActivate_Click);
            // Double-clicking a row behaves like the edit command.
            this.gridView.DoubleClick += this.ButtonEdit_Click;

            this.RefreshList();
        }

        private void RefreshList()
        {
            Guid activeId = ConfigDataAccessor.InternalSettings.ActiveWorkingProfile;
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Active", typeof(bool));
            table.Columns.Add("Data", typeof(WorkingProfileSettings));
            foreach (WorkingProfileSettings profile in ConfigDataAccessor.WorkingProfileSettings)
            {
                // Active is true only for the profile whose Id equals the stored active Id.
                table.Rows.Add(profile.Name, profile.Description, profile.Id.Equals(activeId), profile);
            }
            this.gridControl.DataSource = table;
        }

        /// <summary>
        /// The properties dialog stores the profile itself when it is closed with OK.
        /// </summary>
        private void EditProfile(WorkingProfileSettings profile)
        {
            using (CustomPropertiesDialog dialog = new CustomPropertiesDialog(profile))
            {
                dialog.ShowDialog(this);
            }
            // The grid is rebuilt whatever the dialog returns, so a cancelled edit also re-reads
            // the stored profiles.
            this.RefreshList();
        }

        private void ButtonNew_Click(object sender, EventArgs e)
        {
            // The new profile gets its Id before editing, so removal and activation can match it
            // later.
            this.EditProfile(new WorkingProfileSettings { Id = Guid.NewGuid() });
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            WorkingProfileSettings profile = this.FocusedObject<WorkingProfileSettings>();
            if (profile != null)
            {
                this.EditProfile(profile);
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            WorkingProfileSettings profile = this.FocusedObject<WorkingProfileSettings>();
            if (profile == null || XtraMessageBox.Show(this, Properties.Resources.Delete_Question, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            List<WorkingProfileSettings> profiles = ConfigDataAccessor.WorkingProfileSettings;
            // RemoveAll drops every entry with this Id, duplicates included. The list is then
            // assigned back to store the change.
            profiles.RemoveAll(cp => cp.Id.Equals(profile.Id));
            ConfigDataAccessor.WorkingProfileSettings = profiles;

            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            // Without this step the active Id would refer to a profile that no longer exists.
            if (settings.ActiveWorkingProfile.Equals(profile.Id))
            {
                settings.ActiveWorkingProfile = Guid.Empty;
                ConfigDataAccessor.InternalSettings = settings;
            }
            this.RefreshList();
        }

        /// <summary>
        /// Activates the chosen profile; activating the active one turns working profiles off.
        /// </summary>
        private void ButtonActivate_Click(object sender, EventArgs e)
        {
            WorkingProfileSettings profile = this.FocusedObject<WorkingProfileSettings>();
            if (profile == null)
            {
                return;
            }

            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            // This acts as a toggle. With profile A active, activating A stores Guid.Empty, while
            // activating B stores B's Id.
            settings.ActiveWorkingProfile = settings.ActiveWorkingProfile.Equals(profile.Id) ? Guid.Empty : profile.Id;
            ConfigDataAccessor.InternalSettings = settings;
            this.RefreshList();
        }
    }
}
