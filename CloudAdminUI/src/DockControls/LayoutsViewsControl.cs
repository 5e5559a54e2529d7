/*
 * Shows a tree of layout and view nodes built from the LayoutsRoot root items. The constructor
 * only prepares the control: it restores the saved column layout and localizes it, but loads no
 * nodes. InitializeTree must be called afterwards; it applies the saved selection and expansion,
 * builds the nodes and only then sets IsInitialized. DockControlClosing saves the layout again,
 * and F1 help opens the layouts-tree topic.
 */
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using System.ComponentModel;

namespace CloudAdminUI.DockControls
{
  public class LayoutsViewsControl : XtraTreeBase, IDockControlClose
  {
    private bool m_IsInitialized;
    private IContainer components;

    public LayoutsViewsControl()
    {
      InitializeComponent();
      InitializeControls();

      // The layout is restored under this control's own id, and DockControlClosing saves under the
      // same id, so the two must stay the same.
      LayoutSaveHelper.RestoreTreeListLayout(TreeList, LayoutSaveHelper.LayoutControlIds.LayoutsViewsControl);
      LocalizeControls();

      RootType = 1;
      TreeListBuilder.SvgImages = imageList;
      // This tree always loads only base fields and ignores the layout setting for it.
      LoadAndShowOnlyBaseFields = true;

      HelpRequested += LayoutsViewsControl_HelpRequested;
    }

    public bool IsInitialized => m_IsInitialized;

    public void InitializeTree()
    {

      // No application setting is checked here, so the saved selection and expansion are always
      // applied, and both are set before CreateRootNodes builds the nodes.
      TreeListBuilder.SelectedNodeId = ConfigDataAccessor.InternalSettings.LastSelectedLayoutViewNode;
      TreeListBuilder.ExpandedNodes = ConfigDataAccessor.InternalSettings.ExpandedLayoutViewNodes;

      TreeListBuilder.CreateRootNodes(DataAccessor.GetRootItems(RootNodeType.LayoutsRoot), TreeList, false);
      TreeList.BestFitColumns();
      // This is set only after the nodes are built; if building throws, IsInitialized stays false.
      m_IsInitialized = true;
    }

    private void LayoutsViewsControl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      HelpFileCaller.OpenHelpTopic(HelpTopicIds.LayoutsTreeControl);
    }

    public void DockControlClosing()
    {
      LayoutSaveHelper.SaveTreeListLayout(TreeList, LayoutSaveHelper.LayoutControlIds.LayoutsViewsControl);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Code inside designer region

    private void InitializeComponent()
    {
      SuspendLayout();
      // 
      // NavigationControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Name = "NavigationControl";
      Size = new System.Drawing.Size(307, 267);
      ResumeLayout(false);
    }

    #endregion

  }
}
