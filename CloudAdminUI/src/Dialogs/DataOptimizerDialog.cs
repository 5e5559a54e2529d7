/*
 * Runs a ten-step repair wizard over items, property data, property usage and security records
 * reached through DataAccessor. Each OptimizerStep pairs an analyse action, which fills one or
 * more m_ fields with findings, with a fix action that acts on exactly those findings, so a fix
 * needs a prior analysis of the same step. In the dialog, Back/Next move m_CurrentStep, and
 * Analyse/Fix run the current step on two BackgroundWorkers whose completion handlers update
 * labels and buttons. The fix path opens a DataAccessor transaction that its completion handler
 * commits or rolls back. StartOptimizer calls the same handlers synchronously for a headless run.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CloudAdminResources;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs
{
	/// <summary>
	/// Wizard form. m_CurrentStep (1 to 10) selects the entry of m_Steps and the case in every
	/// per-step switch, so the list order in InitSteps and the case numbers must stay aligned.
	/// </summary>
	public class DataOptimizerDialog : XtraForm
	{
		/// <summary>
		/// Progress state handed to ReportProgress as UserState. Count is the number of entries
		/// processed so far and Amount is the total the step expects. Each run creates one instance
		/// and reports the same object repeatedly.
		/// </summary>
		private class ProgressInfo
		{
			public int Count;
			public int Amount;
		}

		/// <summary>
		/// One wizard page: the texts shown for the step plus the analyse and fix delegates run by
		/// the workers. For steps 1, 5 and 6, the analyse completion handler reads
		/// ShowAffectedItems to decide whether the Affected Items button is enabled.
		/// </summary>
		public class OptimizerStep
		{
			public string TaskHeader = string.Empty;
			public string TaskDescription = string.Empty;
			/// <summary>
			/// Shown only when the current user is not an administrator (see LoadCurrentStepUI).
			/// </summary>
			public string NoAdminHint = string.Empty;
			public Action DoWorkAnalyse;
			public Action DoWorkFix;
			public bool ShowAffectedItems = false;
			public OptimizerStep(string header, string desc, string hint, Action doWorkAnalyse, Action doWorkFix, bool showAffected = false)
			{
				TaskHeader = header;
				TaskDescription = desc;
				NoAdminHint = hint;
				DoWorkAnalyse = doWorkAnalyse;
				DoWorkFix = doWorkFix;
				ShowAffectedItems = showAffected;
			}
		}
		/// <summary>
		/// Value assigned to DataAccessor.TurnOffChangeLog for the duration of each fix;
		/// BackgroundWorkerFix_RunWorkerCompleted sets it back to false.
		/// </summary>
		private const bool TurnOffChangeLog = true;

		/// <summary>
		/// Index 0 is a do-nothing placeholder, so indices 1 to 10 line up with the track bar
		/// values and with m_CurrentStep.
		/// </summary>
		private List<OptimizerStep> m_Steps;

		/// <summary>
		/// Findings of the analyse actions. Each list is cleared and refilled by its own analysis
		/// and read by the matching fix and by the Affected Items view. A list stays null until its
		/// step has been analysed once.
		/// </summary>
		private List<Guid> m_LostBaseItemIds;
		private List<Guid> m_RecursiveIds;
		private List<Guid> m_InvalidFavoritesIds;
		private List<PropertiesItemData> m_LostPropertiesData;
		private List<PropertiesItemUsage> m_LostPropertiesUsage;

		/// <summary>
		/// Step 5 findings: child property entries whose XmlData equals the parent's entry with the
		/// same PropertiesId and UserId.
		/// </summary>
		private List<PropertiesItemData> m_StandardChildEqualsStandardParentProps;

		/// <summary>
		/// Step 6 findings: parent ItemId, then PropertiesId, then XmlData value, mapping to the
		/// children (ItemId, UserId) that hold that value. A value list with two or more entries is
		/// a merge candidate.
		/// </summary>
		private Dictionary<Guid, Dictionary<Guid, Dictionary<string, List<ItemAndUser>>>> m_EqualProperties;

		/// <summary>
		/// Step 7 findings: usage entries for BaseRoles or BaseSecurity that carry a non-empty
		/// UserId.
		/// </summary>
		private List<PropertiesItemUsage> m_InvalidUsageData;
		/// <summary>
		/// Step 9 findings: usage entries that share PropertiesId and UserId with another entry on
		/// the same item; every copy is recorded, not just the extra ones.
		/// </summary>
		private List<PropertiesItemUsage> m_DuplicateUsageData;
		/// <summary>
		/// Step 8 findings: assignments whose GroupId matches no existing group.
		/// m_InvalidSecurityUsers holds the group-user rows the data layer reports as invalid.
		/// </summary>
		private List<SecurityGroupAssignments> m_InvalidSecurityAssignments;
		private List<SecurityGroupUsers> m_InvalidSecurityUsers;

		/// <summary>
		/// Current wizard page, kept in step with the track bar by the Back/Next handlers. It is
		/// also read on the worker threads to choose which action to run.
		/// </summary>
		private int m_CurrentStep = 1;

		/// <summary>
		/// Step 10 findings: ids of items that own property data entries whose own ItemId differs
		/// from the item's id. m_InvalidItemIdPropertiesUsage holds the same for usage entries.
		/// </summary>
		private List<Guid> m_InvalidItemIdPropertiesData;

		private List<Guid> m_InvalidItemIdPropertiesUsage;

		/// <summary>
		/// Number of (parent item, PropertiesId) pairs with at least one mergeable value, as set by
		/// MergePropertiesAfterCheck.
		/// </summary>
		private int m_ItemsFoundToMerge;

		/// <summary>
		/// Empty in dialog use, so nothing is logged there; StartOptimizer sets it to turn on file
		/// logging.
		/// </summary>
		string m_OptimizerLogFile = string.Empty;

		/// <summary>
		/// Set in the constructor and again in StartOptimizer. It is read in LoadCurrentStepUI and
		/// CheckItemMergeChildProperties.
		/// </summary>
		private bool m_IsAdmin;

		/// <summary>
		/// Step numbers StartOptimizer will run. Steps always execute in ascending order from 1 to
		/// 10, whatever the order in this list.
		/// </summary>
		private List<int> m_RunSteps;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
		private DevExpress.XtraEditors.TrackBarControl trackBarControl1;
		private DevExpress.XtraEditors.MemoEdit memoEditDescription;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAnalyse;
		private DevExpress.XtraEditors.SimpleButton simpleButtonFix;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAffectedItems;
		private DevExpress.XtraEditors.LabelControl labelAnalyseDetails;
		private DevExpress.XtraEditors.LabelControl labelFixDetails;
		private DevExpress.XtraEditors.SimpleButton simpleButtonBack;
		private DevExpress.XtraEditors.SimpleButton simpleButtonNext;
		private DevExpress.XtraEditors.LabelControl labelTaskHeader;
		private System.ComponentModel.BackgroundWorker backgroundWorkerAnalyse;
		private System.ComponentModel.BackgroundWorker backgroundWorkerFix;
		private DevExpress.XtraEditors.LabelControl labelNoAdminHint;

		/// <summary>
		/// With silent true, the steps are built but the page UI is not loaded and no help or
		/// worker handlers are attached, because StartOptimizer invokes the handlers directly.
		/// InitSteps must run before CustomizeButtons, since it sets the track bar Maximum that
		/// decides whether Next is enabled.
		/// </summary>
		public DataOptimizerDialog(bool silent)
		{
			InitializeComponent();

			LocalizeControls();

			InitSteps();
			CustomizeButtons(false);
			m_IsAdmin = DataAccessor.SecurityIsAdministrator();

			if (!silent)
			{
				LoadCurrentStepUI();
				HelpButtonClicked += DataOptimizerDialog_HelpButtonClicked;
				HelpRequested += DataOptimizerDialog_HelpRequested;

				backgroundWorkerAnalyse.DoWork += BackgroundWorkerAnalyse_DoWork;
				backgroundWorkerAnalyse.RunWorkerCompleted += BackgroundWorkerAnalyse_RunWorkerCompleted;
				backgroundWorkerAnalyse.ProgressChanged += BackgroundWorkerAnalyse_ProgressChanged;

				backgroundWorkerFix.DoWork += BackgroundWorkerFix_DoWork;
				backgroundWorkerFix.RunWorkerCompleted += BackgroundWorkerFix_RunWorkerCompleted;
				backgroundWorkerFix.ProgressChanged += BackgroundWorkerFix_ProgressChanged;
			}
		}

		/// <summary>
		/// F1 routes to the same help topic; the null arguments passed here are tolerated by the
		/// click handler.
		/// </summary>
		private void DataOptimizerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			DataOptimizerDialog_HelpButtonClicked(null, null);
		}

		private void DataOptimizerDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling keeps the form from entering the question-mark context-help mode after
			// the title-bar Help button is clicked.
			if (e != null)
				e.Cancel = true;

			HelpFileCaller.OpenHelpTopic(HelpTopicIds.DataOptimizerDialog);
		}

		/// <summary>
		/// Appends one line to the log file, opening and closing it on every call. Any I/O failure
		/// is swallowed, so logging never interrupts optimisation.
		/// </summary>
		private void WriteOutputToFile(string analyseText)
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(m_OptimizerLogFile, true))
				{
					sw.WriteLine(analyseText);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs on the UI thread and formats the step-specific progress text with Count and Amount
		/// from the shared ProgressInfo.
		/// </summary>
		private void BackgroundWorkerFix_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Reports without a ProgressInfo state leave the label unchanged.
			void SetLabelText(string format)
			{
				if (e.UserState is ProgressInfo info)
					labelFixDetails.Text = string.Format(format, info.Count, info.Amount);
			}

			switch (m_CurrentStep)
			{
				case 1: SetLabelText(Properties.Resources.Optimizer_RecursiveItemsFixProgress); break;
				case 2: SetLabelText(Properties.Resources.Optimizer_LostItemsFixProgress); break;
				case 3: SetLabelText(Properties.Resources.Optimizer_LostPropertiesFixProgress); break;
				case 4: SetLabelText(Properties.Resources.Optimizer_InvalidFavFixProgress); break;
				case 5: SetLabelText(Properties.Resources.Optimizer_EqualParentChildFixProgress); break;
				case 6: SetLabelText(Properties.Resources.Optimizer_MergePropertiesFixProgress); break;
				case 7: SetLabelText(Properties.Resources.Optimizer_InvalidPersonalUsageFixProgress); break;
				case 8: SetLabelText(Properties.Resources.Optimizer_InvalidSecurityAssignmentsFixProgress); break;
				case 9: SetLabelText(Properties.Resources.Optimizer_DuplicateUsageFixProgress); break;
				case 10: SetLabelText(Properties.Resources.Optimizer_InvalidPropItemIdFixProgress); break;
			}
		}

		/// <summary>
		/// Ends the transaction opened by BackgroundWorkerFix_DoWork. It commits when the worker
		/// finished without error and returned true, and rolls back otherwise. StartOptimizer also
		/// calls it with hand-built arguments: commitArgs (Result true) after a step, or
		/// rollbackArgs (Result false) from its catch block.
		/// </summary>
		private void BackgroundWorkerFix_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Change logging is switched back on before the transaction ends, whether or not the
			// fix succeeded.
			DataAccessor.TurnOffChangeLog = false;
			bool result = false;

			// e.Error is tested first. Short-circuiting keeps e.Result from being read after a
			// worker exception, because reading Result in that state throws.
			if (e.Error == null && (bool)e.Result)
				result = true;

			DataAccessor.EndTransaction(result);

			labelFixDetails.ImageOptions.SvgImage = result ? SvgImages.check : SvgImages.warning;


			// Steps that share a success text (2 to 4, 5 and 6, 7 and 8) show the same message;
			// any failure shows the cancelled text.
			switch (m_CurrentStep)
			{
				case 1: // DoWorkFixRecursiveItems
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_RecursiveItemsRemoved : Properties.Resources.Optimizer_ActionCancelled; ;
					break;
				case 2: // DoWorkFixLostItems
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_LostItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 3: // DoWorkFixLostProperties
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_LostItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 4: // DoWorkFixInvalidFavorites
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_LostItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 5: // DoWorkFixEqualParentChild
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_StandardChildEqualsStandardParentChanged : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 6: // DoWorkFixMergeProperties
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_StandardChildEqualsStandardParentChanged : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 7: // DoWorkFixInvalidPersonalUsage
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_InvalidItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 8: // DoWorkFixSecurityAssignments
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_InvalidItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 9: // DoWorkFixDuplicateUsage
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_DuplicateItemsRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
				case 10: // DoWorkFixInvalidItemIdForProperties
					labelFixDetails.Text = result ? Properties.Resources.Optimizer_InvalidPropItemIdRemoved : Properties.Resources.Optimizer_ActionCancelled;
					break;
			}

			// Fix stays disabled afterwards, because CustomizeButtons(false) does not re-enable
			// it; a new analysis is needed before fixing again.
			CustomizeButtons(false);
		}

		/// <summary>
		/// Worker-thread body of a fix. The UI culture is copied from the caller so that resource
		/// strings read on this thread match the UI language.
		/// </summary>
		private void BackgroundWorkerFix_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;
			// The transaction and the change-log switch are set before the fix, so every write of
			// the step falls inside one commit or rollback.
			DataAccessor.StartTransaction();
			DataAccessor.TurnOffChangeLog = TurnOffChangeLog;
			try
			{
				// m_CurrentStep cannot change meanwhile, because CustomizeButtons(true) disabled
				// Back and Next before the worker started.
				m_Steps[m_CurrentStep].DoWorkFix();
				e.Result = true;
			}
			catch (Exception ex)
			{
				// The exception is rethrown after the result is marked false. The worker then
				// reports it through e.Error, and under StartOptimizer it reaches the outer catch
				// that rolls back.
				e.Result = false;
				throw ex;
			}
		}

		/// <summary>
		/// UI-thread progress for an analysis; reports whose UserState is not a ProgressInfo are
		/// ignored.
		/// </summary>
		private void BackgroundWorkerAnalyse_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (!(e.UserState is ProgressInfo info))
				return;

			string text = string.Empty;

			switch (m_CurrentStep)
			{
				case 1: // DoWorkAnalyseRecursiveItems
					text = string.Format(Properties.Resources.Optimizer_RecursiveItemsAnalyseProgress, info.Count, info.Amount);
					break;
				case 2: // DoWorkAnalyseLostItems
					text = string.Format(Properties.Resources.Optimizer_LostItemsAnalyseProgress, info.Count, info.Amount);
					break;
				case 3: // DoWorkAnalyseLostProperties
					text = string.Format(Properties.Resources.Optimizer_LostPropertiesAnalyseProgress, info.Count, info.Amount);
					break;
				case 4: // DoWorkAnalyseInvalidFavorites
					text = string.Format(Properties.Resources.Optimizer_InvalidFavAnalyseProgress, info.Count, info.Amount);
					break;
				case 5: // DoWorkAnalyseEqualParentChild
					text = string.Format(Properties.Resources.Optimizer_EqualParentChildAnalyseProgress, info.Count, info.Amount);
					break;
				case 6: // DoWorkAnalyseMergeProperties
					text = string.Format(Properties.Resources.Optimizer_MergePropertiesAnalyseProgress, info.Count, info.Amount);
					break;
				case 7: // DoWorkAnalyseInvalidPersonalUsage
					text = string.Format(Properties.Resources.Optimizer_InvalidPersonalUsageAnalyseProgress, info.Count, info.Amount);
					break;
				case 8: // DoWorkAnalyseSecurityAssignments
					text = string.Format(Properties.Resources.Optimizer_InvalidSecurityAssignmentsAnalyseProgress, info.Count, info.Amount);
					break;
				case 9: // DoWorkAnalyseDuplicateUsage
					text = string.Format(Properties.Resources.Optimizer_DuplicateUsageAnalyseProgress, info.Count, info.Amount);
					break;
				case 10: // DoWorkAnalyseInvalidItemIdForProperties
					text = string.Format(Properties.Resources.Optimizer_PropsInvalidItemIdAnalyseProgress, info.Count, info.Amount);
					break;
			}

			labelAnalyseDetails.Text = text;
		}

		/// <summary>
		/// Shows the outcome of the analysis just run. A worker error replaces the label with its
		/// message and skips logging. Otherwise each step compares its finding counts with zero:
		/// zero shows a check icon and leaves Fix disabled, while any finding shows a warning and
		/// enables Fix, plus Affected Items where the step supports it. StartOptimizer passes null
		/// for e.
		/// </summary>
		private void BackgroundWorkerAnalyse_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The buttons are reset first, so Fix and Affected Items stay disabled unless a case
			// below enables them.
			CustomizeButtons(false);

			if (e != null && e.Error != null)
			{
				labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
				labelAnalyseDetails.Text = e.Error.Message;
				return;
			}

			switch (m_CurrentStep)
			{
				case 1: // DoWorkAnalyseRecursiveItems
					{
						if (m_RecursiveIds.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoRecursiveItemsFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							// InitSteps sets ShowAffectedItems to true for step 1, so the button
							// is enabled here.
							simpleButtonAffectedItems.Enabled = m_Steps[m_CurrentStep].ShowAffectedItems;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_RecursiveItemsFound, m_RecursiveIds.Count);
						}
					}
					break;
				case 2: // DoWorkAnalyseLostItems
					{

						if (m_LostBaseItemIds.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoLostItemsFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							simpleButtonAffectedItems.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_LostItemsFound, m_LostBaseItemIds.Count);
						}
					}
					break;

				case 3: // DoWorkAnalyseLostProperties
					{
						// Either list being non-empty counts as a finding, and the message shows
						// both counts.
						if (m_LostPropertiesData.Count == 0 && m_LostPropertiesUsage.Count == 0)
						{
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoLostPropertiesFound;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_LostPropertiesFound,
								m_LostPropertiesData.Count, 
								m_LostPropertiesUsage.Count);
						}
					}
					break;
				case 4: // DoWorkAnalyseInvalidFavorites
					{
						if (m_InvalidFavoritesIds.Count == 0)
						{
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoLostItemsFound;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_InvalidFavoritesFound, m_InvalidFavoritesIds.Count);
						}
					}
					break;
				case 5: // DoWorkAnalyseEqualParentChild
					{
						if (m_StandardChildEqualsStandardParentProps.Count == 0)
						{
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoStandardChildEqualsStandardParent;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							simpleButtonAffectedItems.Enabled = m_Steps[m_CurrentStep].ShowAffectedItems;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_StandardChildEqualsStandardParent, m_StandardChildEqualsStandardParentProps.Count);
						}
					}
					break;
				case 6: // DoWorkAnalyseMergeProperties
					{
						// Computes m_ItemsFoundToMerge here on the UI thread, from the map the
						// worker has just built.
						MergePropertiesAfterCheck();
						if (m_ItemsFoundToMerge == 0)
						{
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoMergeProperties;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							simpleButtonAffectedItems.Enabled = m_Steps[m_CurrentStep].ShowAffectedItems;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_MergeProperties, m_ItemsFoundToMerge);
						}
					}
					break;
				case 7: // DoWorkAnalyseInvalidPersonalUsage
					{
						if (m_InvalidUsageData.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoInvalidUsageFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_InvalidUsageFound, m_InvalidUsageData.Count);
						}
					}
					break;
				case 8: // DoWorkAnalyseSecurityAssignments
					{
						// The two counts are added, so 2 orphaned assignments and 0 invalid users
						// still enable Fix.
						if (m_InvalidSecurityAssignments.Count + m_InvalidSecurityUsers.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoInvalidSecurityAssignmentsFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_InvalidSecurityAssignmentsFound, m_InvalidSecurityAssignments.Count, m_InvalidSecurityUsers.Count);
						}
					}
					break;
				case 9: // DoWorkAnalyseDuplicateUsage
					{
						if (m_DuplicateUsageData.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoDuplicateUsageDataFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							simpleButtonAffectedItems.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_DuplicateUsageDataFound, m_DuplicateUsageData.Count);
						}
					}
					break;
				case 10: // DoWorkAnalyseInvalidItemIdForProperties
					{
						if (m_InvalidItemIdPropertiesData.Count + m_InvalidItemIdPropertiesUsage.Count == 0)
						{
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.check;
							labelAnalyseDetails.Text = Properties.Resources.Optimizer_NoInvalidPropsItemsIdFound;
						}
						else
						{
							simpleButtonFix.Enabled = true;
							simpleButtonAffectedItems.Enabled = true;
							labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.warning;
							labelAnalyseDetails.Text = string.Format(Properties.Resources.Optimizer_InvalidPropsItemIdFound, m_InvalidItemIdPropertiesData.Count, m_InvalidItemIdPropertiesUsage.Count);
						}
					}
					break;
			}

			// Logs one line per analysed step: "Step 3 - " followed by the label text just set.
			if (!string.IsNullOrEmpty(m_OptimizerLogFile))
				WriteOutputToFile("Step " +  m_CurrentStep + " - " + labelAnalyseDetails.Text);

		}

		/// <summary>
		/// Worker-thread body of an analysis. No transaction is opened, because the analyse actions
		/// only read data and fill the m_ lists.
		/// </summary>
		private void BackgroundWorkerAnalyse_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;

			try
			{
				m_Steps[m_CurrentStep].DoWorkAnalyse();
				e.Result = true;
			}
			catch (Exception ex)
			{
				e.Result = false;
				// Rethrown so the failure surfaces as e.Error in the completion handler, or in
				// StartOptimizer's catch.
				throw ex;
			}
		}

		/// <summary>
		/// Enables navigation and actions from the track bar position and from whether a worker is
		/// running. While one runs, every button is disabled and a wait cursor shows. With false,
		/// Back/Next/Close/Analyse are re-enabled but Fix and Affected Items are left as they are.
		/// </summary>
		private void CustomizeButtons(bool backgroundWorkerActive)
		{
			int current = (int)trackBarControl1.EditValue;
			// With Minimum 1 and Maximum 10, Back is off on step 1 and Next is off on step 10.
			bool enableBackward = current > trackBarControl1.Properties.Minimum;
			bool enableForward = current < trackBarControl1.Properties.Maximum;

			simpleButtonNext.Enabled = !backgroundWorkerActive && enableForward;
			simpleButtonBack.Enabled = !backgroundWorkerActive && enableBackward;

			simpleButtonClose.Enabled = !backgroundWorkerActive;
			simpleButtonAnalyse.Enabled = !backgroundWorkerActive;

			if (backgroundWorkerActive)
			{
				simpleButtonFix.Enabled = false;
				simpleButtonAffectedItems.Enabled = false;
				Cursor = System.Windows.Forms.Cursors.WaitCursor;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
			else
			{
				Cursor = System.Windows.Forms.Cursors.Default;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Placeholder action for the unused step 0.
		/// </summary>
		private void DoNothing()
		{
		}

		/// <summary>
		/// Builds the step table, where a step's position in the list is its step number. Any
		/// insertion or reordering must be matched in every switch on m_CurrentStep, in
		/// StartOptimizer and in the track bar labels.
		/// </summary>
		private void InitSteps()
		{
			m_Steps = new List<OptimizerStep>
			{
				new OptimizerStep(string.Empty,
					string.Empty, string.Empty,
					DoNothing,
					DoNothing,
					true),
				new OptimizerStep(Properties.Resources.Optimizer_RecursiveHeader,
					Properties.Resources.Optimizer_RecursiveInfo, string.Empty,
					DoWorkAnalyseRecursiveItems,
					DoWorkFixRecursiveItems,
					true),
				new OptimizerStep(Properties.Resources.Optimizer_LostItemsHeader,
					Properties.Resources.Optimizer_LostItemsInfo,
					Properties.Resources.Optimizer_LostItemsNoAdminInfo,
					DoWorkAnalyseLostItems,
					DoWorkFixLostItems,
					true),
				new OptimizerStep(Properties.Resources.Optimizer_LostPropertiesHeader,
					Properties.Resources.Optimizer_LostPropertiesInfo,
					Properties.Resources.Optimizer_LostPropertiesNoAdminInfo,
					DoWorkAnalyseLostProperties,
					DoWorkFixLostProperties),
				new OptimizerStep(Properties.Resources.Optimizer_InvalidFavoritesHeader,
					Properties.Resources.Optimizer_InvalidFavoritesInfo,
					string.Empty,
					DoWorkAnalyseInvalidFavorites,
					DoWorkFixInvalidFavorites),
				new OptimizerStep(Properties.Resources.Optimizer_EqualParentChildHeader,
					Properties.Resources.Optimizer_EqualParentChildInfo,
					Properties.Resources.Optimizer_ChildEqualParentNoAdminInfo,
					DoWorkAnalyseEqualParentChild,
					DoWorkFixEqualParentChild,
					true),
				new OptimizerStep(Properties.Resources.Optimizer_MergePropertiesHeader, 
					Properties.Resources.Optimizer_MergePropertiesInfo,
					Properties.Resources.Optimizer_MergePropertiesNoAdminInfo,
					DoWorkAnalyseMergeProperties,
					DoWorkFixMergeProperties,
					true),
				new OptimizerStep(Properties.Resources.Optimizer_InvalidPersonalUsageHeader,
					Properties.Resources.Optimizer_InvalidPersonalUsageInfo,
					string.Empty,
					DoWorkAnalyseInvalidPersonalUsage,
					DoWorkFixInvalidPersonalUsage),
				new OptimizerStep(Properties.Resources.Optimizer_InvalidSecurityAssignmentsHeader,
					Properties.Resources.Optimizer_InvalidSecurityAssignmentsInfo,
					string.Empty,
					DoWorkAnalyseSecurityAssignments,
					DoWorkFixSecurityAssignments),
				new OptimizerStep(Properties.Resources.Optimizer_DuplicateUsageHeader,
					Properties.Resources.Optimizer_DuplicateUsageInfo,
					string.Empty,
					DoWorkAnalyseDuplicateUsage,
					DoWorkFixDuplicateUsage),
				new OptimizerStep(Properties.Resources.Optimizer_InvalidIdsPropertiesHeader,
					Properties.Resources.Optimizer_InvalidIdsPropertiesInfo,
					string.Empty,
					DoWorkAnalyseInvalidItemIdForProperties,
					DoWorkFixInvalidItemIdForProperties)
			};
			// With eleven entries the maximum is 10, the last real step.
			trackBarControl1.Properties.Maximum = m_Steps.Count - 1;
		}

		private void LocalizeControls()
		{
			Text = Properties.Resources.OptimizerDialog_Title;
			IconOptions.SvgImage = SvgImages.Gauges;
			simpleButtonClose.Text = Resources.ButtonClose;
			simpleButtonBack.Text = Resources.ButtonBack;
			simpleButtonNext.Text = Resources.ButtonNext;
			simpleButtonAnalyse.Text = Properties.Resources.OptimizerDialog_Analyse;
			simpleButtonFix.Text = Properties.Resources.OptimizerDialog_Fix;
			simpleButtonAffectedItems.Text = Properties.Resources.OptimizerAffectedItems_Title;
		}

		/// <summary>
		/// Used when a page loads: only Analyse is available until that page's analysis reports
		/// findings.
		/// </summary>
		private void ResetButtons()
		{
			simpleButtonAnalyse.Enabled = true;
			simpleButtonFix.Enabled = false;
			simpleButtonAffectedItems.Enabled = false;
		}

		/// <summary>
		/// Refreshes the page for m_CurrentStep and clears earlier result texts. The findings lists
		/// are not cleared, but Fix stays disabled until a new analysis.
		/// </summary>
		private void LoadCurrentStepUI()
		{
			labelTaskHeader.Text = m_Steps[m_CurrentStep].TaskHeader;
			memoEditDescription.Text = m_Steps[m_CurrentStep].TaskDescription;
			labelAnalyseDetails.Text = Properties.Resources.Optimizer_NotExecuted;
			labelAnalyseDetails.ImageOptions.SvgImage = SvgImages.Information;
			labelFixDetails.Text = string.Empty;
			labelFixDetails.ImageOptions.SvgImage = null;
			// Administrators get an empty hint.
			labelNoAdminHint.Text = m_IsAdmin ? string.Empty : m_Steps[m_CurrentStep].NoAdminHint;
			ResetButtons();
		}

		/// <summary>
		/// Shows the findings of the current step. Most steps pass a list of item ids to
		/// OptimizerAffectedItems. Step 5 passes the property entries themselves, and step 6 opens
		/// a tree view of m_EqualProperties instead and returns. Steps without a case would open an
		/// empty dialog, but their analyses never enable this button.
		/// </summary>
		private void simpleButtonAffectedItems_Click(object sender, EventArgs e)
		{
			// DoWorkAnalyseRecursiveItems, 
			// DoWorkAnalyseLostItems, 
			// DoWorkAnalyseEqualParentChild, 
			// DoWorkAnalyseMergeProperties, 
			// DoWorkAnalyseDuplicateUsage,
			// DoWorkAnalyseInvalidItemIdForProperties

			List<Guid> ids = null;
			List<PropertiesItemData> extendedIds = null;

			switch (m_CurrentStep)
			{
				case 1: // DoWorkAnalyseRecursiveItems
					ids = m_RecursiveIds;
					break;
				case 2: // DoWorkAnalyseLostItems
					ids = m_LostBaseItemIds;
					break;
				case 5: // DoWorkAnalyseEqualParentChild
					// A new list is handed to the dialog rather than the field itself.
					extendedIds = new List<PropertiesItemData>();
					foreach (PropertiesItemData data in m_StandardChildEqualsStandardParentProps)
						extendedIds.Add(data);
					break;
				case 6: // DoWorkAnalyseMergeProperties
					using (OptimizerAffectedItemsTree itemsTree = new OptimizerAffectedItemsTree())
					{
						itemsTree.FillList(m_EqualProperties);
						itemsTree.ShowDialog();
					}
					return;
				case 9: // DoWorkAnalyseDuplicateUsage
					// Several duplicate entries can belong to one item, but each item id is listed
					// once: usages on items A, A, B give [A, B].
					ids = new List<Guid>();
					foreach (PropertiesItemUsage usage in m_DuplicateUsageData)
					{
						if (!ids.Contains(usage.ItemId))
							ids.Add(usage.ItemId);
					}
					break;
				case 10: // DoWorkAnalyseInvalidItemIdForProperties
					// Union of both step 10 lists. The data ids are taken as they are (already
					// unique), and usage ids are added only when not yet present, so an item with
					// both kinds of mismatch appears once.
					ids = new List<Guid>();
					if (m_InvalidItemIdPropertiesData != null)
						ids.AddRange(m_InvalidItemIdPropertiesData);
					foreach (Guid id in m_InvalidItemIdPropertiesUsage)
					{
						if (!ids.Contains(id))
							ids.Add(id);
					}
					break;
			}

			using (OptimizerAffectedItems dialog = new OptimizerAffectedItems())
			{
				if (ids != null)
					dialog.FillList(ids);
				if (extendedIds != null)
					dialog.FillExtendedList(extendedIds);
				dialog.ShowDialog();
			}

			
		}


		/// <summary>
		/// Step 7 analysis: collects usage entries of the BaseRoles or BaseSecurity properties that
		/// carry a user id; entries for every other property are not checked. A null result from
		/// the data layer is treated as an empty list.
		/// </summary>
		private void DoWorkAnalyseInvalidPersonalUsage()
		{
			if (m_InvalidUsageData == null)
				m_InvalidUsageData = new List<PropertiesItemUsage>();

			m_InvalidUsageData.Clear();

			//  Liste mit allen PropertiesItemUsage ermitteln (OHNE Security Usage)
			List<PropertiesItemUsage> usageData = DataAccessor.DataOptimizerPropertiesUsageGetAll();

			// Liste für alle Einträg ohne Item, oder User ermitteln

			if (usageData == null)
				usageData = new List<PropertiesItemUsage>();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = usageData.Count,
			};

			foreach (PropertiesItemUsage propsUsage in usageData)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if ( propsUsage.PropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles || propsUsage.PropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity)
				{
					Guid userId = Guid.Empty;
					// User alle Objekte auf Guid.empty setzen und ignorieren
					if (!userId.Equals(propsUsage.UserId))
						m_InvalidUsageData.Add(propsUsage);
				}

			}
		}

		/// <summary>
		/// Removes each recorded entry from the item it names, using m_InvalidUsageData from the
		/// last step 7 analysis.
		/// </summary>
		private void DoWorkFixInvalidPersonalUsage()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_InvalidUsageData.Count,
			};

			foreach (PropertiesItemUsage propsUsage in m_InvalidUsageData)
			{

				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				IBaseItem item = DataAccessor.BaseItemGet(propsUsage.ItemId);

				DataAccessor.PropertiesUsageRemove(item, propsUsage);
			}
		}

		/// <summary>
		/// Step 9 analysis. Within one item, an entry is a duplicate when another usage entry of
		/// that item has equal PropertiesId and UserId. Usages (P1,U1), (P1,U1), (P1,U2) mark the
		/// first two and not the third.
		/// </summary>
		private void DoWorkAnalyseDuplicateUsage()
		{
			if (m_DuplicateUsageData == null)
				m_DuplicateUsageData = new List<PropertiesItemUsage>();

			m_DuplicateUsageData.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemStructure.Count,
			};

			// über die LIste iterieren
			foreach (var item in itemStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				// Items without a usage list are skipped.
				if (item.PropertiesUsage != null)
				{
					foreach (PropertiesItemUsage usage in item.PropertiesUsage)
					{
						// FindAll includes the entry itself, so a count above one means at least
						// one other entry matches.
						List<PropertiesItemUsage> listOfValues = item.PropertiesUsage.FindAll(cp => usage.PropertiesId.Equals(cp.PropertiesId) && usage.UserId.Equals(cp.UserId));
						if (listOfValues != null && listOfValues.Count > 1 )
						{
							if (!m_DuplicateUsageData.Contains(usage))
								m_DuplicateUsageData.Add(usage);
						}
					}
				}

			}
		}

		/// <summary>
		/// Each recorded duplicate is removed from its item and then written back with
		/// PropertiesUsageSet.
		/// </summary>
		private void DoWorkFixDuplicateUsage()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_DuplicateUsageData.Count,
			};

			foreach (PropertiesItemUsage propsUsage in m_DuplicateUsageData)
			{

				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				IBaseItem item = DataAccessor.BaseItemGet(propsUsage.ItemId);

				DataAccessor.PropertiesUsageRemove(item, propsUsage);
				DataAccessor.PropertiesUsageSet(item, propsUsage);
			}
		}


		/// <summary>
		/// Step 8 analysis. An assignment is invalid when no group from SecurityGroupGetAll has its
		/// GroupId. Invalid group-user rows come ready-made from SecurityGroupUsersInvalidGroupGet
		/// and are stored without further checks.
		/// </summary>
		private void DoWorkAnalyseSecurityAssignments()
		{

			if (m_InvalidSecurityAssignments == null)
				m_InvalidSecurityAssignments = new List<SecurityGroupAssignments>();

			m_InvalidSecurityAssignments.Clear();

			//  Liste mit allen SecurityAssignments holen (OHNE ItemId)
			List<SecurityGroupAssignments> securityAssignments = DataAccessor.SecurityAssignmentsGetAllForDataOptimizer();

			// Liste aller SecurityGroups hollen
			List<SecurityGroup> securityGroups = DataAccessor.SecurityGroupGetAll();


			// Liste für alle Einträge ohne ItemId, oder GroupId ermitteln
			List<SecurityGroupUsers> invalidGroupUsers = DataAccessor.SecurityGroupUsersInvalidGroupGet();
			m_InvalidSecurityUsers = invalidGroupUsers;

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = securityAssignments.Count,
			};

			foreach (SecurityGroupAssignments groupAssignment in securityAssignments)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (securityGroups.Find(cp => groupAssignment.GroupId.Equals(cp.GroupId)) == null)
					m_InvalidSecurityAssignments.Add(groupAssignment);
			}
		}

		/// <summary>
		/// Removes each orphaned assignment through the optimizer-specific call. When the
		/// assignment names an item that still exists, it is also removed through the item-based
		/// call. The invalid group-user rows are removed afterwards.
		/// </summary>
		private void DoWorkFixSecurityAssignments()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_InvalidSecurityAssignments.Count,
			};

			foreach (SecurityGroupAssignments groupAssignment in m_InvalidSecurityAssignments)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				DataAccessor.SecurityAssignmentsGroupItemRemoveDataOptimizer(groupAssignment.GroupId, groupAssignment.ItemId);

				// Wenn die Gruppe der Assignment gelöscht wurde, löschen wir auch die ItemId und UserId falls vorhanden
				if (!groupAssignment.ItemId.Equals(Guid.Empty))
				{
					IBaseItem assignedItem = DataAccessor.BaseItemGet(groupAssignment.ItemId);
					if (assignedItem != null)
						DataAccessor.SecurityAssignmentsGroupItemRemove(groupAssignment.GroupId, assignedItem);
				}

			}

			// Wenn es keine Gruppe zur UserId gibt, löschen wir SecurityGroupUsers
			foreach (SecurityGroupUsers pUser in m_InvalidSecurityUsers)
			{
				// Rows of the administrators group are kept even when reported invalid.
				if (!SecurityGroup.AdminGroupId.Equals(pUser.GroupId))
					DataAccessor.SecurityGroupUsersRemoveWithoutCache(pUser);
			}
		}


		/// <summary>
		/// Deletes every item recorded by the step 1 analysis.
		/// </summary>
		private void DoWorkFixRecursiveItems()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_RecursiveIds.Count,
			};

			foreach (Guid id in m_RecursiveIds)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				DataAccessor.BaseItemRemove(id);
			}
		}

		/// <summary>
		/// Step 1 analysis: walks the parent chain of every item with a fresh visited list and
		/// records items whose parent is already on that chain.
		/// </summary>
		private void DoWorkAnalyseRecursiveItems()
		{
			if (m_RecursiveIds == null)
				m_RecursiveIds = new List<Guid>();

			m_RecursiveIds.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemStructure.Count,
			};

			// über die LIste iterieren
			foreach (var item in itemStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				List<Guid> parentIds = new List<Guid>();
				CheckItemForRecursiveParent(item, ref parentIds);
			}
		}

		/// <summary>
		/// Recursively adds the item to parentIds and follows ParentItemId until it reaches an
		/// empty parent, a missing parent, or a parent already visited. In the last case the item
		/// that closes the loop is recorded, which is not necessarily the starting item. If A's
		/// parent is B and B's parent is A, starting at A builds [A, B] and records B, while
		/// starting at B records A. Returns whether a cycle was found.
		/// </summary>
		private bool CheckItemForRecursiveParent(IBaseItem item, ref List<Guid> parentIds)
		{
			parentIds.Add(item.ItemId);

			// A root item ends the walk without a finding.
			if (item.ParentItemId.Equals(Guid.Empty))
				return false;

			// Wenn die ParentId gefunden wurde haben wir eine Rekursion
			if (parentIds.Contains(item.ParentItemId))
			{
				if (!m_RecursiveIds.Contains(item.ItemId))
					m_RecursiveIds.Add(item.ItemId);

				return true;
			}

			IBaseItem itemParent = DataAccessor.BaseItemGet(item.ParentItemId);
			// A parent id that resolves to no item also ends the walk without a finding.
			if (itemParent == null)
				return false;

			if (CheckItemForRecursiveParent(itemParent, ref parentIds))
				return true;

			return false;
		}

		/// <summary>
		/// Step 10 fix: for each recorded item, sets the ItemId of every property data or usage
		/// entry that names another item to the owning item's id, then saves the entry. Progress
		/// covers both lists, so 3 data ids and 2 usage ids give Amount 5.
		/// </summary>
		private void DoWorkFixInvalidItemIdForProperties()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_InvalidItemIdPropertiesData.Count + m_InvalidItemIdPropertiesUsage.Count
			};

			foreach (Guid id in m_InvalidItemIdPropertiesData)
			{
				progressInfo.Count++;

				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				IBaseItem item = DataAccessor.BaseItemGet(id);
				// Mismatches are gathered first, so the loop over item.PropertiesData has finished
				// before PropertiesSet writes to the item.
				List<PropertiesItemData> mismatchedData = new List<PropertiesItemData>();
				foreach (PropertiesItemData propertiesData in item.PropertiesData)
				{
					if (propertiesData.ItemId != item.ItemId)
						mismatchedData.Add(propertiesData);
				}

				foreach (PropertiesItemData propertiesData in mismatchedData)
				{
					propertiesData.ItemId = id;
					DataAccessor.PropertiesSet(item, propertiesData);
				}
			}

			foreach (Guid id in m_InvalidItemIdPropertiesUsage)
			{
				progressInfo.Count++;

				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);
				IBaseItem item = DataAccessor.BaseItemGet(id);
				List<PropertiesItemUsage> mismatchedUsages = new List<PropertiesItemUsage>();
				foreach (PropertiesItemUsage usage in item.PropertiesUsage)
				{
					if (usage.ItemId != item.ItemId)
						mismatchedUsages.Add(usage);

				}

				foreach (PropertiesItemUsage usage in mismatchedUsages)
				{
					usage.ItemId = id;
					DataAccessor.PropertiesUsageSet(item, usage);
				}

				// The usage pass also saves the item itself after its entries are rewritten.
				DataAccessor.BaseItemSet(item);
			}
		}

		/// <summary>
		/// Step 10 analysis: records each item (once per list) whose property data or usage
		/// contains an entry with a different ItemId. An item with null PropertiesData or
		/// PropertiesUsage is skipped for that list.
		/// </summary>
		private void DoWorkAnalyseInvalidItemIdForProperties()
		{
			if ( m_InvalidItemIdPropertiesData == null)
				m_InvalidItemIdPropertiesData = new List<Guid>();
			if (m_InvalidItemIdPropertiesUsage == null)
				m_InvalidItemIdPropertiesUsage = new List<Guid>();

			m_InvalidItemIdPropertiesData.Clear();
			m_InvalidItemIdPropertiesUsage.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemStructure.Count,
			};

			// über die LIste iterieren
			foreach (var item in itemStructure)
			{
				// The default-connection item is skipped before the progress counter moves, so it
				// is never counted.
				if (item.ItemId == GlobalIds.ID_DEFAULT_CONNECTION)
					continue;

				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (item.PropertiesData != null)
				{
					foreach (PropertiesItemData data in item.PropertiesData)
					{
						if (data.ItemId != item.ItemId &&!m_InvalidItemIdPropertiesData.Contains(item.ItemId))
							m_InvalidItemIdPropertiesData.Add(item.ItemId);
					}
				}
				if (item.PropertiesUsage != null)
				{
					foreach (PropertiesItemUsage usage in item.PropertiesUsage)
					{
						if (usage.ItemId != item.ItemId && !m_InvalidItemIdPropertiesUsage.Contains(item.ItemId))
							m_InvalidItemIdPropertiesUsage.Add(item.ItemId);
					}
				}
			}
		}

		/// <summary>
		/// Deletes every item recorded by the step 2 analysis.
		/// </summary>
		private void DoWorkFixLostItems()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_LostBaseItemIds.Count,
			};

			foreach (Guid id in m_LostBaseItemIds)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				DataAccessor.BaseItemRemove(id);
			}
		}

		/// <summary>
		/// Step 2 analysis: records items with a non-empty ParentItemId whose parent is not in the
		/// full item list. Root items are never reported, and non-administrators skip items with an
		/// empty UserId.
		/// </summary>
		private void DoWorkAnalyseLostItems()
		{
			if (m_LostBaseItemIds == null)
				m_LostBaseItemIds = new List<Guid>();

			m_LostBaseItemIds.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemStructure.Count,
			};

			// über die LIste iterieren
			foreach (var item in itemStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (item.ParentItemId != Guid.Empty )
				{
					if (!DataAccessor.SecurityIsAdministrator())
					{
						if (item.UserId.Equals(Guid.Empty))
							continue;
					}


					if (itemStructure.Find(cp => item.ParentItemId.Equals(cp.ItemId)) == null)
						m_LostBaseItemIds.Add(item.ItemId);
				}

			}
		}

		/// <summary>
		/// Step 3 fix: removes orphaned property data from the item it names, then removes the
		/// orphaned usage entries.
		/// </summary>
		private void DoWorkFixLostProperties()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_LostPropertiesData.Count + m_LostPropertiesUsage.Count,
			};

			foreach (PropertiesItemData itemProperties in m_LostPropertiesData)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				DataAccessor.PropertiesRemove(DataAccessor.BaseItemGet(itemProperties.ItemId), itemProperties);
			}
			foreach (PropertiesItemUsage itemUsage in m_LostPropertiesUsage)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				IBaseItem item = DataAccessor.BaseItemGet(itemUsage.ItemId);

				// Fall ChildItem hat SmartProperty / Item auf null setzen so dass wir die SmartProperty löschen können
				if (item == null)
				{
					BaseItem newItem = new BaseItem();
					newItem.ItemId = itemUsage.ItemId;
					newItem.PropertiesUsage = new List<PropertiesItemUsage>();
					item = newItem;
				}
			
				DataAccessor.PropertiesUsageRemove(item, itemUsage);
			}
		}

		/// <summary>
		/// Step 3 analysis: collects property data and usage entries whose ItemId matches no item
		/// from BaseItemGetAll. Entries on the settings and default-connection ids are never
		/// reported, and non-administrators skip entries with an empty UserId. Progress counts both
		/// lists, so 100 data and 40 usage entries give Amount 140.
		/// </summary>
		private void DoWorkAnalyseLostProperties()
		{
			if (m_LostPropertiesData == null)
				m_LostPropertiesData = new List<PropertiesItemData>();

			m_LostPropertiesData.Clear();

			if (m_LostPropertiesUsage == null)
				m_LostPropertiesUsage = new List<PropertiesItemUsage>();

			m_LostPropertiesUsage.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();
			// Liste mit allen Properties holen
			List<PropertiesItemUsage> propertiesUsageStructure = DataAccessor.DataOptimizerPropertiesUsageGetAll();
			// A null answer from the data layer is treated as no entries.
			if (propertiesUsageStructure == null)
				propertiesUsageStructure = new List<PropertiesItemUsage>();

			// Liste mit allen Properties holen
			List<PropertiesItemData> propertiesStructure = DataAccessor.DataOptimizerPropertiesGetAll();
			if (propertiesStructure == null)
				propertiesStructure = new List<PropertiesItemData>();


			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = propertiesStructure.Count + propertiesUsageStructure.Count,
			};

			// über die LIste iterieren
			foreach (PropertiesItemData itemProperties in propertiesStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (!itemProperties.ItemId.Equals(GlobalIds.ID_FOR_SETTINGS))
				{
					if (!itemProperties.ItemId.Equals(GlobalIds.ID_DEFAULT_CONNECTION))
					{
						if (!DataAccessor.SecurityIsAdministrator())
						{
							if (itemProperties.UserId.Equals(Guid.Empty))
								continue;
						}

						if (itemStructure.Find(cp => itemProperties.ItemId.Equals(cp.ItemId)) == null)
							m_LostPropertiesData.Add(itemProperties);
					}
				}
			}

			foreach (PropertiesItemUsage itemUsage in propertiesUsageStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (!itemUsage.ItemId.Equals(GlobalIds.ID_FOR_SETTINGS))
				{
					if (!itemUsage.ItemId.Equals(GlobalIds.ID_DEFAULT_CONNECTION))
					{
						if (!DataAccessor.SecurityIsAdministrator())
						{
							if (itemUsage.UserId.Equals(Guid.Empty))
								continue;
						}

						if (itemStructure.Find(cp => itemUsage.ItemId.Equals(cp.ItemId)) == null)
							m_LostPropertiesUsage.Add(itemUsage);
					}
				}
			}
		}

		/// <summary>
		/// Deletes each favorites link recorded by the step 4 analysis.
		/// </summary>
		private void DoWorkFixInvalidFavorites()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_InvalidFavoritesIds.Count,
			};

			foreach (Guid idFav in m_InvalidFavoritesIds)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				DataAccessor.BaseItemRemove(idFav);
			}
		}

		/// <summary>
		/// Step 4 analysis: a favorites link is invalid when its ExternalId string equals the
		/// string form of no item's ItemId.
		/// </summary>
		private void DoWorkAnalyseInvalidFavorites()
		{
			if (m_InvalidFavoritesIds == null)
				m_InvalidFavoritesIds = new List<Guid>();

			m_InvalidFavoritesIds.Clear();
			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Liste mit allen Properties holen
			List<IBaseItem> itemsFav = DataAccessor.BaseItemGetFromNodeType(BaseIds.NodeTypeIds.FavoritesLink);

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemsFav.Count,
			};

			// über die LIste iterieren
			foreach (var favItem in itemsFav)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);
				// This is an exact string comparison against Guid.ToString(), whose default form
				// is lowercase and hyphenated, without braces.
				if (itemStructure.Find(cp => favItem.ExternalId.Equals(cp.ItemId.ToString())) == null)
					m_InvalidFavoritesIds.Add(favItem.ItemId);
			}
		}

		/// <summary>
		/// Step 5 fix: deletes each redundant child entry and, if the child's usage for that
		/// property was Default, switches it to Inherit.
		/// </summary>
		private void DoWorkFixEqualParentChild()
		{
			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = m_StandardChildEqualsStandardParentProps.Count,
			};

			foreach (PropertiesItemData props in m_StandardChildEqualsStandardParentProps)
			{
				progressInfo.Count++;
				if (backgroundWorkerFix.WorkerReportsProgress)
					backgroundWorkerFix.ReportProgress(0, progressInfo);

				var item = DataAccessor.BaseItemGet(props.ItemId);
				DataAccessor.PropertiesRemove(item, props);

				// Usage enstprechend ändern
				PropertiesItemUsage itemUsage = DataAccessor.PropertiesUsageGet(item, props.PropertiesId);
				// Without a usage entry, only the property is removed.
				if (itemUsage != null)
				{
					// Das mal so deaktivieren da ChildUsage auf ParentUsage verweist wenn diese nicht gefunden werden kann
					if (itemUsage.UsageType == PropertiesUsageTypes.Default)
					{
						itemUsage.UsageType = PropertiesUsageTypes.Inherit;
						DataAccessor.PropertiesUsageSet(item, itemUsage);
					}
				}
			}
		}

		/// <summary>
		/// Step 5 analysis: for each item with a parent (settings and default-connection ids
		/// excluded), compares every property with non-empty XmlData to the parent's entry.
		/// Identical XmlData marks the child entry as redundant. Items whose parent cannot be
		/// loaded are skipped.
		/// </summary>
		private void DoWorkAnalyseEqualParentChild()
		{
			if (m_StandardChildEqualsStandardParentProps == null)
				m_StandardChildEqualsStandardParentProps = new List<PropertiesItemData>();
			m_StandardChildEqualsStandardParentProps.Clear();

			// Liste mit allen Properties holen
			List<IBaseItem> itemStructure = DataAccessor.BaseItemGetAll();

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = itemStructure.Count,
			};

			// über die LIste iterieren
			foreach (var item in itemStructure)
			{
				progressInfo.Count++;
				if (backgroundWorkerAnalyse.WorkerReportsProgress)
					backgroundWorkerAnalyse.ReportProgress(0, progressInfo);

				if (!item.ItemId.Equals(GlobalIds.ID_FOR_SETTINGS))
				{
					if (!item.ItemId.Equals(GlobalIds.ID_DEFAULT_CONNECTION))
					{
						if (item.ParentItemId != Guid.Empty)
						{
							// holen der aktuellen Properties und der der Parent Ebene
							List<PropertiesItemData> currentItemProperties = item.PropertiesData;
							IBaseItem parentItem = DataAccessor.BaseItemGet(item.ParentItemId);
							if (parentItem == null)
								continue;
							List<PropertiesItemData> parentItemProperties = parentItem.PropertiesData;
							foreach (PropertiesItemData props in currentItemProperties)
							{
								if (!string.IsNullOrEmpty(props.XmlData))
								{
									// The parent's entry must match both PropertiesId and UserId,
									// so a user's entry is compared only with the same user's
									// entry on the parent.
									var propsParent = parentItemProperties.Find(cp => cp.PropertiesId.Equals(props.PropertiesId) && cp.UserId.Equals(props.UserId));
									if (propsParent != null)
									{
										if (propsParent.XmlData == props.XmlData)
											m_StandardChildEqualsStandardParentProps.Add(props);
									}
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Counts the (parent item, PropertiesId) pairs that have at least one XmlData value held
		/// by two or more children. The inner break stops at the first such value, so a pair with
		/// several shared values counts once. Values {"a": 3 children, "b": 2 children} under one
		/// PropertiesId add 1.
		/// </summary>
		private void MergePropertiesAfterCheck()
		{
			m_ItemsFoundToMerge = 0;
			foreach (Guid itemId in m_EqualProperties.Keys)
			{
				Dictionary<Guid, Dictionary<string, List<ItemAndUser>>> itemProperties = m_EqualProperties[itemId];
				foreach (Guid propsId in itemProperties.Keys)
				{
					Dictionary<string, List<ItemAndUser>> propValues = itemProperties[propsId];
					foreach (string value in propValues.Keys)
					{
						if (propValues[value].Count > 1)
						{
							m_ItemsFoundToMerge++;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers the item in m_EqualProperties and groups its direct children's property
		/// entries by PropertiesId and XmlData. It then recurses into every child, so each item
		/// reached from the roots is visited and advances progress by one.
		/// </summary>
		private void CheckItemMergeChildProperties(IBaseItem item, ref ProgressInfo info, List<Guid> ignoreIds)
		{
			Dictionary<Guid, Dictionary<string, List<ItemAndUser>>> itemPropsList = new Dictionary<Guid, Dictionary<string, List<ItemAndUser>>>();
			// Every visited item gets an entry, even without children, so
			// MergePropertiesAfterCheck sees it with an empty map.
			m_EqualProperties.Add(item.ItemId, itemPropsList);


			List<PropertiesItemData> currentItemProperties = item.PropertiesData;
			// Children are read from the data layer rather than from the item object.
			List<IBaseItem> childItems = DataAccessor.BaseItemGetChilds(item.ItemId);

			info.Count++;
			if (backgroundWorkerAnalyse.WorkerReportsProgress)
				backgroundWorkerAnalyse.ReportProgress(0, info);

			// Leaf items stop here, after progress has been counted.
			if (childItems == null || childItems.Count == 0)
				return;

			// über alle childItems iterieren und prüfen auf Properties
			List<IPropertiesItemData> childItemProperties = new List<IPropertiesItemData>();
			foreach (IBaseItem child in childItems)
			{
				List<PropertiesItemData> newValue = child.PropertiesData;
				childItemProperties.AddRange(newValue);
			}

			foreach (IPropertiesItemData props in childItemProperties)
			{
				// check if this PropertiesId is valid for this NodeType.
				if (NodeRolePropertiesAccessor.GetNodeTypeProperty(item.NodeTypeId, props.PropertiesId) == null)
					continue;

				// Non-administrators ignore shared entries (empty UserId).
				if (!m_IsAdmin)
				{
					if (props.UserId.Equals(Guid.Empty))
						continue;
				}

				// Properties listed in ignoreIds are never merged.
				if (!ignoreIds.Contains(props.PropertiesId))
				{

					// Traced through both lookups as written, a child entry is collected only when
					// the item has no entry at all with the same PropertiesId. For an empty UserId
					// the first lookup must fail, and for a user entry the second must fail.
					PropertiesItemData currentProperties = currentItemProperties.Find(cp => props.PropertiesId.Equals(cp.PropertiesId) && props.UserId.Equals(Guid.Empty));
					PropertiesItemData currentUserProperties = currentItemProperties.Find(cp => props.PropertiesId.Equals(cp.PropertiesId) && !props.UserId.Equals(Guid.Empty));

					if (!props.UserId.Equals(Guid.Empty) || currentProperties == null)
					{
						if (props.UserId.Equals(Guid.Empty) || currentUserProperties == null)
						{
							Dictionary<string, List<ItemAndUser>> dataListForProps = null;
							if (itemPropsList.ContainsKey(props.PropertiesId))
							{
								dataListForProps = itemPropsList[props.PropertiesId];
							}
							else
							{
								dataListForProps = new Dictionary<string, List<ItemAndUser>>();
								itemPropsList.Add(props.PropertiesId, dataListForProps);
							}

							List<ItemAndUser> dataElements = null;
							if (dataListForProps.ContainsKey(props.XmlData))
							{
								dataElements = dataListForProps[props.XmlData];
							}
							else
							{
								dataElements = new List<ItemAndUser>();
								dataListForProps.Add(props.XmlData, dataElements);
							}
							// The child's ItemId and UserId are stored under the XmlData value, so
							// two entries in one list mean two children agree on that value.
							dataElements.Add(new ItemAndUser(props.ItemId, props.UserId));
						}
					}
				}
			}

			// für alle gefundenen Childs durchrufen
			foreach (IBaseItem child in childItems)
			{
				CheckItemMergeChildProperties(child, ref info, ignoreIds);
			}
		}

		/// <summary>
		/// Step 6 fix: for each value shared by two or more children of an item, deletes the
		/// children's entries and writes the value once on the parent. Shared child entries become
		/// a shared entry on the parent, and user entries become a user entry for the last user id
		/// seen. Child usage is switched to Inherit, from Default for shared entries and from
		/// Personal for user entries.
		/// </summary>
		private void DoWorkFixMergeProperties()
		{
			try
			{

				// Liste mit allen Properties holen
				List<PropertiesItemData> itemStructure = DataAccessor.DataOptimizerPropertiesGetAll();


				// Progress für die momentane bearbeitung
				ProgressInfo progressInfo = new ProgressInfo()
				{
					Amount = m_ItemsFoundToMerge,
				};

				DataAccessor.TurnOffChangeLog = TurnOffChangeLog;
				// ObjectIds iterieren
				foreach (Guid itemId in m_EqualProperties.Keys)
				{
					Dictionary<Guid, Dictionary<string, List<ItemAndUser>>> itemProperties = m_EqualProperties[itemId];
					// PropertiesIds iterieren
					foreach (Guid propsId in itemProperties.Keys)
					{
						// Progress advances once per PropertiesId of each item, whether or not it
						// has a shared value.
						progressInfo.Count++;
						if (backgroundWorkerFix.WorkerReportsProgress)
							backgroundWorkerFix.ReportProgress(0, progressInfo);

						Dictionary<string, List<ItemAndUser>> propValues = itemProperties[propsId];
						// Properties Value iterieren
						foreach (string value in propValues.Keys)
						{
							List<ItemAndUser> itemValues = propValues[value];
							if (itemValues.Count > 1)
							{
								// Überprüfen ob es die Eigenschaft schon gibt. Wenn es falsche Werte sind müssen wir diese zurücksetzen
								PropertiesItemData dataValue = null;
								if (itemStructure != null)
								{
									// The property list was read once before the loop, so this
									// lookup sees the parent's entries as they stood when the fix
									// started.
									dataValue = itemStructure.Find(cp => cp.PropertiesId.Equals(propsId) && cp.ItemId.Equals(itemId));
								}

								// If the parent already holds this PropertiesId with a different
								// value, the break leaves this PropertiesId's remaining values
								// unmerged and moves on to the next PropertiesId.
								if ( dataValue != null && dataValue.XmlData != value)
									// SKIP
									break;

								// Gleiche Eigenschaften gefunden, als erstes alle löschen!
								bool bChanged = false;
								// Holds the user id of the last user entry in itemValues;
								// Guid.Empty means none was seen.
								Guid usedUserId = Guid.Empty;
								// Als erstes die Properties und das Usage löschen
								foreach (ItemAndUser itemData in itemValues)
								{
									IBaseItem item = DataAccessor.BaseItemGet(itemData.ItemId);
									// Diese Eigenschaft ist base Wert
									if (itemData.UserId.Equals(Guid.Empty))
									{
										// die Base Properties bleiben erhalten
										bChanged = true;
										PropertiesItemData pData = new PropertiesItemData()
										{
											ItemId = itemData.ItemId,
											PropertiesId = propsId,
											UserId = Guid.Empty
										};
										// Hier umbauen wegen Usage auf ChildOnly wenn gelöscht
										PropertiesItemUsage usage = DataAccessor.PropertiesUsageGet(item, propsId);
										if (usage != null)
										{
											if (usage.UsageType == PropertiesUsageTypes.Default)
											{
												usage.UsageType = PropertiesUsageTypes.Inherit;
												DataAccessor.PropertiesUsageSet(item, usage);
											}
										}

										DataAccessor.PropertiesRemove(item, pData);

									}
									// Das sind die UserProperties, wenns die gibt nehmen wir die auch als Blattwert mit
									else
									{
										usedUserId = itemData.UserId;
										PropertiesItemData pData = new PropertiesItemData()
										{
											ItemId = itemData.ItemId,
											PropertiesId = propsId,
											UserId = itemData.UserId
										};
										// Hier umbauen wegen Usage auf ChildOnly wenn gelöscht
										PropertiesItemUsage usage = DataAccessor.PropertiesUsageGet(item, propsId);
										if (usage != null)
										{
											if (usage.UsageType == PropertiesUsageTypes.Personal)
											{
												usage.UsageType = PropertiesUsageTypes.Inherit;
												DataAccessor.PropertiesUsageSet(item, usage);
											}
										}

										DataAccessor.PropertiesRemove(item, pData);
									}
								}
								// The parent is loaded after the children have been changed, for
								// the writes below.
								IBaseItem currentItem = DataAccessor.BaseItemGet(itemId);


								// Sollten die Baseproperties wegfallen dann übernehmen wir die letzen Werte
								if (bChanged)
								{
									PropertiesItemData pData = new PropertiesItemData()
									{
										ItemId = itemId,
										PropertiesId = propsId,
										UserId = Guid.Empty,
										XmlData = value
									};

									DataAccessor.PropertiesSet(currentItem, pData);
								}
								// Sollten nur UserProperties vorhanden sein, die übernehmen wir auch 
								if (!usedUserId.Equals(Guid.Empty))
								{
									PropertiesItemData pData = new PropertiesItemData()
									{
										ItemId = itemId,
										PropertiesId = propsId,
										UserId = usedUserId,
										XmlData = value
									};

									DataAccessor.PropertiesSet(currentItem, pData);
								}

							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Step 6 analysis: rebuilds m_EqualProperties by walking the tree down from the main root
		/// items. Progress Amount is the total item count, matching one increment per visited item.
		/// </summary>
		private void DoWorkAnalyseMergeProperties()
		{
			if (m_EqualProperties == null)
				m_EqualProperties = new Dictionary<Guid, Dictionary<Guid, Dictionary<string, List<ItemAndUser>>>>();
			m_EqualProperties.Clear();

			// Ausnahme Ids, die bei gleichen Eigenschatfen übergangen werden sollen
			List<Guid> ignoreIds = new List<Guid>()
			{
				BaseIds.NodeRolePropertyIds.BaseProperties,
				BaseIds.NodeRolePropertyIds.ConnectionProperties,
				BaseIds.NodeRolePropertyIds.ExtAppProperties,
				BaseIds.NodeRolePropertyIds.CredentialProperties,
				BaseIds.NodeRolePropertyIds.CredAssignment,
				BaseIds.NodeRolePropertyIds.VMware_Connection
			};

			// Baumstruktur holen und hier von oben beginnen

			List<IBaseItem> rootItems = DataAccessor.GetRootItems(RootNodeType.MainRoot);

			// Progress für die momentane bearbeitung
			ProgressInfo progressInfo = new ProgressInfo()
			{
				Amount = DataAccessor.BaseItemGetAll().Count,
			};

			// über jedes rootItem iterieren
			foreach (IBaseItem rootItem in rootItems)
			{
				CheckItemMergeChildProperties(rootItem, ref progressInfo, ignoreIds);
			}
		}

		/// <summary>
		/// Runs the selected steps without UI in order 1 to 10. Each analysis runs, and its fix
		/// runs and commits only when findings exist. excludeSteps wins, and runOnlySteps is read
		/// only when excludeSteps is empty; both are split on ',' or ';', and parts that fail to
		/// parse are ignored. The first failing step is rolled back and logged, later steps do not
		/// run, and the method returns false.
		/// </summary>
		public bool StartOptimizer(string optimizerLogFile, string excludeSteps, string runOnlySteps)
		{
			m_IsAdmin = DataAccessor.SecurityIsAdministrator();

			m_RunSteps = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
			// With progress reporting off, every action skips ReportProgress, since no worker is
			// running and no handlers are attached in silent mode.
			backgroundWorkerAnalyse.WorkerReportsProgress = false;
			backgroundWorkerFix.WorkerReportsProgress = false;

			// The current UI culture is passed as the argument that the DoWork handlers cast back
			// to CultureInfo.
			DoWorkEventArgs doWorkArgs = new DoWorkEventArgs(Thread.CurrentThread.CurrentUICulture);
			// Result true, no error, not cancelled: the fix completion handler commits with these.
			RunWorkerCompletedEventArgs commitArgs = new RunWorkerCompletedEventArgs(true, null, false);

			m_OptimizerLogFile = optimizerLogFile;
			if (!string.IsNullOrEmpty(m_OptimizerLogFile))
				WriteOutputToFile("DataOptimizer starting - " 
					+ DateTime.Now.ToShortDateString() + " " 
					+ DateTime.Now.ToShortTimeString());


			if (!string.IsNullOrEmpty(excludeSteps))
			{
				// "2;6" removes steps 2 and 6, leaving 1, 3, 4, 5, 7, 8, 9 and 10.
				string[] parts = excludeSteps.Split(new char[] { ',', ';'});
				foreach (string part in parts)
				{
					try
					{
						m_RunSteps.Remove(Convert.ToInt32(part));
					}
					catch
					{
						// ignore
					}
				}
			}
			else if (!string.IsNullOrEmpty(runOnlySteps))
			{
				// "3,x,11" gives [3, 11]. The "x" fails to parse and is skipped, and 11 matches no
				// step, so only step 3 runs.
				m_RunSteps.Clear();
				string[] parts = runOnlySteps.Split(new char[] { ',', ';' });
				foreach (string part in parts)
				{
					try
					{
						m_RunSteps.Add(Convert.ToInt32(part));
					}
					catch
					{
						//ignore
					}
				}
			}

			try
			{
				// 1 - RecursiveFix
				if (m_RunSteps.Contains(1))
				{
					m_CurrentStep = 1;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					// The analyse completed handler accepts null arguments, so null is passed.
					// It still updates the dialog's labels and writes the log line.
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					// When step 1 finds no cycles, its fix does not run and no transaction is
					// opened for it.
					if (m_RecursiveIds.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 2 - LostItemsFix
				if (m_RunSteps.Contains(2))
				{
					// The loop ends only when an analysis returns no findings; each pass commits
					// its own transaction.
					bool bRun = true;
					m_CurrentStep = 2;
					// Kann eine verschachtelte Struktur sein, muss vielleicht mehrfach durchgeführt werden
					while (bRun)
					{
						BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
						BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
						if (m_LostBaseItemIds.Count > 0)
						{
							BackgroundWorkerFix_DoWork(null, doWorkArgs);
							BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
						}
						else
							bRun = false;
					}
				}

				// 3 Lost Properties Fix
				if (m_RunSteps.Contains(3))
				{
					m_CurrentStep = 3;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_LostPropertiesData.Count > 0 || m_LostPropertiesUsage.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 4 Invalid Properties Fix
				if (m_RunSteps.Contains(4))
				{
					m_CurrentStep = 4;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_InvalidFavoritesIds.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 5 EqualParentChild Fix
				if (m_RunSteps.Contains(5))
				{
					bool bRun = true;
					m_CurrentStep = 5;
					// Kann eine verschachtelte Struktur sein, muss vielleicht mehrfach durchgeführt werden
					while (bRun)
					{
						BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
						BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
						if (m_StandardChildEqualsStandardParentProps.Count > 0)
						{
							BackgroundWorkerFix_DoWork(null, doWorkArgs);
							BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
						}
						else
							bRun = false;
					}
				}

				// 6 MergeProperties Fix
				if (m_RunSteps.Contains(6))
				{
					// Step 6 loops the same way, with m_ItemsFoundToMerge as the stop condition.
					bool bRun = true;
					m_CurrentStep = 6;
					while (bRun)
					{
						BackgroundWorkerAnalyse_DoWork(null, new DoWorkEventArgs(Thread.CurrentThread.CurrentUICulture));
						BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
						MergePropertiesAfterCheck();
						if (m_ItemsFoundToMerge > 0)
						{
							BackgroundWorkerFix_DoWork(null, new DoWorkEventArgs(Thread.CurrentThread.CurrentUICulture));
							BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
						}
						else
							bRun = false;
					}
				}

				// 7 PersonalUsage Fix
				if (m_RunSteps.Contains(7))
				{
					m_CurrentStep = 7;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_InvalidUsageData.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 8 SecurityAssignments Fix
				if (m_RunSteps.Contains(8))
				{
					m_CurrentStep = 8;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_InvalidSecurityAssignments.Count + m_InvalidSecurityUsers.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 9 DuplicateUsage Fix
				if (m_RunSteps.Contains(9))
				{
					m_CurrentStep = 9;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_DuplicateUsageData.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

				// 10 - PropertiesItemIdFix
				if (m_RunSteps.Contains(10))
				{
					m_CurrentStep = 10;
					BackgroundWorkerAnalyse_DoWork(null, doWorkArgs);
					BackgroundWorkerAnalyse_RunWorkerCompleted(null, null);
					if (m_InvalidItemIdPropertiesData.Count + m_InvalidItemIdPropertiesUsage.Count > 0)
					{
						BackgroundWorkerFix_DoWork(null, doWorkArgs);
						BackgroundWorkerFix_RunWorkerCompleted(null, commitArgs);
					}
				}

			}
			catch (Exception ex)
			{
				// Result false makes the completion handler roll back the open transaction and
				// restore change logging.
				RunWorkerCompletedEventArgs rollbackArgs = new RunWorkerCompletedEventArgs(false, null, false);
				BackgroundWorkerFix_RunWorkerCompleted(null, rollbackArgs);

				if (!string.IsNullOrEmpty(m_OptimizerLogFile))
				{
					WriteOutputToFile(string.Format("Error in DataOptimizer on step {0} - ", m_CurrentStep) 
						+ " - " 
						+ DateTime.Now.ToShortDateString() + " " 
						+ DateTime.Now.ToShortTimeString());
					WriteOutputToFile("Error Message - " + ex.Message);
					WriteOutputToFile("Error Stacktrace - " + ex.StackTrace);
				}
				else
				{
					// Without a log file, the error goes to the application message list instead.
					MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, string.Format("Error in DataOptimizer on step {0} - ", m_CurrentStep), ex);
				}
				return false;
			}

			if (!string.IsNullOrEmpty(m_OptimizerLogFile))
				WriteOutputToFile("DataOptimizer ended successfully- "
					+ DateTime.Now.ToShortDateString() + " "
					+ DateTime.Now.ToShortTimeString());
			return true;
		}

		/// <summary>
		/// Disables the controls, then runs the current step's analysis on a worker; the completion
		/// handler re-enables them.
		/// </summary>
		private void simpleButtonAnalyse_Click(object sender, EventArgs e)
		{
			CustomizeButtons(true);
			backgroundWorkerAnalyse.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// Fired when Back or Next changes the track bar, which is read-only so those buttons are
		/// the only way to move it. Loads the new page and resets navigation.
		/// </summary>
		private void trackBarControl1_EditValueChanged(object sender, EventArgs e)
		{
			LoadCurrentStepUI();
			CustomizeButtons(false);
		}

		private void simpleButtonNext_Click(object sender, EventArgs e)
		{
			// Keeps the step within 1 to m_Steps.Count - 1, matching the track bar range.
			if (m_Steps.Count - 1 > m_CurrentStep)
			{
				m_CurrentStep++;
				trackBarControl1.EditValue = m_CurrentStep;
			}
		}

		private void simpleButtonBack_Click(object sender, EventArgs e)
		{
			if (m_CurrentStep > 1)
			{
				m_CurrentStep--;
				trackBarControl1.EditValue = m_CurrentStep;
			}
		}

		/// <summary>
		/// Runs the current step's fix on a worker, using whatever the last analysis of this step
		/// recorded.
		/// </summary>
		private void simpleButtonFix_Click(object sender, EventArgs e)
		{
			CustomizeButtons(true);
			backgroundWorkerFix.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// Disposes the designer's components container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. The track bar is read-only, starts at 1 and is labelled 1 to 10;
		/// both workers report progress and support cancellation; Close is bound as the
		/// CancelButton; the button handlers and EditValueChanged are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel3 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel4 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel5 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel6 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel7 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel8 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel9 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel10 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
			this.trackBarControl1 = new DevExpress.XtraEditors.TrackBarControl();
			this.memoEditDescription = new DevExpress.XtraEditors.MemoEdit();
			this.simpleButtonAnalyse = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonFix = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAffectedItems = new DevExpress.XtraEditors.SimpleButton();
			this.labelAnalyseDetails = new DevExpress.XtraEditors.LabelControl();
			this.labelFixDetails = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonBack = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
			this.labelTaskHeader = new DevExpress.XtraEditors.LabelControl();
			this.backgroundWorkerAnalyse = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorkerFix = new System.ComponentModel.BackgroundWorker();
			this.labelNoAdminHint = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonClose
			// 
			this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonClose.Location = new System.Drawing.Point(523, 319);
			this.simpleButtonClose.Name = "simpleButtonClose";
			this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonClose.TabIndex = 7;
			this.simpleButtonClose.Text = "Close";
			// 
			// trackBarControl1
			// 
			this.trackBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarControl1.EditValue = 1;
			this.trackBarControl1.Location = new System.Drawing.Point(12, 244);
			this.trackBarControl1.Name = "trackBarControl1";
			this.trackBarControl1.Properties.LabelAppearance.Options.UseTextOptions = true;
			this.trackBarControl1.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			trackBarLabel1.Label = "1";
			trackBarLabel1.Value = 1;
			trackBarLabel2.Label = "2";
			trackBarLabel2.Value = 2;
			trackBarLabel3.Label = "3";
			trackBarLabel3.Value = 3;
			trackBarLabel4.Label = "4";
			trackBarLabel4.Value = 4;
			trackBarLabel5.Label = "5";
			trackBarLabel5.Value = 5;
			trackBarLabel6.Label = "6";
			trackBarLabel6.Value = 6;
			trackBarLabel7.Label = "7";
			trackBarLabel7.Value = 7;
			trackBarLabel8.Label = "8";
			trackBarLabel8.Value = 8;
			trackBarLabel9.Label = "9";
			trackBarLabel9.Value = 9;
			trackBarLabel10.Label = "10";
			trackBarLabel10.Value = 10;
			this.trackBarControl1.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
			trackBarLabel1,
			trackBarLabel2,
			trackBarLabel3,
			trackBarLabel4,
			trackBarLabel5,
			trackBarLabel6,
			trackBarLabel7,
			trackBarLabel8,
			trackBarLabel9,
			trackBarLabel10});
			this.trackBarControl1.Properties.Minimum = 1;
			this.trackBarControl1.Properties.ReadOnly = true;
			this.trackBarControl1.Properties.ShowLabels = true;
			this.trackBarControl1.Properties.ShowValueToolTip = true;
			this.trackBarControl1.Size = new System.Drawing.Size(586, 72);
			this.trackBarControl1.TabIndex = 8;
			this.trackBarControl1.Value = 1;
			this.trackBarControl1.EditValueChanged += new System.EventHandler(this.trackBarControl1_EditValueChanged);
			// 
			// memoEditDescription
			// 
			this.memoEditDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.memoEditDescription.EditValue = "Detail-Description";
			this.memoEditDescription.Location = new System.Drawing.Point(12, 35);
			this.memoEditDescription.Name = "memoEditDescription";
			this.memoEditDescription.Properties.ReadOnly = true;
			this.memoEditDescription.Size = new System.Drawing.Size(586, 73);
			this.memoEditDescription.TabIndex = 10;
			// 
			// simpleButtonAnalyse
			// 
			this.simpleButtonAnalyse.Location = new System.Drawing.Point(12, 124);
			this.simpleButtonAnalyse.Name = "simpleButtonAnalyse";
			this.simpleButtonAnalyse.Size = new System.Drawing.Size(110, 23);
			this.simpleButtonAnalyse.TabIndex = 0;
			this.simpleButtonAnalyse.Text = "Analyse";
			this.simpleButtonAnalyse.Click += new System.EventHandler(this.simpleButtonAnalyse_Click);
			// 
			// simpleButtonFix
			// 
			this.simpleButtonFix.Location = new System.Drawing.Point(12, 182);
			this.simpleButtonFix.Name = "simpleButtonFix";
			this.simpleButtonFix.Size = new System.Drawing.Size(110, 23);
			this.simpleButtonFix.TabIndex = 2;
			this.simpleButtonFix.Text = "Fix";
			this.simpleButtonFix.Click += new System.EventHandler(this.simpleButtonFix_Click);
			// 
			// simpleButtonAffectedItems
			// 
			this.simpleButtonAffectedItems.Location = new System.Drawing.Point(12, 153);
			this.simpleButtonAffectedItems.Name = "simpleButtonAffectedItems";
			this.simpleButtonAffectedItems.Size = new System.Drawing.Size(110, 23);
			this.simpleButtonAffectedItems.TabIndex = 1;
			this.simpleButtonAffectedItems.Text = "Affected Items";
			this.simpleButtonAffectedItems.Click += new System.EventHandler(this.simpleButtonAffectedItems_Click);
			// 
			// labelAnalyseDetails
			// 
			this.labelAnalyseDetails.Appearance.Options.UseTextOptions = true;
			this.labelAnalyseDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelAnalyseDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelAnalyseDetails.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelAnalyseDetails.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelAnalyseDetails.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
			this.labelAnalyseDetails.Location = new System.Drawing.Point(135, 122);
			this.labelAnalyseDetails.Name = "labelAnalyseDetails";
			this.labelAnalyseDetails.Size = new System.Drawing.Size(463, 47);
			this.labelAnalyseDetails.TabIndex = 3;
			this.labelAnalyseDetails.Text = "Analyse item 1 of 1000";
			// 
			// labelFixDetails
			// 
			this.labelFixDetails.Appearance.Options.UseTextOptions = true;
			this.labelFixDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelFixDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelFixDetails.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelFixDetails.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelFixDetails.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
			this.labelFixDetails.Location = new System.Drawing.Point(135, 171);
			this.labelFixDetails.Name = "labelFixDetails";
			this.labelFixDetails.Size = new System.Drawing.Size(463, 41);
			this.labelFixDetails.TabIndex = 4;
			this.labelFixDetails.Text = "Fixing item 1 of 1000";
			// 
			// simpleButtonBack
			// 
			this.simpleButtonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonBack.Location = new System.Drawing.Point(12, 319);
			this.simpleButtonBack.Name = "simpleButtonBack";
			this.simpleButtonBack.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonBack.TabIndex = 5;
			this.simpleButtonBack.Text = "Back";
			this.simpleButtonBack.Click += new System.EventHandler(this.simpleButtonBack_Click);
			// 
			// simpleButtonNext
			// 
			this.simpleButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonNext.Location = new System.Drawing.Point(93, 319);
			this.simpleButtonNext.Name = "simpleButtonNext";
			this.simpleButtonNext.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonNext.TabIndex = 6;
			this.simpleButtonNext.Text = "Next";
			this.simpleButtonNext.Click += new System.EventHandler(this.simpleButtonNext_Click);
			// 
			// labelTaskHeader
			// 
			this.labelTaskHeader.Appearance.FontSizeDelta = 1;
			this.labelTaskHeader.Appearance.ForeColor = System.Drawing.SystemColors.Highlight;
			this.labelTaskHeader.Appearance.Options.UseFont = true;
			this.labelTaskHeader.Appearance.Options.UseForeColor = true;
			this.labelTaskHeader.Location = new System.Drawing.Point(12, 12);
			this.labelTaskHeader.Name = "labelTaskHeader";
			this.labelTaskHeader.Size = new System.Drawing.Size(89, 14);
			this.labelTaskHeader.TabIndex = 9;
			this.labelTaskHeader.Text = "Task-Description";
			// 
			// backgroundWorkerAnalyse
			// 
			this.backgroundWorkerAnalyse.WorkerReportsProgress = true;
			this.backgroundWorkerAnalyse.WorkerSupportsCancellation = true;
			// 
			// backgroundWorkerFix
			// 
			this.backgroundWorkerFix.WorkerReportsProgress = true;
			this.backgroundWorkerFix.WorkerSupportsCancellation = true;
			// 
			// labelNoAdminHint
			// 
			this.labelNoAdminHint.AllowHtmlString = true;
			this.labelNoAdminHint.Appearance.FontStyleDelta = System.Drawing.FontStyle.Italic;
			this.labelNoAdminHint.Appearance.Options.UseFont = true;
			this.labelNoAdminHint.Location = new System.Drawing.Point(15, 219);
			this.labelNoAdminHint.Name = "labelNoAdminHint";
			this.labelNoAdminHint.Size = new System.Drawing.Size(68, 13);
			this.labelNoAdminHint.TabIndex = 11;
			this.labelNoAdminHint.Text = "No Admin hint";
			// 
			// DataOptimizerDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonClose;
			this.ClientSize = new System.Drawing.Size(610, 354);
			this.Controls.Add(this.labelNoAdminHint);
			this.Controls.Add(this.labelTaskHeader);
			this.Controls.Add(this.simpleButtonNext);
			this.Controls.Add(this.simpleButtonBack);
			this.Controls.Add(this.labelFixDetails);
			this.Controls.Add(this.labelAnalyseDetails);
			this.Controls.Add(this.simpleButtonAffectedItems);
			this.Controls.Add(this.simpleButtonFix);
			this.Controls.Add(this.simpleButtonAnalyse);
			this.Controls.Add(this.memoEditDescription);
			this.Controls.Add(this.trackBarControl1);
			this.Controls.Add(this.simpleButtonClose);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(2, 385);
			this.Name = "DataOptimizerDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DataOptimizerDialog";
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
