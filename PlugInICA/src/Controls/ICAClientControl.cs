using System;
using System.Windows.Forms;

using AxWFICALib;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using WFICALib;

using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminResources;
using prileno.vSIT2;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;

using PlugInICA.DataObjects;

namespace PlugInICA.Controls
{
    /// <summary>
    /// Control for embedding the <see cref="AxICAClient"/> into the Cloud Client.
    /// </summary>
    public partial class ICAClientControl : System.Windows.Forms.UserControl, IClientControl, IClientControlReconnect, IClientControlReconnectSetCreds
    {
        #region private
        #region privateFields

        /// <summary>
        /// If this is true, the ConnectionWindow will be closed on Disconnect of the RDP connection.
        /// This may be deactivated for autoreconnection after network down / up.
        /// </summary>
        private bool m_CloseOnDisconnect = true;

        /// <summary>
        /// The connection parameter for the ICA connection.
        /// </summary>
        private ConnectionParameter m_ConnParams;

        /// <summary>
        /// The credentials for the connection.
        /// </summary>
        private CredentialsParameter m_CredParams = null;

        /// <summary>
        /// Indicates if the size was adjusted to the max resolution. This is used if
        /// the local monitor is bigger than the remote.
        /// </summary>
        private bool m_SizeAdjusted;

        /// <summary>
        /// Defines if the ICA window is created at a position of existing ICA windows.
        /// One window will be in fullscreenmode, this is false,
        /// all other windows need to be connected at the position of the others.
        /// </summary>
        private bool m_ConnectUsingExistingPosition;
        #endregion

        #region Administration specific

        private BarSubItem btnIca = new BarSubItem();
        private BarCheckItem btnIcaSmartSizing;

        private void CreateMenuItems(BarManager barManager)
        {
            btnIcaSmartSizing = new BarCheckItem(barManager);
            btnIcaSmartSizing.Name = "btnIcaSmartSizing";
            btnIcaSmartSizing.Caption = global::PlugInICA.Properties.Resources.Connection_MenuExtension_SmartSizing;
            btnIcaSmartSizing.CheckedChanged += new ItemClickEventHandler(btnIcaSmartSizing_Click);
            
            btnIca.Name = "btnIca";
            btnIca.ImageOptions.SvgImage = SvgImages.Protocol_Ica;
            btnIca.Caption = "ICA";
            btnIca.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnIca.ItemLinks.Add(btnIcaSmartSizing);

        }

        /// <summary>
        /// Smartsizing is the corresponding setting to autoscale - there has to be done a click to change both settings
        /// Prevent this loop by setting a bool, if the click was done by setting the value in code.
        /// </summary>
        private bool SetSmartSizingByCode = false;
        /// <summary>
        /// Both the bar item and the context menu item call this. The flag guards against re-entry,
        /// because setting Checked raises CheckedChanged again. Without it, the handler would
        /// toggle SmartSize back.
        /// </summary>
        private void btnIcaSmartSizing_Click(object sender, System.EventArgs e)
        {
            if (this.SetSmartSizingByCode)
            {
                return;
            }
            else
            {
                // The flag has to be set before Checked is assigned, because that assignment fires
                // this handler again.
                this.SetSmartSizingByCode = true;
                SmartSize = !SmartSize;
                btnIcaSmartSizing.Checked = this.SmartSize;
                this.SetSmartSizingByCode = false;
            }
        }

        /// <summary>
        /// Returns a list of the BarItems for the given BarManager.
        /// </summary>
        /// <param name="barManager">The BarManager to add the Buttons to.</param>
        /// <returns>List of BarItems</returns>
        public System.Collections.Generic.List<BarItem> GetAdministrationBarItems(BarManager barManager)
        {
            // Each call builds a new check item for the given manager and adds it to the same
            // btnIca. Repeated calls therefore add further links.
            CreateMenuItems(barManager);
            return new System.Collections.Generic.List<BarItem> {btnIca};
        }

