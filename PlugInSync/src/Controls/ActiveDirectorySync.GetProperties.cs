using System;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors.Controls;
using PlugInSync.DataObjects;

namespace PlugInSync.Controls
{
	public partial class ActiveDirectorySync
	{
		/// <summary>
		/// Reads the editors into m_Properties (the reverse of SetProperties) and returns it.
		/// </summary>
		private ActiveDirectoryProperties GetProperties()
		{
			if ( m_Properties == null )
			{
				m_Properties = new ActiveDirectoryProperties();
			}

			m_Properties.OU = buttonEditOU.Text;
			m_Properties.ExcludeOU = buttonEditExcludeOU.Text;
			m_Properties.CompareField = (ActiveDirectoryProperties.SyncField) comboBoxEditCompare.SelectedIndex;
			m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions) comboBoxEditDeleteObjects.SelectedIndex;
			m_Properties.NameMapping = (ActiveDirectoryProperties.SyncNameMapping) comboBoxEditNameMapping.SelectedIndex;
			m_Properties.SyncType = (ActiveDirectoryProperties.ADSyncType) comboBoxEditSyncType.SelectedIndex;
			m_Properties.SyncOnlyOSType = (ActiveDirectoryProperties.SyncOSType) comboBoxEditOSType.SelectedIndex;

			m_Properties.IncludeStructure = checkEditStructure.Checked;
			m_Properties.FlatSync = checkEditFlat.Checked;
			m_Properties.NoDescription = checkEditNoDescription.Checked;
			m_Properties.NoDestination = checkEditNoDestination.Checked;
			m_Properties.CreateRootNode = checkEditCreateRootNode.Checked;
			m_Properties.IgnoreDestination = checkEditIgnoreDestinationStructure.Checked;
			m_Properties.SyncDeactivatedObjects = checkEditSyncDeactivated.Checked;
			m_Properties.UseSsl = checkEditUseSsl.Checked;

			m_Properties.SingleOU = radioGroupSingleOU.EditValue is bool && (bool) radioGroupSingleOU.EditValue;

			// The credentials popup holds the chosen credentials item (the picker takes a stored id as its item).
			if ( popupContainerEditCreds.EditValue is IBaseItem )
			{
				m_Properties.CredentialsId = ( (IBaseItem) popupContainerEditCreds.EditValue ).ItemId;
			}
			else
			{
				m_Properties.CredentialsId = Guid.Empty;
			}

			if ( imageComboBoxEditProtocol.SelectedItem is ImageComboBoxItem && ( (ImageComboBoxItem) imageComboBoxEditProtocol.SelectedItem ).Value is IConnectionProtocol )
			{
				m_Properties.Protocol = ( (IConnectionProtocol) ( (ImageComboBoxItem) imageComboBoxEditProtocol.SelectedItem ).Value ).Protocol;
			}

			m_Properties.Custom1 = comboBoxEditCustom1.Text;
			m_Properties.Custom2 = comboBoxEditCustom2.Text;
			m_Properties.Custom3 = comboBoxEditCustom3.Text;

			m_Properties.LastSync = m_LastSynced;

			return m_Properties;
		}
	}
}
