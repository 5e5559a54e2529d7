/*
 * Edits and shows the sync settings of an item as a BeyondConnSyncProperties object. Setting
 * Properties copies the object into the editors through SetProperties, and reading Properties
 * rebuilds it from the editors through GetProperties. The host assigns BaseItem, ReadOnly,
 * CreateItem, MultiEdit, SaveOperator and Properties. ReadOnly and CustomizeControls check rights
 * against m_BaseItem, so BaseItem should be set before them. The Sync button saves a new item
 * first, then runs BeyondSync and refreshes the last-sync labels from the returned properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonUIHelper.KeyValue;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Access;
using CommonUIHelper.KeyValue;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Security;
using PlugInBeyond.DataObjects;
using PlugInBeyond.Helper;
using CommonUIHelper;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CommonHelper.License;
using Newtonsoft.Json;
using PlugInBeyond.Properties;

namespace PlugInBeyond.Controls
{
  public partial class ConnFolderSyncControl : UserControl, IPropertiesControl, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
  {
    private IBaseItem m_BaseItem;
    private bool m_ReadOnly;
    private bool m_CreateItem;
    private bool m_MultiEdit;
    /// <summary>
    /// The working object that GetProperties fills and returns. It is created on first use and
    /// reused after that, so the instance passed to the Properties setter is never written to.
    /// </summary>
    private BeyondConnSyncProperties m_Properties;
    private BeyondConnSyncProperties m_OrgProperties;

    /// <summary>
    /// Write-only. The Sync button uses it to save an item that is still being created before
    /// syncing; if it is null, that save counts as failed.
    /// </summary>
    public ICustomPropertiesDialogSave SaveOperator
    {
      set { m_SaveOperator = value;}
    }

    ICustomPropertiesDialogSave m_SaveOperator;

    /// <summary>
    /// No editor holds the last-sync values, so SetProperties caches them here and GetProperties
    /// copies them back unchanged.
    /// </summary>
    private int m_LastSyncedCount;
    private DateTime m_LastSynced = DateTime.MinValue;
    private string m_LastSyncedAccountDetails = string.Empty;
    private ConnectionCustomFieldsSettings customSettings;
    /// <summary>
    /// Wraps the credentials popup; SetProperties has it load the credentials before the selected
    /// id is assigned.
    /// </summary>
    CloudAdminCommon.Helper.PopupEditTreeListHelper popupCredHelper;
    
    public ConnFolderSyncControl()
    {
      // The designer controls must exist before they are localized, wrapped by the popup helper,
      // or given focus handlers.
      InitializeComponent();

      customSettings = ConfigDataAccessor.CustomFieldsSettings;

      LocalizeControls();

      popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(popupContainerEditCreds);

      RegisterFocusLostHandlers(Controls);
    }

    /// <summary>
    /// Walks the whole control tree depth first, so controls nested inside tablePanel1 also refresh
    /// m_Properties when they lose focus. Calling it again would attach a second handler to each
    /// control.
    /// </summary>
    private void RegisterFocusLostHandlers(Control.ControlCollection controls)
    {
      foreach (Control c in controls)
      {
        RegisterFocusLostHandlers(c.Controls);                
        c.LostFocus += ValueChanged;     
      }
    }

    /// <summary>
    /// Ignores which control fired and rebuilds the whole property set.
    /// </summary>
    private void ValueChanged(object sender, EventArgs e)
    {      
      GetProperties();      
    }

    private void LocalizeControls()
    {
      labelCredentials.Text = Resources.Properties_Credentials;

      labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
      labelOptions.Text = Resources.Properties_Options;

      labelLogin.Text = Resources.Properties_Login;
      labelControlMapping.Text = CloudAdminResources.Resources.Properties_FieldMapping;

      checkEditIgnoreDestinationStructure.Text= CloudAdminResources.Resources.Sync_IgnoreDestination;

      simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
      simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

      comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);

      // Item order matters. GetProperties casts SelectedIndex straight to SyncDeleteOptions, and
      // SetProperties sets SelectedIndex from it, so item i must match enum value i.
      comboBoxEditDeleteObjects.Properties.Items.Clear();
      comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionDelete);
      comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon);
      comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionIgnore);


      // The "&" mnemonic markers are removed for screen readers, so "&Mapping" becomes "Mapping".
      comboBoxEditMapping.Properties.AccessibleName = CloudAdminResources.Resources.Properties_FieldMapping.Replace("&", string.Empty);

      // Each mapping item carries its BeyondFieldMapping value as an int key, so this list can be
      // reordered without changing what gets stored.
      comboBoxEditMapping.Properties.Items.Clear();
      comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)BeyondFieldMapping.NameName, global::PlugInBeyond.Properties.Resources.Properties_Mapping_Name));
      comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)BeyondFieldMapping.NameDomain_Name, global::PlugInBeyond.Properties.Resources.Properties_Mapping_NameDomain));
      comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)BeyondFieldMapping.Name_DomainDestination, global::PlugInBeyond.Properties.Resources.Properties_Mapping_Name_NameDomain));
      comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)BeyondFieldMapping.Name_DomainDescription, global::PlugInBeyond.Properties.Resources.Properties_Mapping_Name_DomainDescription));   
    }


    private BeyondConnSyncProperties GetProperties()
    {
      if (m_Properties == null)
      {
        m_Properties = new BeyondConnSyncProperties();
      }

      // With nothing selected, SelectedIndex is -1, and that value is cast as it is.
      m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
      m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
      m_Properties.IgnoreDestination = checkEditIgnoreDestinationStructure.Checked;
      // Reads the enum back from the key of the selected item, so this line expects a mapping
      // entry to be selected.
      m_Properties.Mapping = (BeyondFieldMapping)((KeyValueIntString)comboBoxEditMapping.SelectedItem).Key;
      m_Properties.LastSync = m_LastSynced;
      m_Properties.LastSyncCount = m_LastSyncedCount;
      m_Properties.LastSyncAccountDetails = m_LastSyncedAccountDetails;

      // Only an IBaseItem edit value yields a credentials id; null or any other value, including a
      // bare Guid, stores Guid.Empty.
      if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
      {
        m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
      }
      else
      {
        m_Properties.CredentialsId = Guid.Empty;
      }

      return m_Properties;
    }

    private void SetProperties(BeyondConnSyncProperties props)
    {


      popupCredHelper.LoadCredentials();

      // The enum value becomes the combo position, which relies on the item order set in
      // LocalizeControls.
      comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;   
      checkEditIgnoreDestinationStructure.Checked = props.IgnoreDestination;
      popupContainerEditCreds.EditValue = props.CredentialsId;

      KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditMapping, (int)props.Mapping);

      m_LastSynced = props.LastSync;
      m_LastSyncedCount = props.LastSyncCount;
      m_LastSyncedAccountDetails = props.LastSyncAccountDetails;

      CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
      labelControlLastSyncedCount.Text = string.Format(global::PlugInBeyond.Properties.Resources.Properties_LastSyncedCount, props.LastSyncCount);
      labelControlLastSyncAccountDetails.Text = props.LastSyncAccountDetails;

      // Reapplies the enabled states after loading, using the current read-only and multi-edit
      // flags.
      CustomizeControls();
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
        if (value != null && value is BeyondConnSyncProperties)
        {
          // Null or any other type falls back to a default BeyondConnSyncProperties, so
          // SetProperties always gets an object.
          m_OrgProperties = (BeyondConnSyncProperties)value;
        }
        else
        {
          m_OrgProperties = new BeyondConnSyncProperties();
        }
        SetProperties(m_OrgProperties);
      }
    }

    public bool ReadOnly
    {
      set
      {
        m_ReadOnly = value;
        // Uses m_BaseItem as it stands at this moment; a BaseItem assigned later does not re-run
        // this check.
        if (m_ReadOnly)
        {
          // Check if the note item is readonly, but the note structure has edit right                    
          if (DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
          {
            m_ReadOnly = false;
          }
        }

        CustomizeControls();
      }
    }

    /// <summary>
    /// The editors follow only m_ReadOnly. Both sync buttons ignore read-only and instead need the
    /// SyncRun right and must not be in multi-edit. m_CreateItem is not consulted here.
    /// </summary>
    private void CustomizeControls()
    {
      popupContainerEditCreds.Enabled = !m_ReadOnly;
      checkEditIgnoreDestinationStructure.Enabled = !m_ReadOnly;
      labelCredentials.Enabled = !m_ReadOnly;

      labelDeleteObjects.Enabled = !m_ReadOnly;
      comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;

      labelControlMapping.Enabled = !m_ReadOnly;
      comboBoxEditMapping.Enabled = !m_ReadOnly;

      simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);

      //When multiecit, dont allow to sync
      if (m_MultiEdit)
      {
        simpleButtonSync.Enabled = false;
      }
      simpleButtonCommandLine.Enabled = simpleButtonSync.Enabled;      
    }

    public IBaseItem BaseItem
    {
      get { return m_BaseItem; }
      set { m_BaseItem = value; }
    }

    public bool CreateItem
    {
      set
      {
        m_CreateItem = value;
        CustomizeControls();
      }
    }

    /// <summary>
    /// Does not call CustomizeControls itself, so the change only shows after the next ReadOnly,
    /// CreateItem or Properties assignment.
    /// </summary>
    public bool MultiEdit
    {
      set
      {
        m_MultiEdit = value;
      }
    }

    /// <summary>
    /// Steps in order: license check, user confirmation, save if the item is new, collect
    /// properties, run the sync, then refresh the labels. Any refusal returns before the sync
    /// starts.
    /// </summary>
    private async void simpleButtonSync_Click(object sender, EventArgs e)
    {
      //Rocket Remote Desktop Freeware is not allowed to do this!
      if (ConfigDataAccessor.License.ProdLicType == ProductType.RRDFreeware)
      {
        XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }


      if (XtraMessageBox.Show(this, CloudAdminResources.Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }

      //Have to have save before start
      if (m_CreateItem)
      {
        // A new item has to be stored before the sync runs. A missing save operator is treated the
        // same as a failed save.
        if (m_SaveOperator == null || m_SaveOperator.Save(false, false) == false)
        {
          XtraMessageBox.Show(CloudAdminResources.Resources.Sync_SaveFailedDetails, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
      }

      // This is the shared m_Properties instance, so whatever the sync writes into it is also
      // returned by later Properties reads.
      var props = GetProperties();

      var sync = new BeyondSync();
      await sync.SyncBeyondConnections(this, m_BaseItem.ItemId, props, true);

      // The labels are refreshed from the same props object after the await, so they show what the
      // sync left in it.
      m_LastSynced = props.LastSync;
      CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
      labelControlLastSyncedCount.Text = string.Format(global::PlugInBeyond.Properties.Resources.Properties_LastSyncedCount, props.LastSyncCount);
      m_LastSyncedAccountDetails = props.LastSyncAccountDetails;
      labelControlLastSyncAccountDetails.Text = props.LastSyncAccountDetails;

    }

    private void simpleButtonCommandLine_Click(object sender, EventArgs e)
    {
      // The dialog gets the plug-in name and the item id, and is disposed once it closes.
      using (var dlg = new SyncCommandLineInfo("Beyond", m_BaseItem.ItemId))
      {
        dlg.ShowDialog();
      }
    }
  }
}
