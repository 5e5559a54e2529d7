/*
 * Shows a dialog that loads the Pleasant folder tree in the background and lets the user tick
 * which folders to synchronize. Setting Properties copies the saved selection and starts the
 * background worker. The worker fetches one access token and walks the tree recursively from the
 * root folder, reporting each folder name as progress. When loading ends, the completion handler
 * fills the tree list and restores saved check states. OK rebuilds the selection from the ticked
 * nodes and writes it back to the properties object.
 */
using CloudAdminCommon.Helper;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using PlugInPleasant.DataObjects;
using PlugInPleasant.Helper;

namespace PlugInPleasant.Dialogs
{
  public partial class BrowsePleasantSyncFolders : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Set only through Properties; OK writes the new selection back into this same object.
    /// </summary>
    private PleasantSyncProperties m_Properties = null;
    /// <summary>
    /// Working copy of the selection; it only replaces the selection in m_Properties when OK is
    /// clicked.
    /// </summary>
    private CommonHelper.Helper.SerializableDictionary<Guid, CheckState> m_SyncFolderIds = new CommonHelper.Helper.SerializableDictionary<Guid, CheckState>();
    /// <summary>
    /// Top level of the loaded tree; the recursive read fills it through a ref parameter.
    /// </summary>
    private List<Folder> m_Items = new List<Folder>();
    private TreeListCustomizer treeListHelper = new TreeListCustomizer();
    private string m_ResText = string.Empty;
    public BrowsePleasantSyncFolders()
    {
      InitializeComponent();
      LocalizeControls();
      this.treeListHelper.SetBrowsePasswordManagerFolder(this.treeList1);
      this.backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
      this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
      this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker1_ProgressChanged);
    }

    /// <summary>
    /// Ruft die Projekteigenschaften ab oder legt diese fest bzw. ruft diese ab oder legt diese fest.
    /// </summary>
    /// 
    /// <value>
    /// Die Projekteigenschaften. 
    /// </value>
    public PleasantSyncProperties Properties
    {
      get
      {
        return this.m_Properties;
      }
      set
      {
        this.m_Properties = value;
        // Copies the saved selection, so ticking nodes leaves the properties object unchanged
        // until OK.
        this.m_SyncFolderIds = new CommonHelper.Helper.SerializableDictionary<Guid, CheckState>();
        foreach (var key in this.m_Properties.SyncFolderIds.Keys)
        {
          this.m_SyncFolderIds.Add(key, this.m_Properties.SyncFolderIds[key]);
        }
        this.Cursor = Cursors.WaitCursor;
        this.simpleButtonOK.Enabled = false;
        // Setting Properties starts the load, so it must not be set again while the worker is
        // still busy, since RunWorkerAsync throws in that case.
        this.backgroundWorker1.RunWorkerAsync();
      }
    }

    /// <summary>
    /// Liest die Ordner von Pleasant.
    /// </summary>
    /// 
    /// <param name="props">Die Eigenschaften</param>
    /// <param name="id">Die Id des Ordners</param>
    /// <param name="credGroups">Die Ordner</param>
    /// <param name="token">Token</param>
    private void ReadFolderFromPleasant(PleasantSyncProperties props, Guid id, ref List<Folder> credGroups, string token)
    {
      // Checked on every recursive call, so Cancel stops the walk before the next folder is read.
      if (this.backgroundWorker1.CancellationPending)
      {
        return;
      }
      // Child lists start as null because Clone does not copy them, so the list is created here
      // and handed back through ref.
      if (credGroups == null)
      {
        credGroups = new List<Folder>();
      }
      var client = PleasantSync.GetRestClient(props);
      // An empty id means "start at the root": the root request returns the id as a quoted JSON
      // string, and the quotes are stripped before parsing.
      if (id.Equals(Guid.Empty))
      {
        var rootRequest = PleasantSync.GetRestRequest("api/v5/rest/folders/root", token);
        var rootResponse = client.Execute(rootRequest);
        id = new Guid(rootResponse.Content.Replace("\"", string.Empty));
      }
      var request = PleasantSync.GetRestRequest($"api/v5/rest/folders/{id.ToString()}", token);
      var response = client.Execute(request);
      var folder = new Folder();
      if (response.StatusCode == HttpStatusCode.OK)
      {
        var serializer = new DataContractJsonSerializer(typeof(Folder));
        using (var ms = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(response.Content)))
        {
          folder = serializer.ReadObject(ms) as Folder;
          ms.Close();
        }

      }
      else if (response.StatusCode != HttpStatusCode.NotFound)
      {
        throw new Exception(response.StatusDescription);
      }
      this.backgroundWorker1.ReportProgress(1, folder.Name);
      // The clone keeps Id, ParentId, Name and Notes but drops the Children list, which the
      // recursive calls below rebuild.
      var credGroup = (Folder)folder.Clone();
      credGroups.Add(credGroup);
      if (folder.Children != null)
      {
        foreach (var child in folder.Children)
        {
          this.ReadFolderFromPleasant(props, child.Id, ref credGroup.Children, token);
        }
      }
    }

    /// <summary>
    /// Runs on the UI thread; the reported folder name is inserted into the status text resource.
    /// </summary>
    private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      this.labelInfo.Text = string.Format(this.m_ResText, e.UserState.ToString());
    }

    private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Any exception thrown in DoWork arrives here as e.Error; folders read before the failure or
      // cancel are still shown.
      this.labelInfo.Text = global::PlugInPleasant.Properties.Resources.BrowseSyncFolders_Info;
      if (e.Error != null)
      {
        MessageBox.Show(this, e.Error.Message, CloudAdminAPI.Access.ProgramName.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      this.ShowFoldersInTreeView(this.treeList1.Nodes, this.m_Items);
      this.treeList1.ExpandAll();
      this.simpleButtonOK.Enabled = true;
      this.simpleButtonCancel.Enabled = true;
      this.Cursor = Cursors.Default;
    }

    private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        // One token is fetched before the walk and reused for every request in it.
        this.ReadFolderFromPleasant(this.m_Properties, Guid.Empty, ref this.m_Items, PleasantSync.GetAccessToken(this, this.m_Properties));
        if (this.backgroundWorker1.CancellationPending)
        {
          e.Result = false;
        }
      }
      catch (Exception ex)
      {
        e.Result = false;
        throw ex;
      }
      e.Result = true;
    }

    private void LocalizeControls()
    {
      this.Text = global::PlugInPleasant.Properties.Resources.BrowseSyncFolders_Title;
      this.labelInfo.Text = string.Empty;
      this.simpleButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
      this.simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
      this.m_ResText = global::PlugInPleasant.Properties.Resources.BrowseSyncFolders_StatusInfo;
    }

    /// <summary>
    /// A node with an empty Id, such as one from a 404 response, gets image 1; all other nodes get
    /// image 0.
    /// </summary>
    private void ShowFoldersInTreeView(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, List<Folder> items)
    {
      if (items == null)
      {
        return;
      }
      foreach (var item in items)
      {
        var node = nodes.Add(new object[] { item.Name });
        node.Tag = item;
        if (item.Id == Guid.Empty)
        {
          node.ImageIndex = 1;
        }
        else
        {
          node.ImageIndex = 0;
        }
        node.SelectImageIndex = node.ImageIndex;
        // Restores only the states saved for this id; folders not in the selection keep their
        // default check state.
        if (this.m_SyncFolderIds.Keys.Contains(item.Id))
        {
          node.CheckState = this.m_SyncFolderIds[item.Id];
        }
        if (item.Children != null)
        {
          this.ShowFoldersInTreeView(node.Nodes, item.Children);
        }
      }
    }

    private void ReadCheckStates(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
    {
      if (nodes == null)
      {
        return;
      }
      foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
      {
        Guid id = Guid.Empty;
        if (node.Tag is Folder)
        {
          id = ((Folder)node.Tag).Id;
        }
        // Only checked or indeterminate nodes are stored, so unticked folders drop out of the
        // selection.
        if (node.CheckState != CheckState.Unchecked)
        {
          this.m_SyncFolderIds[id] = node.CheckState;
        }
        if (node.Nodes.Count > 0)
        {
          this.ReadCheckStates(node.Nodes);
        }
      }
    }

    private void simpleButtonOK_Click(object sender, EventArgs e)
    {
      // Starts from an empty dictionary so that earlier entries no longer ticked are removed; the
      // button's OK DialogResult then closes the form.
      this.m_SyncFolderIds = new CommonHelper.Helper.SerializableDictionary<Guid, CheckState>();
      this.ReadCheckStates(this.treeList1.Nodes);
      this.m_Properties.SyncFolderIds = this.m_SyncFolderIds;
    }

    private void simpleButtonCancel_Click(object sender, EventArgs e)
    {
      // Only requests cancellation; the worker stops at its next check, and the completion handler
      // then shows whatever was loaded so far.
      if (this.backgroundWorker1.IsBusy)
      {
        this.backgroundWorker1.CancelAsync();
      }
    }
  }
}