        /// <summary>
        /// Returns the context-menu items for the Administration form.
        /// </summary>
        public System.Collections.Generic.List<DXMenuItem> AdministrationContextMenuItems
        {
            get
            {
                System.Collections.Generic.List<DXMenuItem> retSet = new System.Collections.Generic.List<DXMenuItem>();

                DXSubMenuItem menuItemICA = new DXSubMenuItem("ICA");
                menuItemICA.ImageOptions.SvgImage = SvgImages.Protocol_Ica;
                // A new menu is built on every get. Its check state is copied from the bar item,
                // so CreateMenuItems must already have run through GetAdministrationBarItems, or
                // btnIcaSmartSizing is null.
                DXMenuCheckItem icaSmartsizingItem = new DXMenuCheckItem(global::PlugInICA.Properties.Resources.Connection_MenuExtension_SmartSizing, this.btnIcaSmartSizing.Checked);
                icaSmartsizingItem.CheckedChanged += new System.EventHandler(btnIcaSmartSizing_Click);
                menuItemICA.Items.Add(icaSmartsizingItem);
                retSet.Add(menuItemICA);

                return retSet;
            }

        }

        #endregion

        #endregion //private

        /// <summary>
        /// Constructor of the ICAClientControl.
        /// </summary>
        public ICAClientControl()
        {
            InitializeICAClient();
        }

        public static string GetVersion()
        { 
            // Creates a throwaway control only to read ClientVersion. Any failure yields null,
            // which InitializeICAClient treats as "client not installed".
            MyAxICAClient icaCtrl = null;
            try
            {
                icaCtrl = new MyAxICAClient();
                icaCtrl.BeginInit();
                InitICAHelper(icaCtrl);
                icaCtrl.EndInit();
                return icaCtrl.ClientVersion;
            }
            catch(Exception)
            {
                //since ICA 11.4
                //ICA_Helper will throw an exception AGAIN - but its okay
            }
            finally
            {
                // The temporary control is disposed on every path, including the early return of
                // the version string.
                if (icaCtrl != null)
                {
                    icaCtrl.Dispose();
                }
            }

            return null;
        }
        public bool SmartSize
        {
            get
            {
                return axICAClient.AutoScale;
            }

            set
            {
                axICAClient.AutoScale = value;
            }
        }

        #region Private Methods

