/*
 * Runs a power action on the virtual machine behind each connection in a list, and resolves the
 * settings that action needs. It follows the same per-connection path as the Hyper-V helper: build
 * the environment, connect, find the machine by ExternalId, run the action, then log the change or
 * report the error. It differs in a few ways. StartVM is not confirmed, and RebootVM is an extra
 * action. Credentials can come from the host's access properties instead of its sync properties,
 * and no wait cursor is set.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors;
using PlugInVMware.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.cysaNex.vVM;
using prileno.cysaNex;

namespace PlugInVMware.Helper
{
	/// <summary>
	/// Every member is static; the stored properties are read anew on each call.
	/// </summary>
	public class VMwareActionHelper
	{

		/// <summary>
		/// Start needs no confirmation here, unlike the Hyper-V path, which asks for every action.
		/// Each connection gets its own environment, which is disposed in finally.
		/// </summary>
		public static void EsxStartAction(List<Guid> connectionIds, EsxActionTypes action)
		{
			// The && short-circuits, so for StartVM no box is shown; for any other action, any
			// answer but Yes returns before a connection is touched.
			if (action != EsxActionTypes.StartVM && DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.EsxAction_AreYouSure, GetEsxActionText(action)), ProgramName.Fullname, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
				return;

			foreach (Guid connectionId in connectionIds)
			{
				// This is created outside the try so finally disposes it on every path, including
				// the continue statements below.
				ESXEnvironment esxEnv = new ESXEnvironment();

				try
				{
					prileno.cysaNex.VirtualEnvironment virtualEnvironment = GetVirtualEnvironment(connectionId);

					// This continues, so a connection without usable credentials is skipped
					// and the rest of the batch still runs.
					if (virtualEnvironment == null)
						continue;

					// The environment must be connected before GetVirtualMachineOrTemplate can use
					// it.
					esxEnv.ConnectEnvironment(virtualEnvironment);
					IBaseItem connectionItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId);

					prileno.cysaNex.VirtualMachine virtualMachine = esxEnv.GetVirtualMachineOrTemplate(connectionItem.ExternalId, false);

					// If action matches no case, this stays at its default and commandText stays
					// empty.
					prileno.cysaNex.VEFunctionsResult answer = default(prileno.cysaNex.VEFunctionsResult);

					string commandText = string.Empty;

					if (virtualMachine == null)
					{
						MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.ErrorExecutingCommandHeader, string.Format(Properties.Resources.ErrorExecutingCommandNotAvailable, connectionItem.Text));
						continue;
					}

					// Only StartVM passes an extra argument (true); RebootVM maps to
					// GuestSystemReboot.
					switch (action)
					{
						case EsxActionTypes.PauseVM:
							commandText = "PauseVM";
							answer = esxEnv.PauseVM(virtualMachine);
							break;
						case EsxActionTypes.ResetVM:
							commandText = "ResetVM";
							answer = esxEnv.ResetVM(virtualMachine);
							break;
						case EsxActionTypes.RebootVM:
							commandText = "RebootVM";
							answer = esxEnv.GuestSystemReboot(virtualMachine);
							break;
						case EsxActionTypes.ShutdownVM:
							commandText = "ShutdownVM";
							answer = esxEnv.GuestSystemShutdown(virtualMachine);
							break;
						case EsxActionTypes.StartVM:
							commandText = "StartVM";
							answer = esxEnv.StartVM(virtualMachine, true);
							break;
						case EsxActionTypes.StopVM:
							commandText = "StoptVM";
							answer = esxEnv.StopVM(virtualMachine);
							break;
					}

					// A result other than Complete is reported by its enum name; Complete adds a
					// change-log entry naming the machine.
					if (answer != prileno.cysaNex.VEFunctionsResult.Complete)
						MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, string.Format(Properties.Resources.EsxActionFailed, answer.ToString()));
					else
						CloudAdminCommon.Access.DataAccessor.AddChangeLogItem(connectionId, connectionItem.Text, commandText, new List<string>() { virtualMachine.Name });
				}
				catch (System.Exception ex)
				{
					// Any exception for this connection is reported, and the loop continues with
					// the next one.
					MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.ErrorExecutingCommandHeader, ex);
				}
				finally
				{
					esxEnv.Dispose();
				}
			}
		}

		/// <summary>
		/// Deserializes the VMware_Folder_Sync XML stored on the host item under FolderConnections.
		/// </summary>
		public static EsxSyncProperties GetEsxEnvironmentParameter(Guid itemId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId), CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, NodeRolePropertyIds.VMware_Folder_Sync);
			return (EsxSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(EsxSyncProperties), xmlString);
		}

		/// <summary>
		/// Deserializes the VMware_Folder_Access XML from the same host item; GetVirtualEnvironment
		/// uses it to choose credentials.
		/// </summary>
		public static EsxAccessProperties GetEsxAccessParameter(Guid itemId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId), CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, NodeRolePropertyIds.VMware_Folder_Access);
			return (EsxAccessProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(EsxAccessProperties), xmlString);
		}

		/// <summary>
		/// Returns the EsxHostId from the connection's stored properties, or Guid.Empty when none
		/// are stored.
		/// </summary>
		public static Guid GetEsxEnvironmentIdFromConnection(Guid connectionId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId), CloudAdminAPI.BaseIds.NodeTypeIds.Connection, NodeRolePropertyIds.VMware_Connection);

			if (!string.IsNullOrEmpty(xmlString))
			{
				EsxMachineProperties connectionParam = (EsxMachineProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(EsxMachineProperties), xmlString);
				return connectionParam.EsxHostId;
			}

			return Guid.Empty;
		}

		public static prileno.cysaNex.VirtualEnvironment GetVirtualEnvironment(Guid connectionId)
		{
			CloudAdminAPI.Interfaces.IBaseItem connectionItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId);
			Guid hostId = GetEsxEnvironmentIdFromConnection(connectionId);

			// Both property sets are read from the same host id.
			EsxSyncProperties item = GetEsxEnvironmentParameter(hostId);
			EsxAccessProperties itemAccess = GetEsxAccessParameter(hostId);

			prileno.cysaNex.VirtualEnvironment veProp = new prileno.cysaNex.VirtualEnvironment();
			ESXEnvironment esxEnv = new ESXEnvironment(veProp);

			Guid credId = Guid.Empty;

			// Access properties win when present with UseSyncCreds false; otherwise the sync
			// CredId is used. For example, access properties with UseSyncCreds true fall through
			// to the sync record, and with neither present Guid.Empty is looked up.
			if (itemAccess != null && itemAccess.UseSyncCreds == false)
				credId = itemAccess.CredId;
			else if (item != null)
				credId = item.CredId;

			CredentialsParameter credentials = StandardItemHelper.GetCredentials(credId);

			// Missing credentials, properties or base item, or an always-prompt setting, give a
			// warning and a null result, which EsxStartAction skips.
			if (credentials == null || credentials.CredentialsProperties == null || credentials.BaseItem == null || credentials.CredentialsProperties.AlwaysPromptForPassword)
			{
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, Properties.Resources.EsxConsoleControl_Message_NoValidCreds);
				return null;
			}

			// The server address always comes from the sync record's EsxHost, even when the
			// credentials come from the access properties.
			veProp.ServerAddress = item.EsxHost;

			// With a domain, e.g. CORP and user admin, the user name becomes CORP\admin.
			if (string.IsNullOrEmpty(credentials.CredentialsProperties.Domain))
				veProp.Username = credentials.CredentialsProperties.Username;
			else
				veProp.Username = credentials.CredentialsProperties.Domain + @"\" + credentials.CredentialsProperties.Username;

			veProp.Password = prileno.vSIT2.vSecureIT2.GetClearTextPassword(credentials.CredentialsProperties.Password);

			return veProp;
		}

		/// <summary>
		/// Maps each action to its menu-item resource text for the confirmation prompt; an
		/// unmatched action gives an empty string.
		/// </summary>
		public static string GetEsxActionText(EsxActionTypes action)
		{
			switch (action)
			{
				case EsxActionTypes.PauseVM:
					return Properties.Resources.MenuItem_EsxPause;
				case EsxActionTypes.RebootVM:
					return Properties.Resources.MenuItem_EsxReboot;
				case EsxActionTypes.ShutdownVM:
					return Properties.Resources.MenuItem_EsxShutdown;
				case EsxActionTypes.StartVM:
					return Properties.Resources.MenuItem_EsxStart;
				case EsxActionTypes.StopVM:
					return Properties.Resources.MenuItem_EsxStop;
				case EsxActionTypes.ResetVM:
					return Properties.Resources.MenuItem_EsxReset;
			}

			return string.Empty;
		}

	}
}
