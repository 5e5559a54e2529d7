/*
 * Opens the browser console of an ESX virtual machine. Connect resolves the machine's virtual
 * environment and looks the machine up by the item's external id. It then acquires a WebMKS ticket
 * and hands the server address, the ticket and the machine identifier to ESXConsoleHtmlControl.
 * The ESX session serves only that lookup and is disposed right after. The other members forward
 * to the console control and do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using PlugInVMware.DataObjects;
using PlugInVMware.Helper;
using prileno.cysaNex.vVM;
using prileno.cysaNex.vVM.Frontend;

namespace PlugInVMware.Controls
{
    /// <summary>
    /// The console of a synced ESX virtual machine: a WebMKS ticket from the machine's host folder
    /// server, shown in the HTML console of the browser the VMware settings select.
    /// </summary>
    public class EsxConsoleControl : UserControl, IClientControl
    {
        /// <summary>
        /// Stays null until Connect gets past the machine lookup; while it is null the other
        /// members do nothing and the size properties read 0.
        /// </summary>
        private ESXConsoleHtmlControl m_Console;

        public event ClientEventHandlerDelegate OnConnected;
        public event ClientEventHandlerDelegate OnDisconnected;
        public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
        public event ClientEventHandlerDelegate OnRequestGoFullScreen;
        public event ClientEventHandlerDelegate OnRequestContainerMinimize;
        public event ClientEventHandlerDelegate OnConfirmClose;

        public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            // Posts its own message when the host folder has no usable credentials.
            prileno.cysaNex.VirtualEnvironment environment = VMwareActionHelper.GetVirtualEnvironment(connParams.BaseItem.ItemId);
            if (environment == null)
                return false;

            // Both the server address and the machine's external id are needed before the machine
            // can be looked up.
            if (string.IsNullOrEmpty(environment.ServerAddress) || string.IsNullOrEmpty(connParams.BaseItem.ExternalId))
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, global::PlugInVMware.Properties.Resources.EsxConsoleControl_Message_NoValidEsxData);
                return false;
            }

            ESXEnvironment esxEnv = new ESXEnvironment(environment);
            try
            {
                prileno.cysaNex.VirtualMachine virtualMachine = esxEnv.GetVirtualMachineOrTemplate(connParams.BaseItem.ExternalId, false);
                if (virtualMachine == null)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, global::PlugInVMware.Properties.Resources.ErrorExecutingCommandHeader, string.Format(global::PlugInVMware.Properties.Resources.ErrorExecutingCommandNotAvailable, connParams.BaseItem.Text));
                    return false;
                }

                VMwareSettings settings = VMwareConfigDataAccessor.VMwareSettings;
                // Browser choice and certificate handling come from the global VMware settings,
                // read anew at each connect.
                m_Console = new ESXConsoleHtmlControl(settings.Browser, settings.IgnoreCertificates);
                m_Console.vSphereClientVersion = esxEnv.ServerVersion;
                // The ticket is acquired while esxEnv is still open; the finally below disposes it
                // right after, on failure as well.
                m_Console.Connect(environment.ServerAddress, esxEnv.AcquireWebMksTicket(virtualMachine), virtualMachine.Identifier, this);
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, global::PlugInVMware.Properties.Resources.ErrorLoadingConsoleControl, ex);
                return false;
            }
            finally
            {
                esxEnv.Dispose();
            }

            // Raised only after a successful Connect; every failing path returns false without it.
            OnConnected?.Invoke();
            return true;
        }

        public void Disconnect()
        {
            if (m_Console != null)
                m_Console.Disconnect();
            // Raised even when no console was ever created.
            OnDisconnected?.Invoke();
        }

        public void FullScreen()
        {
            if (m_Console != null)
                m_Console.SetFullScreen(true);
        }

        public void LeaveFullScreen()
        {
            if (m_Console != null)
                m_Console.SetFullScreen(false);
        }

        public int DesktopWidth
        {
            get { return m_Console == null ? 0 : m_Console.ScreenWidth; }
        }

        public int DesktopHeight
        {
            get { return m_Console == null ? 0 : m_Console.ScreenHeight; }
        }

        /// <summary>
        /// The console page scales the remote screen to the control.
        /// </summary>
        public bool SizeAdjusted
        {
            get { return m_Console != null; }
        }

        /// <summary>
        /// Each call creates a new button on the given manager; the bar button and the context menu
        /// item both go through the same SendCtrlAltDel handler.
        /// </summary>
        public List<BarItem> GetAdministrationBarItems(BarManager barManager)
        {
            BarButtonItem sendCtrlAltDel = new BarButtonItem(barManager, global::PlugInVMware.Properties.Resources.Connection_MenuExtension_SendCtrlAltDel);
            sendCtrlAltDel.ItemClick += (sender, e) => SendCtrlAltDel(sender, e);
            return new List<BarItem>() { sendCtrlAltDel };
        }

        public List<DXMenuItem> AdministrationContextMenuItems
        {
            get { return new List<DXMenuItem>() { new DXMenuItem(global::PlugInVMware.Properties.Resources.Connection_MenuExtension_SendCtrlAltDel, SendCtrlAltDel) }; }
        }

        private void SendCtrlAltDel(object sender, EventArgs e)
        {
            if (m_Console != null)
                m_Console.SendControlAltDelete();
        }
    }
}