        private void InitializeICAClient()
        {
            try
            {
                string icaVersion = GetVersion();

                if (icaVersion == null)
                {
                    throw new ProtocolNotFoundException(String.Format(global::PlugInICA.Properties.Resources.VersionUnsupported_Error,icaVersion) , ConnectionProtocols.ICA);
                }

                // For example "10.200.1" splits into "10", "200" and "1". Major 9, or major 10
                // with minor below 200, is rejected. Fewer than two parts skips the check, and a
                // non-numeric part makes Convert.ToInt32 throw, which the general catch below
                // absorbs.
                string[] minorVersionParts = icaVersion.Split(new string[] { ".", } , StringSplitOptions.RemoveEmptyEntries);
                if (minorVersionParts != null && minorVersionParts.Length >= 2)
                {
                    if (Convert.ToInt32(minorVersionParts[0]) < 10 || (Convert.ToInt32(minorVersionParts[0]) == 10 && Convert.ToInt32(minorVersionParts[1]) < 200))
                    {
                        //version lower than 10.200 is not supported
                        throw new ProtocolNotFoundException(String.Format(global::PlugInICA.Properties.Resources.VersionUnsupported_Error, icaVersion), ConnectionProtocols.ICA);
                    }
                }


                //Ica control
                axICAClient = new MyAxICAClient();
                ((System.ComponentModel.ISupportInitialize)(this.axICAClient)).BeginInit();
                this.SuspendLayout();
                // 
                // icaCtrl
                // 
                this.axICAClient.Dock = System.Windows.Forms.DockStyle.Fill;
                this.axICAClient.Enabled = true;
                this.axICAClient.Location = new System.Drawing.Point(0, 0);
                this.axICAClient.Name = "icaCtrl";
                this.axICAClient.Size = new System.Drawing.Size(513, 471);
                this.axICAClient.TabIndex = 0;
                this.axICAClient.OnConnect += new System.EventHandler(this.axICAClient_OnConnect);
                this.axICAClient.OnClick += new AxWFICALib._IICAClientEvents_OnClickEventHandler(this.axICAClient_OnClick);
                this.axICAClient.OnDisconnect += new System.EventHandler(this.axICAClient_OnDisconnect);
                this.axICAClient.OnConnectFailed += new System.EventHandler(this.axICAClient_OnConnectFailed);
                // 
                // ICAClientControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.axICAClient);
                ((System.ComponentModel.ISupportInitialize)(this.axICAClient)).EndInit();
            }
            catch (ProtocolNotFoundException ex)
            {
                // Rethrown as is, so the general handler below does not swallow version errors.
                throw ex;
            }
            catch (Exception ex)
            {
                // On any other failure the control is left without a client and its children are
                // cleared. Only COM errors are turned into a "not registered"
                // ProtocolNotFoundException; other exceptions are swallowed, and the control stays
                // empty.
                axICAClient = null;
                this.Controls.Clear();
                if (ex is System.Runtime.InteropServices.COMException)
                {
                    throw new ProtocolNotFoundException(global::PlugInICA.Properties.Resources.Message_Warning_WficaNotRegistered, ex, ConnectionProtocols.ICA);
                }
            }
            finally
            {
                // Matches the SuspendLayout above and also runs when initialisation fails.
                this.ResumeLayout(false);
            }
        }

        #region I Don't Want To Explain this
        private void axICAClient_OnClick(object sender, _IICAClientEvents_OnClickEvent e)
        {
        }



        #endregion

        /// <summary>
        /// Initialize the ICAClient with a workaround preventing many
        /// ICA-Exceptions.
        /// </summary>
        /// <param name="icaCtrl">The ICA-Control to initialize.</param>
        private static void InitICAHelper(AxICAClient icaCtrl)
        {
            bool created = false;
            bool handleCreated = false;

            //wait for the control to be created
            int counter = 0;
            // CreateControl can throw while the ActiveX host is not ready yet, so it is retried up
            // to 10 times with 100 ms pauses, which is about one second at most.
            do
            {
                //this may not work at first, because the control has not been created
                //yet and the setter will throw an exception
                try
                {
                    //create the control to initialize the control
                    icaCtrl.CreateControl();
                    handleCreated = true;
                }
                catch (Exception)
                {
                    //wait to be sure the control has been created
                    System.Threading.Thread.Sleep(100);
                    counter++;
                }
            }
            while (handleCreated == false && counter < 10);

            // The second loop polls Created up to 10 times, 100 ms apart, adding about one more
            // second. It ends without an exception even if the control never reports Created.
            counter = 0;
			do
			{
				if(counter >= 10)
                {
                    break;
                }

				if (icaCtrl.Created)
                {
					created = true;
                }
                else
                {
				    //wait to be sure the control has been created
				    System.Threading.Thread.Sleep(100);
                }
				
				counter++;
			}
			while(created == false);
        }
        #endregion

        #region IClientControl Implementation

        /// <summary>
        /// This may return false, if the reconnection attempt is from the network down / up event.
        /// Don't want to recreate the window in this case.
        /// </summary>
        public bool CloseOnDisconnect
        {
            get
            {
                return this.m_CloseOnDisconnect;
            }
        }

        /// <summary>
        /// Defines if the ICA window is created at a position of existing ICA windows.
        /// One window will be in fullscreenmode, this is false,
        /// all other windows need to be connected at the position of the others.
        /// </summary>
        public bool ConnectUsingExistingPosition
        {
            get
            {
                return m_ConnectUsingExistingPosition;
            }
            set
            {
                this.m_ConnectUsingExistingPosition = value;
            }
        }

