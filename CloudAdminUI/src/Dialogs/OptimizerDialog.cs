/*
 * Runs three independent consistency checks on the stored items and their property records, each
 * with its own Analyse button, BackgroundWorker, result label and Fix button. Analyse resets that
 * check's result list and starts its worker, passing the UI thread's current UI culture. DoWork
 * fills the list on a background thread from DataAccessor reads. RunWorkerCompleted, back on the
 * UI thread, shows an error, a nothing-found message or a count, and only in the last case enables
 * Fix. Fix then walks the same list and deletes or rewrites each entry synchronously on the UI
 * thread, so the lists are the only state the workers and the UI handlers share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminResources;
using DevComponents.DotNetBar;

namespace CloudAdminUI.Dialogs
{
    public partial class OptimizerDialog : Office2007Form
    {
        /// <summary>
        /// Ids of base items whose parent id matches no loaded item; written by the lost-items
        /// worker and read by its completion and Fix handlers.
        /// </summary>
        private List<Guid> m_LostBaseItemIds;
        /// <summary>
        /// Property records whose ItemId matches no base item. The settings id and the default
        /// connection id are never added.
        /// </summary>
        private List<IPropertiesItemData> m_LostPropertiesData;
        /// <summary>
        /// Property usage records whose ItemId matches no base item, with the same two ids
        /// excluded.
        /// </summary>
        private List<IPropertiesItemUsage> m_LostPropertiesUsage;
        /// <summary>
        /// Child items' property records whose XmlData equals that of the parent's record with the
        /// same PropertiesId and UserId.
        /// </summary>
        private List<IPropertiesItemData> m_StandardChildEqualsStandardParentProps;

        public OptimizerDialog()
        {
            // LocalizeControls must run after InitializeComponent, because it overwrites the texts
            // and images the designer code sets.
            InitializeComponent();
            LocalizeControls();

            // Each worker gets its three handlers here; the designer code only sets
            // WorkerReportsProgress and WorkerSupportsCancellation.
            backgroundWorkerLostItems.DoWork += backgroundWorkerLostItems_DoWork;
            backgroundWorkerLostItems.ProgressChanged +=
                backgroundWorkerLostItems_ProgressChanged;
            backgroundWorkerLostItems.RunWorkerCompleted +=
                backgroundWorkerLostItems_RunWorkerCompleted;

            backgroundWorkerLostProperties.DoWork += backgroundWorkerLostProperties_DoWork;
            backgroundWorkerLostProperties.ProgressChanged +=
                backgroundWorkerLostProperties_ProgressChanged;
            backgroundWorkerLostProperties.RunWorkerCompleted +=
                backgroundWorkerLostProperties_RunWorkerCompleted;

            backgroundWorkerEqualParentChild.DoWork += backgroundWorkerEqualParentChild_DoWork;
            backgroundWorkerEqualParentChild.ProgressChanged +=
                backgroundWorkerEqualParentChild_ProgressChanged;
            backgroundWorkerEqualParentChild.RunWorkerCompleted +=
                backgroundWorkerEqualParentChild_RunWorkerCompleted;
        }

        /// <summary>
        /// Puts every result label into the not-executed state with an information icon; the
        /// completion handlers later switch it to check16 or warning16.
        /// </summary>
        private void LocalizeControls()
        {
            Icon = Icons.chart_radar;
            Text = Properties.Resources.OptimizerDialog_Title;
            buttonXClose.Text = Resources.ButtonClose;
            labelXLostItemsInfo.Text = Properties.Resources.Optimizer_LostItemsInfo;
            labelXLostPropertiesInfo.Text = Properties.Resources.Optimizer_LostPropertiesInfo;
            labelXEqualParentChildInfo.Text = Properties.Resources.Optimizer_EqualParentChildInfo;
            labelXLostItemsResult.Text = Properties.Resources.Optimizer_NotExecuted;
            labelXLostPropertiesResult.Text = Properties.Resources.Optimizer_NotExecuted;
            labelXEqualParentChildResult.Text = Properties.Resources.Optimizer_NotExecuted;
            labelXLostItemsResult.Image = Images.information2_16;
            labelXLostPropertiesResult.Image = Images.information2_16;
            labelXEqualParentChildResult.Image = Images.information2_16;
        }

        private void buttonXClose_Click(object sender, EventArgs e)
        {
            // Close also covers the case where the dialog is shown non-modally, where the button's
            // DialogResult alone would not close the form.
            Close();
        }

        private void buttonXLostItemsAnalyse_Click(object sender, EventArgs e)
        {
            if(backgroundWorkerLostItems.IsBusy)
                return;
            buttonXLostItemsFix.Enabled = false;
            if(m_LostBaseItemIds != null)
                m_LostBaseItemIds.Clear();
            // A fresh list is created for each run. A click while the worker is still busy is
            // ignored, so the list in use by a running check is never replaced.
            m_LostBaseItemIds = new List<Guid>();

            // The current UI culture is handed to the worker so that resource lookups on the
            // background thread use the same language as the dialog.
            backgroundWorkerLostItems.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Removes every id found by the last analysis, one DataAccessor call per id, on the UI
        /// thread. Fix is disabled first so a second click cannot repeat the removals; the list is
        /// kept, so a new Analyse is needed to see the current state.
        /// </summary>
        private void buttonXLostItemsFix_Click(object sender, EventArgs e)
        {
            buttonXLostItemsFix.Enabled = false;
            foreach(Guid id in m_LostBaseItemIds)
                DataAccessor.BaseItemRemove(id);
            labelXLostItemsResult.Text = Properties.Resources.Optimizer_LostItemsRemoved;
        }

        /// <summary>
        /// An exception thrown in DoWork arrives here as e.Error; its message is shown and Fix
        /// stays disabled. If nothing was found the check icon is shown; otherwise the count is the
        /// first format argument, for example 3 orphaned ids give Optimizer_LostItemsFound
        /// formatted with 3.
        /// </summary>
        private void backgroundWorkerLostItems_RunWorkerCompleted(object sender,
                                                                  RunWorkerCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                labelXLostItemsResult.Text = e.Error.Message;
                labelXLostItemsResult.Image = Images.warning16;
                return;
            }
            if(m_LostBaseItemIds.Count == 0)
            {
                labelXLostItemsResult.Text = Properties.Resources.Optimizer_NoLostItemsFound;
                labelXLostItemsResult.Image = Images.check16;
                return;
            }
            buttonXLostItemsFix.Enabled = true;
            labelXLostItemsResult.Image = Images.warning16;
            labelXLostItemsResult.Text = String.Format(Properties.Resources.Optimizer_LostItemsFound,
                                                       m_LostBaseItemIds.Count);
        }

        /// <summary>
        /// None of the DoWork handlers shown calls ReportProgress, so this handler has nothing to
        /// do; the other two ProgressChanged handlers are the same.
        /// </summary>
        private void backgroundWorkerLostItems_ProgressChanged(object sender,
                                                               ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// All base items are loaded once, and each item with a parent id is searched for its
        /// parent in that same list, one linear search per item. For example, with A as a root, B
        /// under A and C under an id not in the list, A is skipped, B finds A, and only C's id is
        /// added.
        /// </summary>
        private void backgroundWorkerLostItems_DoWork(object sender,
                                                      DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;

            List<CloudAdminAPI.Interfaces.IBaseItem> baseItemList = DataAccessor.BaseItemGetAll();

            foreach(CloudAdminAPI.Interfaces.IBaseItem item in baseItemList)
            {
                // Items with an empty parent id are roots and cannot be orphaned.
                if (item.ParentItemId.Equals(Guid.Empty)) continue;
                CloudAdminAPI.Interfaces.IBaseItem parentItem =
                    baseItemList.Find(cp => item.ParentItemId.Equals(cp.ItemId));
                if(parentItem == null)
                    m_LostBaseItemIds.Add(item.ItemId);
            }
        }

        private void buttonXLostPropertiesAnalyse_Click(object sender,
                                                        EventArgs e)
        {
            if(backgroundWorkerLostProperties.IsBusy)
                return;
            buttonXLostPropertiesFix.Enabled = false;
            if(m_LostPropertiesData != null)
                m_LostPropertiesData.Clear();
            // Both lists are replaced together so the completion handler never sees a count left
            // over from an earlier run.
            m_LostPropertiesData = new List<IPropertiesItemData>();

            if(m_LostPropertiesUsage != null)
                m_LostPropertiesUsage.Clear();
            m_LostPropertiesUsage = new List<IPropertiesItemUsage>();

            backgroundWorkerLostProperties.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Orphaned property records are removed first, then orphaned usage records, each with one
        /// DataAccessor call; the result label reuses the lost-items removal text.
        /// </summary>
        private void buttonXLostPropertiesFix_Click(object sender,
                                                    EventArgs e)
        {
            buttonXLostPropertiesFix.Enabled = false;
            foreach (IPropertiesItemData properties in m_LostPropertiesData)
                DataAccessor.PropertiesRemove(properties);
            foreach(IPropertiesItemUsage propertiesUsage in m_LostPropertiesUsage)
                DataAccessor.PropertiesUsageRemove(propertiesUsage);
            labelXLostPropertiesResult.Text = Properties.Resources.Optimizer_LostItemsRemoved;
        }

        private void backgroundWorkerLostProperties_RunWorkerCompleted(object sender,
                                                                       RunWorkerCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                labelXLostPropertiesResult.Text = e.Error.Message;
                labelXLostPropertiesResult.Image = Images.warning16;
                return;
            }
            // The check counts as clean only when both lists are empty; otherwise the data count
            // and the usage count are passed as format arguments 0 and 1.
            if (m_LostPropertiesData.Count == 0 && m_LostPropertiesUsage.Count == 0)
            {
                labelXLostPropertiesResult.Text = Properties.Resources.Optimizer_NoLostPropertiesFound;
                labelXLostPropertiesResult.Image = Images.check16;
                return;
            }
            buttonXLostPropertiesFix.Enabled = true;
            labelXLostPropertiesResult.Image = Images.warning16;
            labelXLostPropertiesResult.Text = String.Format(Properties.Resources.Optimizer_LostPropertiesFound,
                                                            m_LostPropertiesData.Count,
                                                            m_LostPropertiesUsage.Count);
        }

        private void backgroundWorkerLostProperties_ProgressChanged(object sender,
                                                                    ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorkerLostProperties_DoWork(object sender,
                                                           DoWorkEventArgs e)
        {
            // The three full lists are loaded up front, and every property and usage record is
            // matched against the base items with a linear Find.
            Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;

            List<CloudAdminAPI.Interfaces.IBaseItem> baseItemList = DataAccessor.BaseItemGetAll();
            List<IPropertiesItemUsage> propertiesUsageList = DataAccessor.PropertiesUsageGetAll();
            List<IPropertiesItemData> propertiesList = DataAccessor.PropertiesGetAll();

            foreach(IPropertiesItemData itemProperties in propertiesList)
            {
                // Records of the settings id and of the default connection id are skipped, so they
                // are never reported even though no base item may carry those ids.
                if (itemProperties.ItemId.Equals(ConfigDataAccessor.SettingsId)) continue;
                if (itemProperties.ItemId.Equals(DataAccessor.ID_DEFAULT_CONNECTION)) continue;
                IBaseItem baseItem =
                    baseItemList.Find(cp => itemProperties.ItemId.Equals(cp.ItemId));
                if(baseItem == null)
                    m_LostPropertiesData.Add(itemProperties);
            }
            foreach(IPropertiesItemUsage itemUsage in propertiesUsageList)
            {
                if (itemUsage.ItemId.Equals(ConfigDataAccessor.SettingsId)) continue;
                if (itemUsage.ItemId.Equals(DataAccessor.ID_DEFAULT_CONNECTION)) continue;
                IBaseItem baseItem =
                    baseItemList.Find(cp => itemUsage.ItemId.Equals(cp.ItemId));
                if(baseItem == null)
                    m_LostPropertiesUsage.Add(itemUsage);
            }
        }

        /// <summary>
        /// Like the other two checks, this handler disables Fix before the run starts.
        /// </summary>
        private void buttonXEqualParentChildAnalyse_Click(object sender,
                                                          EventArgs e)
        {
            if(backgroundWorkerEqualParentChild.IsBusy)
                return;
            buttonXEqualParentChildFix.Enabled = false;
            if(m_StandardChildEqualsStandardParentProps != null)
                m_StandardChildEqualsStandardParentProps.Clear();
            m_StandardChildEqualsStandardParentProps = new List<IPropertiesItemData>();

            backgroundWorkerEqualParentChild.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// For each flagged child record, the record is removed, then the usage for the same item
        /// and properties id is read. If its UsageType is 0 it is changed to
        /// PropertiesUsageTypes.Inherit and saved; any other usage type is left unchanged. Removal
        /// always happens before the usage update.
        /// </summary>
        private void buttonXEqualParentChildFix_Click(object sender,
                                                      EventArgs e)
        {
            buttonXEqualParentChildFix.Enabled = false;
            foreach (IPropertiesItemData properties in m_StandardChildEqualsStandardParentProps)
            {
                DataAccessor.PropertiesRemove(properties);
                IPropertiesItemUsage itemUsage =
                    DataAccessor.PropertiesUsageGet(properties.ItemId, properties.PropertiesId);
                if(itemUsage.UsageType == 0 /* default */)
                {
                    itemUsage.UsageType = PropertiesUsageTypes.Inherit;
                    DataAccessor.PropertiesUsageSet(itemUsage);
                }
            }
            labelXEqualParentChildResult.Text = Properties.Resources.Optimizer_StandardChildEqualsStandardParentChanged;
        }

        private void backgroundWorkerEqualParentChild_RunWorkerCompleted(object sender,
                                                                         RunWorkerCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                labelXEqualParentChildResult.Text = e.Error.Message;
                labelXEqualParentChildResult.Image = Images.warning16;
                return;
            }
            // An empty list means no child record duplicated its parent's; otherwise the count is
            // the first format argument.
            if(m_StandardChildEqualsStandardParentProps.Count == 0)
            {
                labelXEqualParentChildResult.Text = Properties.Resources.Optimizer_NoStandardChildEqualsStandardParent;
                labelXEqualParentChildResult.Image = Images.check16;
                return;
            }
            buttonXEqualParentChildFix.Enabled = true;
            labelXEqualParentChildResult.Image = Images.warning16;
            labelXEqualParentChildResult.Text = String.Format(Properties.Resources.Optimizer_StandardChildEqualsStandardParent,
                                                              m_StandardChildEqualsStandardParentProps.Count);
        }

        private void backgroundWorkerEqualParentChild_ProgressChanged(object sender,
                                                                      ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only child items are examined: those with a parent id, excluding the settings id and the
        /// default connection id. For each one, two DataAccessor reads load its property records
        /// and its parent's, so the work grows with the number of child items.
        /// </summary>
        private void backgroundWorkerEqualParentChild_DoWork(object sender,
                                                             DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;

            List<CloudAdminAPI.Interfaces.IBaseItem> baseItemList = DataAccessor.BaseItemGetAll();

            foreach (CloudAdminAPI.Interfaces.IBaseItem item in baseItemList)
            {
                if (item.ItemId.Equals(ConfigDataAccessor.SettingsId)) continue;
                if (item.ItemId.Equals(DataAccessor.ID_DEFAULT_CONNECTION)) continue;
                if (item.ParentItemId.Equals(Guid.Empty)) continue;
                List<IPropertiesItemData> itemPropertiesList = DataAccessor.PropertiesGetAll(item.ItemId);
                List<IPropertiesItemData> itemParentPropertiesList = DataAccessor.PropertiesGetAll(item.ParentItemId);

                // Child records with null or empty XmlData are not compared. For example, a child
                // record with P1, U1 and a given XML text is flagged when the parent has a P1, U1
                // record with the same text; a parent record for P1 under another user is not a
                // match.
                foreach (IPropertiesItemData props in itemPropertiesList)
                    if(!String.IsNullOrEmpty(props.XmlData))
                    {
                        IPropertiesItemData itemParentProperties =
                            itemParentPropertiesList.Find(
                                cp => cp.PropertiesId.Equals(props.PropertiesId) && cp.UserId.Equals(props.UserId));
                        if(itemParentProperties != null)
                            if(itemParentProperties.XmlData == props.XmlData)
                                m_StandardChildEqualsStandardParentProps.Add(props);
                    }
            }
        }
    }
}
