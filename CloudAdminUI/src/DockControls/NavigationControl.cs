/*
 * Shows the main navigation tree built from the MainRoot root items. The constructor restores the
 * saved column layout and reads whether to load only base fields from the layout settings. It also
 * hands its TreeListBuilder to ContextMenuHelper. InitializeTree must be called afterwards. It
 * restores the last selected node and the expanded nodes only when the matching application
 * settings allow it, and clears them otherwise. It then builds the nodes and marks the control
 * initialized. Closing the dock control saves the column layout again.
 */
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using System;
using System.ComponentModel;

namespace CloudAdminUI.DockControls
{
  public class NavigationControl : XtraTreeBase, IDockControlClose
  {
    private bool m_IsInitialized;
    private IContainer components;

    public NavigationControl()
    {
      InitializeComponent();
      InitializeControls();

      LayoutSaveHelper.RestoreTreeListLayout(TreeList, LayoutSaveHelper.LayoutControlIds.NavigationControl);
      LocalizeControls();

      HelpRequested += NavigationControl_HelpRequested;

      TreeListBuilder.SvgImages = imageList;
      // The setting is read once here, so a later change to it does not reach an existing control.
      LoadAndShowOnlyBaseFields = ConfigDataAccessor.LayoutSettings.LoadAndShowOnlyBaseFields;

      // ContextMenuHelper is given this control's builder as its navigation tree builder.
      ContextMenuHelper.NavigationTreeListBuilder = TreeListBuilder;
    }

    public bool IsInitialized => m_IsInitialized;

    public void InitializeTree()
    {
      // When saving the last selection is turned off, the selection is set to Guid.Empty instead
      // of keeping the value the builder already held.
      if (ConfigDataAccessor.ApplicationSettings.SaveLastSelectedNode)
      {
        TreeListBuilder.SelectedNodeId = ConfigDataAccessor.InternalSettings.LastSelectedNode;
      }
      else
      {
        TreeListBuilder.SelectedNodeId = Guid.Empty;
      }

      if (ConfigDataAccessor.ApplicationSettings.SaveTreeView)
      {
        TreeListBuilder.ExpandedNodes = ConfigDataAccessor.InternalSettings.ExpandedNodes;
      }
      else
      {
        // Null clears any expansion list the builder held from an earlier call.
        TreeListBuilder.ExpandedNodes = null;
      }

      TreeListBuilder.CreateRootNodes(DataAccessor.GetRootItems(RootNodeType.MainRoot), TreeList, false);
      TreeList.BestFitColumns();

      // This is set only once the nodes exist; if CreateRootNodes throws, IsInitialized stays
      // false.
      m_IsInitialized = true;
    }

    private void NavigationControl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      HelpFileCaller.OpenHelpTopic(HelpTopicIds.Navigation);
    }

    public void DockControlClosing()
    {
      LayoutSaveHelper.SaveTreeListLayout(TreeList, LayoutSaveHelper.LayoutControlIds.NavigationControl);
    }

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Code inside designer region

    private void InitializeComponent()
    {
      components = new Container();
      SuspendLayout();
      // 
      // NavigationControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      Name = "NavigationControl";
      Size = new System.Drawing.Size(460, 1002);
      ResumeLayout(false);
    }

    #endregion
  }
}