        /// <summary>
        /// Reconnects a session.
        /// </summary>
        /// <returns></returns>
        public bool Reconnect()
        {
            // With same-window reconnect configured, the close-on-disconnect flag is cleared
            // first, so the OnDisconnect handler fired by Disconnect() reconnects in place instead
            // of closing the window.
            if (ConfigDataAccessor.ConnectionSettings.ReconnectUseSameWindow)
            {
                this.m_CloseOnDisconnect = false;
            }
            Disconnect();

            // This is still true only when same-window reconnect is off; then a fresh Connect is
            // made with the stored parameters and the credentials last set through
            // ReconnectCredentials.
            if (this.m_CloseOnDisconnect)
            {
                //Will not try to reconnect, if subsequent connect attempt from my handling
                return this.Connect(this.m_ConnParams, this.m_CredParams);
            }

            //Reconnect is done in the disconnect handler using the same window
            return true;
        }

        /// <summary>
        /// Starts a connection with the given parameters.
        /// </summary>
        /// <param name="connParams">The connection parameters.</param>
        /// <returns>True on success.</returns>
        public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            bool ret = true;
            this.m_ConnParams = connParams;
            SetParamsForAxICAClient(connParams, credParams);
            try
            {
                this.axICAClient.Connect();
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Disconnects the connection.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                this.axICAClient.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the displays and resolutions to full screen.
        /// </summary>
        public void FullScreen()
        {
            if (OnRequestGoFullScreen != null)
            {
                OnRequestGoFullScreen();
            }
        }

        /// <summary>
        /// Switches out of the fullscreen mode and restores previous display settings.
        /// </summary>
        public void LeaveFullScreen()
        {
            if (OnRequestLeaveFullScreen != null)
            {
                OnRequestLeaveFullScreen();
            }
        }

        /// <summary>
        /// The real size of the desktop renderer including a border.
        /// </summary>
        public int DesktopWidth
        {
            get
            {
                // Adds 2 for the border, so a desired width of 1024 reports 1026. The SameMonitor
                // auto-size path subtracts the same 2.
                return this.axICAClient.DesiredHRes + 2;
            }
        }

        /// <summary>
        /// The real size of the desktop renderer including a border.
        /// </summary>
        public int DesktopHeight
        {
            get
            {
                return this.axICAClient.DesiredVRes + 2;
            }
        }

        /// <summary>
        /// Indicates if the size was adjusted to the max resolution. This is used if
        /// the local monitor is bigger than the remote.
        /// </summary>
        public bool SizeAdjusted
        {
            get
            {
                return this.m_SizeAdjusted;
            }
        }

        /// <summary>
        /// This event is for telling the container that the client has connected the remote host.
        /// </summary>
        public event ClientEventHandlerDelegate OnConnected;

        /// <summary>
        /// This event informs the container that the client has been disconnected.
        /// The container may act on it.
        /// </summary>
        public event ClientEventHandlerDelegate OnDisconnected;

        /// <summary>
        /// This event is to inform the container, that it wants to leave fullscreen.
        /// </summary>
        public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;

        /// <summary>
        /// This event is to inform the container, that it wants to go fullscreen.
        /// </summary>
        public event ClientEventHandlerDelegate OnRequestGoFullScreen;

        /// <summary>
        /// This event is to inform the container, that it wants to be minimized
        /// </summary>
        public event ClientEventHandlerDelegate OnRequestContainerMinimize;

        /// <summary>
        /// This event is to inform the container to confirm a possible closing
        /// </summary>
        public event ClientEventHandlerDelegate OnConfirmClose;
        #endregion

        #region IClientControlReconnectSetCreds members

        /// <summary>
        /// Used to set credentials for the reconnect from the connection window.
        /// </summary>
        public CredentialsParameter ReconnectCredentials
        {
            set
            {
                this.m_CredParams = value;
            }
        }

        #endregion

        private void axICAClient_OnConnect(object sender, EventArgs e)
        {
            //Ugly Workaround when @ Deskop_FormClosed 
            //Does not sit behind Cloud Client Start Center
            FocusHack();   

            if (OnConnected != null)
            {
                OnConnected();
            }
        }

        /// <summary>
        /// Focushack for ICA Clients
        /// Bad restore behaviour.... May be fixed in future?
        /// </summary>
        private void FocusHack()
        {
           // A 1x1 button placed far off-screen takes focus briefly, then focus moves to the ICA
           // client. The button is disposed right away, which also removes it from Controls.
           Button btn = new Button();
           btn.Location = new System.Drawing.Point(-5000, -5000);
           btn.Size = new System.Drawing.Size(1, 1);
           this.Controls.Add(btn);  
           btn.Focus();
           axICAClient.Focus();
           btn.Dispose();
        }
        private void axICAClient_OnConnectFailed(object sender, EventArgs e)
        {
            // Some failures are raised while the client still reports a connection; those are
            // ignored so no error message or disconnect is sent.
            if (this.axICAClient.Connected)
            {
                return;
            }
            System.Text.StringBuilder message = new System.Text.StringBuilder();
            string errorMessage = this.axICAClient.GetErrorMessage(this.axICAClient.GetLastError());
            // The client error message and the ICA error message are joined with a blank line, and
            // either is skipped when empty. The server address is put in front of the result.
            if (String.Empty != errorMessage)
            {
                message.Append(errorMessage);
            }
            string ClientErrorMessage = this.axICAClient.GetClientErrorMessage(this.axICAClient.GetLastClientError());
            if (ClientErrorMessage != "")
            {
                message.Append("\n\n" + ClientErrorMessage);
            }
            MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, axICAClient.Address + ": " + message.ToString());

            if (OnDisconnected != null)
            {
                OnDisconnected();
            }
        }

