/*
 * Edits the settings of a synced credential folder: the sign-in credential, the selected
 * databases, sync type, delete option and flat storage. Unlike the other pages, the Properties
 * setter keeps its clone in m_Properties and keeps editing that object. GetProperties refreshes
 * only the values that controls hold, so the database lists and LastSync survive until the
 * database dialog or a sync replaces them. The controls are created and placed in code, one
 * label/editor row every 30 pixels. The sync and command-line actions use BaseItem.ItemId, which
 * must be set before they run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CommonHelper.License;
using DevExpress.XtraEditors;
using PlugInPasswordDepot.DataObjects;
using PlugInPasswordDepot.Dialogs;
using PlugInPasswordDepot.Helper;
using PlugInPasswordDepot.Properties;

namespace PlugInPasswordDepot.Controls
{
    /// <summary>
    /// The sync page of a credential folder synced from Password Depot: the credential that signs
    /// in, the database, how the entries are stored, and "Synchronize now".
    /// </summary>
    public class PasswordDepotCredFolder : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Holds the working copy for both the setter and the getter; the database lists are
        /// changed only by ButtonEditDatabases_ButtonClick.
        /// </summary>
        private PasswordDepotSyncProperties m_Properties;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_CreateItem;
        private ICustomPropertiesDialogSave m_SaveOperator;

        private readonly LabelControl labelGeneral = new LabelControl();
        private readonly LabelControl labelCredentials = new LabelControl();
        private readonly PopupContainerEdit popupContainerEditCreds = new PopupContainerEdit();
        private readonly LabelControl labelDatabases = new LabelControl();
        private readonly ButtonEdit buttonEditDatabases = new ButtonEdit();
        private readonly LabelControl labelType = new LabelControl();
        private readonly ComboBoxEdit comboBoxEditType = new ComboBoxEdit();
        private readonly LabelControl labelDeleteObjects = new LabelControl();
        private readonly ComboBoxEdit comboBoxEditDeleteObjects = new ComboBoxEdit();
        private readonly CheckEdit checkEditFlat = new CheckEdit();
        private readonly SimpleButton simpleButtonSync = new SimpleButton();
        private readonly SimpleButton simpleButtonCommandLine = new SimpleButton();
        private readonly LabelControl labelLastSync = new LabelControl();

        public PasswordDepotCredFolder()
        {
            // y moves down 30 per row: the four rows land at 42, 72, 102 and 132, the check box at
            // 162, the buttons at 192 and the last-sync label at 225.
            int y = 12;
            labelGeneral.Location = new Point(12, y);
            Controls.Add(labelGeneral);
            foreach (var row in new (LabelControl Label, Control Editor)[] { (labelCredentials, popupContainerEditCreds), (labelDatabases, buttonEditDatabases), (labelType, comboBoxEditType), (labelDeleteObjects, comboBoxEditDeleteObjects) })
            {
                y += 30;
                // The label is placed 3 pixels lower than its 20-pixel editor so that the text
                // lines up with the editor's text.
                row.Label.Location = new Point(24, y + 3);
                row.Editor.SetBounds(220, y, 360, 20);
                Controls.Add(row.Label);
                Controls.Add(row.Editor);
            }
            checkEditFlat.SetBounds(220, y + 30, 360, 20);
            simpleButtonSync.SetBounds(220, y + 60, 170, 23);
            simpleButtonCommandLine.SetBounds(400, y + 60, 180, 23);
            labelLastSync.Location = new Point(220, y + 93);
            Controls.AddRange(new Control[] { checkEditFlat, simpleButtonSync, simpleButtonCommandLine, labelLastSync });

            labelGeneral.Text = Resources.Properties_General_Caption;
            labelCredentials.Text = Resources.Properties_Credentials;
            labelDatabases.Text = Resources.Properties_Databases;
            labelType.Text = Resources.Properties_SyncType;
            labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            // The database field cannot be typed into; its text comes only from the selection
            // dialog.
            buttonEditDatabases.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            buttonEditDatabases.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton() });

            // Fills the credential popup in the constructor, so it is ready before the Properties
            // setter assigns EditValue.
            new PopupEditTreeListHelper(popupContainerEditCreds).LoadCredentials();
            buttonEditDatabases.ButtonClick += ButtonEditDatabases_ButtonClick;
            simpleButtonSync.Click += SimpleButtonSync_Click;
            // m_BaseItem is read when the button is clicked, not when the handler is attached, so
            // BaseItem may be assigned after construction.
            simpleButtonCommandLine.Click += (sender, e) =>
            {
                using (SyncCommandLineInfo dlg = new SyncCommandLineInfo("PasswordDepot", m_BaseItem.ItemId))
                    dlg.ShowDialog();
            };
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
                // A value of any other type, including null, starts from a default
                // PasswordDepotSyncProperties.
                m_Properties = value is PasswordDepotSyncProperties ? (PasswordDepotSyncProperties)((PasswordDepotSyncProperties)value).Clone() : new PasswordDepotSyncProperties();
                // the clone shares the list with the caller's object
                m_Properties.DatabaseFingerprints = m_Properties.DatabaseFingerprints.ToList();
                // The stored credential id is turned into its item for the popup; GetProperties
                // maps it back through ItemId.
                popupContainerEditCreds.EditValue = DataAccessor.BaseItemGet(m_Properties.CredentialsId);
                // Shows the saved comma-joined names without asking the server; the fingerprints
                // stay in m_Properties.
                buttonEditDatabases.Text = m_Properties.DatabaseNames;
                comboBoxEditType.SelectedIndex = m_Properties.SyncType;
                comboBoxEditDeleteObjects.SelectedIndex = (int)m_Properties.DeleteOption;
                checkEditFlat.Checked = m_Properties.FlatSync;
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
                // Applies the current read-only state again, so the Properties and ReadOnly
                // setters can be called in either order.
                ReadOnly = m_ReadOnly;
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // The command-line button is not in this list and keeps its own enabled state.
                foreach (Control control in new Control[] { popupContainerEditCreds, buttonEditDatabases, comboBoxEditType, comboBoxEditDeleteObjects, checkEditFlat, simpleButtonSync })
                    control.Enabled = !m_ReadOnly;
            }
        }

        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        public bool CreateItem
        {
            set { m_CreateItem = value; }
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        /// <summary>
        /// DatabaseFingerprints, DatabaseNames and LastSync have no editors here and are left
        /// untouched, so they keep the last loaded or chosen values.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new PasswordDepotSyncProperties();
            // A popup without an IBaseItem, such as one with nothing selected, stores Guid.Empty.
            m_Properties.CredentialsId = popupContainerEditCreds.EditValue is IBaseItem credential ? credential.ItemId : Guid.Empty;
            m_Properties.SyncType = comboBoxEditType.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;
        }

        private void ButtonEditDatabases_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Refreshes the credential first, so the dialog works with the credential currently
            // chosen, not the one loaded.
            GetProperties();
            using (SelectDatabasesDialog dlg = new SelectDatabasesDialog(m_Properties.CredentialsId, m_Properties.DatabaseFingerprints))
            {
                // Any result other than OK leaves the previous fingerprints and names as they
                // were.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Fingerprints and names come from the same UsedDatabases list, so their order
                // matches; two databases named A and B show as "A, B".
                m_Properties.DatabaseFingerprints = dlg.UsedDatabases.Select(cp => cp.fingerprint).ToList();
                m_Properties.DatabaseNames = string.Join(", ", dlg.UsedDatabases.Select(cp => cp.name));
                buttonEditDatabases.Text = m_Properties.DatabaseNames;
            }
        }

        private async void SimpleButtonSync_Click(object sender, EventArgs e)
        {
            if (ConfigDataAccessor.License.ProdLicType == ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // a new item is saved before it can sync
            if (m_CreateItem && (m_SaveOperator == null || !m_SaveOperator.Save(false, false)))
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            GetProperties();
            // No separate last-sync field is needed: m_Properties is never rebuilt, so LastSync
            // read after a successful sync stays in the object that GetProperties fills.
            if (await new PasswordDepotApiHelper(this).SyncPasswordDepotCreds(m_BaseItem.ItemId, m_Properties, true))
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
        }
    }
}
