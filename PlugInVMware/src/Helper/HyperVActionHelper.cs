/*
 * Runs a confirmed power action (pause, reset, shutdown, start or stop) on the virtual machine
 * behind each connection in a list, and resolves the settings that action needs. StartAction asks
 * once, then for each connection calls GetVirtualEnvironment. That method chains
 * GetHyperVEnvironmentIdFromConnection and GetHyperVEnvironmentParameter to reach the host record
 * stored in the XML properties, and builds the server address, user name and clear-text password
 * from that host's credentials. The environment is then connected, the machine is found by the
 * connection item's ExternalId, and the result goes either to an error message or to the change
 * log. GetHyperVActionText supplies the action name shown in the prompt.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using PlugInVMware.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PlugInVMware.Helper
{
	/// <summary>
	/// Every member is static and reads the stored properties through DataAccessor on each call, so
	/// nothing is kept between calls.
	/// </summary>
	public class HyperVActionHelper
	{
		/// <summary>
		/// Asks once for the whole list, then handles each connection on its own. A failure on one
		/// machine is reported and the loop moves on.
		/// </summary>
		public static void StartAction(List<Guid> connectionIds, HyperVActionTypes action)
		{
			// Every action, the hard reset too, goes ahead only after an explicit Yes.
			System.Windows.Forms.DialogResult answer = DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.EsxAction_AreYouSure, GetHyperVActionText(action)), ProgramName.Fullname, System.Windows.Forms.MessageBoxButtons.YesNo);

			if (answer != System.Windows.Forms.DialogResult.Yes)
				return;

			foreach (Guid connectionId in connectionIds)
			{
				// This is created outside the try so finally can always dispose it; a continue
				// inside the try still runs finally, so skipped connections also release it and
				// reset the cursor.
				prileno.cysaNex.vMSH.MSHEnvironment hypervEnv = new prileno.cysaNex.vMSH.MSHEnvironment();
				try
				{
					// The wait cursor is set per connection and put back to Default in finally.
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					prileno.cysaNex.VirtualEnvironment hyperVProps = GetVirtualEnvironment(connectionId);

					// This continues, so a connection without usable credentials is skipped and
					// the remaining connections in the list are still processed. The
					// missing-credentials warning has already been posted by GetVirtualEnvironment.
					if (hyperVProps == null)
						continue;

					// The environment must be connected before the machine lookup below can use
					// it.
					hypervEnv.ConnectEnvironment4Job(hyperVProps);
					CloudAdminAPI.Interfaces.IBaseItem connectionItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId);

					// The machine is located by the ExternalId of the connection's base item.
					prileno.cysaNex.VirtualMachine virtualMachine = hypervEnv.GetVirtualMachineOrTemplate(connectionItem.ExternalId, false);

					// If action matches none of the cases, this keeps its default value and
					// commandText stays empty.
					prileno.cysaNex.VEFunctionsResult answerCommand = default(prileno.cysaNex.VEFunctionsResult);

					string commandText = string.Empty;
					if (virtualMachine == null)
					{
						MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.ErrorExecutingCommandHeader, string.Format(Properties.Resources.ErrorExecutingCommandNotAvailable, connectionItem.Text));
						continue;
					}

					// commandText is the label written to the change log on success.
					switch (action)
					{
						case HyperVActionTypes.PauseVM:
							commandText = "PauseVM";
							answerCommand = hypervEnv.PauseVM(virtualMachine, false);
							break;
						case HyperVActionTypes.ResetVM:
							commandText = "ResetVM";
							answerCommand = hypervEnv.ResetVM(virtualMachine, false);
							break;
						case HyperVActionTypes.ShutdownVM:
							commandText = "ShutdownVM";
							answerCommand = hypervEnv.GuestSystemShutdown(virtualMachine, false);
							break;
						case HyperVActionTypes.StartVM:
							commandText = "StartVM";
							answerCommand = hypervEnv.StartVM(virtualMachine, false);
							break;
						case HyperVActionTypes.StopVM:
							commandText = "StopVM";
							answerCommand = hypervEnv.StopVM(virtualMachine, false);
							break;
					}

					// Any result other than Complete is reported by its enum name; only Complete
					// adds a change-log entry naming the machine.
					if (answerCommand != prileno.cysaNex.VEFunctionsResult.Complete)
						MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, string.Format(Properties.Resources.HyperVActionFailed, answerCommand.ToString()));
					else
						CloudAdminCommon.Access.DataAccessor.AddChangeLogItem(connectionId, connectionItem.Text, commandText, new System.Collections.Generic.List<string>() { virtualMachine.Name });
				}
				catch (System.Exception ex)
				{
					// Errors from connecting, lookup or the action itself are reported, and the
					// loop goes on with the next connection.
					MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.ErrorExecutingCommandHeader, ex);
				}
				finally
				{
					hypervEnv.Dispose();
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Reads the sync properties XML stored on the item under FolderConnections and
		/// deserializes it; GetVirtualEnvironment treats a null result as having no credentials.
		/// </summary>
		public static HyperVSyncProperties GetHyperVEnvironmentParameter(Guid itemId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId), CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections, NodeRolePropertyIds.HyperV_Folder_Sync);
			return (HyperVSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(HyperVSyncProperties), xmlString);
		}

		/// <summary>
		/// Returns the HyperVHostId from the connection's stored properties, or Guid.Empty when
		/// none are stored; that id is what GetHyperVEnvironmentParameter is looked up with.
		/// </summary>
		public static Guid GetHyperVEnvironmentIdFromConnection(Guid connectionId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId), CloudAdminAPI.BaseIds.NodeTypeIds.Connection, NodeRolePropertyIds.HyperV_Connection);

			if (!string.IsNullOrEmpty(xmlString))
			{
				HyperVMachineProperties connectionParam = (HyperVMachineProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(HyperVMachineProperties), xmlString);
				return connectionParam.HyperVHostId;
			}

			return Guid.Empty;
		}

		/// <summary>
		/// Reads the same connection XML as GetHyperVEnvironmentIdFromConnection but returns
		/// HyperVRealHost, or an empty string when nothing is stored.
		/// </summary>
		public static string GetHyperVHostFromConnection(Guid connectionId)
		{
			string xmlString = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId), CloudAdminAPI.BaseIds.NodeTypeIds.Connection, NodeRolePropertyIds.HyperV_Connection);

			if (!string.IsNullOrEmpty(xmlString))
			{
				HyperVMachineProperties connectionParam = (HyperVMachineProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(HyperVMachineProperties), xmlString);
				return connectionParam.HyperVRealHost;
			}

			return string.Empty;
		}



		/// <summary>
		/// Returns null after posting a warning when the credentials are missing, lack properties
		/// or a base item, or are set to always prompt for the password; otherwise it returns a
		/// filled VirtualEnvironment.
		/// </summary>
		public static prileno.cysaNex.VirtualEnvironment GetVirtualEnvironment(Guid connectionId)
		{
			CloudAdminAPI.Interfaces.IBaseItem connectionItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(connectionId);
			HyperVSyncProperties item = GetHyperVEnvironmentParameter(GetHyperVEnvironmentIdFromConnection(connectionId));

			prileno.cysaNex.VirtualEnvironment veProp = new prileno.cysaNex.VirtualEnvironment();
			prileno.cysaNex.vMSH.MSHEnvironment hypervEnv = new prileno.cysaNex.vMSH.MSHEnvironment(veProp);

			CredentialsParameter credentials = null;

			// Without sync properties credentials stays null, so the check below returns null.
			if (item != null)
				credentials = StandardItemHelper.GetCredentials(item.CredId);

			if (credentials == null || credentials.CredentialsProperties == null || credentials.BaseItem == null || credentials.CredentialsProperties.AlwaysPromptForPassword)
			{
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, Properties.Resources.EsxConsoleControl_Message_NoValidCreds);
				return null;
			}

			// The address comes from the host's sync record (HyperVHost), not from the
			// connection's HyperVRealHost.
			veProp.ServerAddress = item.HyperVHost;

			// With a domain the name is joined with a backslash, e.g. domain CORP and user admin
			// give CORP\admin.
			if (string.IsNullOrEmpty(credentials.CredentialsProperties.Domain))
				veProp.Username = credentials.CredentialsProperties.Username;
			else
				veProp.Username = credentials.CredentialsProperties.Domain + "\\" + credentials.CredentialsProperties.Username;

			// The stored password is turned into clear text by GetClearTextPassword before it is
			// handed to the environment.
			veProp.Password = prileno.vSIT2.vSecureIT2.GetClearTextPassword(credentials.CredentialsProperties.Password);

			return veProp;
		}



		/// <summary>
		/// Maps each action to its menu-item resource text, which also fills the confirmation
		/// prompt; an unmatched action gives an empty string.
		/// </summary>
		public static string GetHyperVActionText(HyperVActionTypes action)
		{
			switch (action)
			{
				case HyperVActionTypes.PauseVM:
					return Properties.Resources.MenuItem_EsxPause;
				case HyperVActionTypes.ShutdownVM:
					return Properties.Resources.MenuItem_EsxShutdown;
				case HyperVActionTypes.StopVM:
					return Properties.Resources.MenuItem_EsxStop;
				case HyperVActionTypes.StartVM:
					return Properties.Resources.MenuItem_EsxStart;
				case HyperVActionTypes.ResetVM:
					return Properties.Resources.MenuItem_EsxReset;
			}

			return string.Empty;
		}
	}
}