        private void axICAClient_OnDisconnect(object sender, EventArgs e)
        {
            if (null != OnDisconnected)
            {
                OnDisconnected();
            }
            // When a same-window reconnect was requested, the flag is restored to true before
            // connecting again, so the next disconnect closes the window and no endless reconnect
            // loop starts.
            if (!this.m_CloseOnDisconnect)
            {
                //reconnect
                this.m_CloseOnDisconnect = true;
                this.Connect(this.m_ConnParams, this.m_CredParams);
            }
        }

        #region Connect Utility Methods
        /// <summary>
        /// Translate the parameters to the right settings for the AxICAClient.
        /// </summary>
        /// <param name="connParams">Include Connectionproperties for starting the connection</param>
        /// <param name="credParams">Include Credentials for starting the connection</param>
        private void SetParamsForAxICAClient(ConnectionParameter connParams, CredentialsParameter credParams)
        {

            // Fullscreen is requested before any client property is set and before Connect is
            // called.
            if (connParams.ConnPlace == ConnectionPlace.Fullscreen)
            {
                //I have to set the fullscreen mode BEFORE connection because if you do
                //this after you come back you may see drawing errors on the desktop
                FullScreen();
            }
            // Both property objects are used without a null check. A parameter list missing either
            // type fails here with an exception that is not caught.
            ICAConnectionProperties icaConnParams = (ICAConnectionProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(ICAConnectionProperties));
            ICAResourcesProperties icaResProps = (ICAResourcesProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(ICAResourcesProperties));

            try
            {
                // A port that cannot be converted, or a port of 0, falls back to the default 1494.
                axICAClient.ICAPortNumber = Convert.ToInt32(icaConnParams.Port);
            }
            catch (Exception)
            {
                axICAClient.ICAPortNumber = 1494;
            }

            if (axICAClient.ICAPortNumber == 0)
            {
                axICAClient.ICAPortNumber = 1494;
            }

            //always use encryption...
            //even if switching off encryption - it's NOT active
            //But Keep in mind - using "IT"-GUI it's always active
            axICAClient.Encrypt = true;
            switch (icaConnParams.Encryption)
            {
                case ICAEncryptionTypes.Basic:
                    //http://support.citrix.com/article/CTX106273 - For FIPS 140-2 Encryption with TLS needed
                    axICAClient.EncryptionLevelSession = "Encrypt"; // May go away in future versions
                    break;
                case ICAEncryptionTypes._128BitLogon:
                    axICAClient.EncryptionLevelSession = "EncRC5-0";
                    break;
                case ICAEncryptionTypes._40Bit:
                    axICAClient.EncryptionLevelSession = "EncRC5-40";
                    break;
                case ICAEncryptionTypes._56Bit:
                    axICAClient.EncryptionLevelSession = "EncRC5-56";
                    break;
                case ICAEncryptionTypes._128Bit:
                    axICAClient.EncryptionLevelSession = "EncRC5-128";
                    break;
            }
            
            //+++ resources +++
            axICAClient.CDMAllowed = icaResProps.LocalDrives;
            axICAClient.VSLAllowed = icaResProps.Printer;
            axICAClient.CPMAllowed = icaResProps.LPTPort;
            axICAClient.COMAllowed = icaResProps.COMPort;

            //+++ con properties +++
            axICAClient.Compress = icaConnParams.Compression;
            axICAClient.Reliable = icaConnParams.SessionReliability;

            //+++ audio +++

            axICAClient.ClientAudio = (uint)icaResProps.Audio != 0;
            switch (icaResProps.Audio)
            {
                case ICARemoteAudioTypes.None:
                    axICAClient.AudioBandwidthLimit = ICASoundQuality.SoundQualityNone;
                    break;
                case ICARemoteAudioTypes.Low:
                    axICAClient.AudioBandwidthLimit = ICASoundQuality.SoundQualityLow;
                    break;
                case ICARemoteAudioTypes.Medium:
                    axICAClient.AudioBandwidthLimit = ICASoundQuality.SoundQualityMedium;
                    break;
                case ICARemoteAudioTypes.High:
                    axICAClient.AudioBandwidthLimit = ICASoundQuality.SoundQualityHigh;
                    break;
            }

            // Unlisted colour depths leave DesiredColor unchanged.
            switch (icaConnParams.ColorDepth)
            {
                case ICAColorDepthTypes._16:
                    axICAClient.DesiredColor = ICAColorDepth.Color16;
                    break;
                case ICAColorDepthTypes._256:
                    axICAClient.DesiredColor = ICAColorDepth.Color256;
                    break;
                case ICAColorDepthTypes._16Bit:
                    axICAClient.DesiredColor = ICAColorDepth.Color16Bit;
                    break;
                case ICAColorDepthTypes._24Bit:
                    axICAClient.DesiredColor = ICAColorDepth.Color24Bit;
                    break;
            }
            

            //+++ Display +++
            if (connParams.DisplayProperties.ConnectionPlace == ConnectionPlace.Fullscreen)
            {
                axICAClient.DesiredHRes = connParams.DisplayProperties.ResolutionX;
                axICAClient.DesiredVRes = connParams.DisplayProperties.ResolutionY;
            }
            else if (connParams.DisplayProperties.ConnectionPlace == ConnectionPlace.AdditionalMonitor)
            {
                axICAClient.DesiredHRes = connParams.DisplayProperties.ResolutionX;
                axICAClient.DesiredVRes = connParams.DisplayProperties.ResolutionY;
            }
            else if (connParams.DisplayProperties.ConnectionPlace == ConnectionPlace.SameMonitor)
            {
                if (connParams.DisplayProperties.AutoSize)
                {
                   
                    //Resizing is quit tricky and confused... so we now rely on smartsizing since one of
                    //2016-ica releases - even if this might be not the most userfriendly solution
                    axICAClient.DesiredHRes = (this.Size.Width) - 2;
                    axICAClient.DesiredVRes = (this.Size.Height) - 2;
                }
                else
                {
                    axICAClient.DesiredHRes = connParams.DisplayProperties.ResolutionX;
                    axICAClient.DesiredVRes = connParams.DisplayProperties.ResolutionY;
                }
            }

            //SmartSizing... what a great thing... but never get the access before... but now... no word about that in the docs...
            //okay it is there but normally setted at runtime... and not in constructor...
            //and that's it...

            axICAClient.AutoScale = icaConnParams.SmartSizing;
            // The bar item is synced here so the menu matches the connection setting.
            // SetSmartSizingByCode is set, so this Checked change does not toggle SmartSize in the
            // click handler.
            this.SetSmartSizingByCode = true;
            this.btnIcaSmartSizing.Checked = icaConnParams.SmartSizing;
            this.SetSmartSizingByCode = false;


            //+++ server details +++
            axICAClient.Address = connParams.ConnectionProperties.Destination;

            //Client-Block is not Supported from ICA-Controls directly...
            //Ask if no username available
            if (credParams != null)
            {
                string username = string.Empty;
                string password = string.Empty;
                string domain = string.Empty;

                // The dialog appears only when AlwaysPromptForPassword is set, so the inner checks
                // of that flag always pass an empty password to it. With UseLocalComputer the
                // destination is shown in place of the domain.
                if (credParams.CredentialsProperties.AlwaysPromptForPassword)
                {
                    using (LoginDialog loginDialog =
                        credParams.CredentialsProperties.UseLocalComputer
                            ? new LoginDialog(credParams.CredentialsProperties.Username,
                                credParams.CredentialsProperties.AlwaysPromptForPassword
                                    ? string.Empty
                                    : vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password),
                                connParams.ConnectionProperties.Destination,
                                LoginDialog.ActiveFields.Username | LoginDialog.ActiveFields.Password)
                            : new LoginDialog(credParams.CredentialsProperties.Username,
                                credParams.CredentialsProperties.AlwaysPromptForPassword
                                    ? string.Empty
                                    : vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password),
                                credParams.CredentialsProperties.Domain,
                                LoginDialog.ActiveFields.Username | LoginDialog.ActiveFields.Domain))
                    {
                        if (loginDialog.ShowDialog() == DialogResult.OK)
                        {
                            username = loginDialog.Username;
                            password = loginDialog.Password;
                            domain = loginDialog.Domain;
                        }
                    }
                }

