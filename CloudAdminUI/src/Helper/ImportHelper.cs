/*
 * Holds the plain records that carry an import's status and options, and the helpers that run the
 * import tree of checkable nodes. CheckRootItems and CheckNoParentItem split a flat item list by
 * ConnectionManager.RootItems and by whether an item's parent is in the same list. SetSubNodes
 * pushes a check state down a subtree, and SetParentNode rebuilds ancestor states from their
 * children. CustomizeNodes sets the starting check marks, and SetRdpImportComboBoxEdit fills the
 * RDP option combos, offering a third choice only in a Roaming environment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using CloudAdminCommon.Helper;

namespace CloudAdminUI.Helper
{
   /// <summary>
   /// A structural class for import status
   /// </summary>
   public class ImportStatus
   {
      public int m_Row;
      public int m_Count;
      public int m_ImageIndex;
      public string Text = string.Empty;

      /// <summary>
      /// The Text field is not set here and starts as an empty string.
      /// </summary>
      public ImportStatus(int row, int count, int imageIndex)
      {
         m_Row = row;
         m_Count = count;
         m_ImageIndex = imageIndex;
      }
   }
   /// <summary>
   /// A helper class for import, rdp options
   /// </summary>

   public class ImportOrderRDE
   {
      public string Filename = string.Empty;
      public bool Encrypted;
      public string Password = string.Empty;

      public Guid RootConnectionsId = Guid.Empty;
      public Guid RootApplicationsId = Guid.Empty;
      public Guid RootCredentialsId = Guid.Empty;
      public Guid RootFavoritesId = Guid.Empty;
      public Guid RootLayoutsId = Guid.Empty;
      public Guid RootViewsId = Guid.Empty;

      public CultureInfo CI;
      public bool Overwrite;
      public bool ImportOnly;
      public IWin32Window Owner;
   }
   /// <summary>
   /// A helper class for import, advanced directory
   /// </summary>

   public class ImportOrderAD
   {
      public Guid RootConnectionsId = Guid.Empty;
      public CultureInfo CI;
      public List<SyncParameter> Items;
   }
   /// <summary>
   /// A helper class for import, different methods
   /// </summary>

   public class ImportHelper
   {
      /// <summary>
      /// Returns the non-root items whose ParentItemId matches no ItemId in the same list. For
      /// example, if B's parent X is missing from allItems, B is returned even when X exists
      /// elsewhere. Each item scans the whole list, so the cost grows with the square of the count.
      /// </summary>
      public List<IBaseItem> CheckNoParentItem(List<IBaseItem> allItems)
      {
         List<IBaseItem> checkItems = new List<IBaseItem>();

         foreach (IBaseItem item in allItems)
         {
            if (!ConnectionManager.RootItems.Contains(item.ItemId))
            {
               IBaseItem parent = allItems.Find(cp => cp.ItemId == item.ParentItemId);

               if (parent == null)
               {
                  checkItems.Add(item);
               }
            }
         }
         return checkItems;
      }

      /// <summary>
      /// Keeps the items whose ItemId is in ConnectionManager.RootItems, in their original order.
      /// </summary>
      public List<IBaseItem> CheckRootItems(List<IBaseItem> allItems)
      {
         List<IBaseItem> checkItems = new List<IBaseItem>();

         foreach (IBaseItem item in allItems)
         {
            if (ConnectionManager.RootItems.Contains(item.ItemId))
            {
               checkItems.Add(item);
            }
         }
         return checkItems;
      }

      /// <summary>
      /// Searches only the given level, not child nodes. Nodes whose Tag is not an IBaseItem are
      /// skipped, and null means there was no match.
      /// </summary>
      public TreeListNode GetNodeWithId(TreeListNodes nodes, Guid id)
      {
         foreach (TreeListNode node in nodes)
         {
            IBaseItem item = node.Tag as IBaseItem;

            if (item != null && item.ItemId == id)
            {
               return node;
            }
         }
         return null;
      }

      /// <summary>
      /// Rebuilds a node's check state from its direct children and then climbs to each ancestor in
      /// turn. For children Checked then Unchecked, the second child makes the parent Indeterminate
      /// and the scan stops. A parent with no children sets neither flag, so it keeps its state and
      /// the climb ends there.
      /// </summary>
      public void SetParentNode(TreeListNode parent, bool doNotCheckParent)
      {
         if (parent == null || doNotCheckParent)
         {
            return;
         }

         bool anyChecked = false;
         bool anyUnchecked = false;

         foreach (TreeListNode node in parent.Nodes)
         {
            if (node.CheckState == CheckState.Unchecked) anyUnchecked = true;

            if (node.CheckState == CheckState.Checked) anyChecked = true;

            // An Indeterminate child forces the parent to Indeterminate whatever the other
            // children hold.
            if (anyChecked && anyUnchecked || node.CheckState == CheckState.Indeterminate)
            {
               parent.CheckState = CheckState.Indeterminate;

               this.SetParentNode(parent.ParentNode, doNotCheckParent);

               return;
            }
         }

         // Every child was checked.
         if (anyChecked && !anyUnchecked)
         {
            parent.CheckState = CheckState.Checked;

            this.SetParentNode(parent.ParentNode, doNotCheckParent);

            return;
         }

         // No child was checked.
         if (!anyChecked && anyUnchecked)
         {
            parent.CheckState = CheckState.Unchecked;

            this.SetParentNode(parent.ParentNode, doNotCheckParent);

            return;
         }
      }

      /// <summary>
      /// Sets the state on every descendant, depth-first. Ancestors are not updated, so callers use
      /// SetParentNode for that.
      /// </summary>
      public void SetSubNodes(TreeListNodes nodes, CheckState state)
      {
         if (nodes == null)
         {
            return;
         }

         foreach (TreeListNode node in nodes)
         {
            node.CheckState = state;

            this.SetSubNodes(node.Nodes, state);
         }
      }

      /// <summary>
      /// A top-level node is checked unless its Text equals the logs or settings resource string;
      /// those nodes keep their current state. A child copies its parent's Checked value. The
      /// parent is set before the recursion, so an unchecked top-level node leaves its whole
      /// subtree unchecked.
      /// </summary>
      public void CustomizeNodes(TreeListNodes nodes)
      {
         foreach (TreeListNode node in nodes)
         {
            if (node.ParentNode != null)
            {
               node.Checked = node.ParentNode.Checked;
            }

            else if (node.GetValue("Text").ToString() != Properties.Resources.ExportWizard_Logs && node.GetValue("Text").ToString() != Properties.Resources.ExportWizard_Settings)
            {
               node.Checked = true;
            }

            if (node.Nodes != null && node.Nodes.Count > 0)
            {
               this.CustomizeNodes(node.Nodes);
            }
         }
      }

      /// <summary>
      /// Each item's key is the PropertiesUsageTypes value cast to int, so read the key, not the
      /// index. Index 0 selects the inherit option.
      /// </summary>
      public void SetRdpImportComboBoxEdit(List<ComboBoxEdit> combos)
      {
         foreach (ComboBoxEdit combo in combos)
         {
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Inherit, Properties.Resources.ImportRdpOptionsUseInherited));
            combo.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default, Properties.Resources.ImportRdpOptionsFromFileToDefault));

            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Roaming)
            {
               combo.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal, Properties.Resources.ImportRdpOptionsFromFileToPersonal));
            }

            combo.SelectedIndex = 0;
         }
      }
   }
}