                // Empty dialog results, including a cancelled dialog, fall back to the stored
                // values field by field.
                if (username == string.Empty)
                {
                    username = credParams.CredentialsProperties.Username;
                }
                if (password == string.Empty && credParams.CredentialsProperties.Password != null)
                {
                    password = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
                }
                if (domain == string.Empty)
                {
                    // For a local-computer login the host name becomes the domain, but only when
                    // the destination has no dot. A dotted name such as an FQDN or IP leaves the
                    // domain empty.
                    if (credParams.CredentialsProperties.UseLocalComputer)
                    {
                        if (connParams.ConnectionProperties.Destination.Contains("."))
                        {
                            //no setting
                        }
                        else
                        {
                            domain = connParams.ConnectionProperties.Destination;
                        }
                    }
                    else
                    {
                        domain = credParams.CredentialsProperties.Domain;
                    }
                }

                //Set via setProp from AxHostEx
                if (username != string.Empty && password != string.Empty)
                {
                    this.axICAClient.Username = username;
                    this.axICAClient.SetProp("ClearPassword", password);
                }


                if (domain != string.Empty)
                {
                    this.axICAClient.Domain = domain;
                }
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ICAClientControl
            // 
            this.Name = "ICAClientControl";
            this.ResumeLayout(false);

        }
    }
}
