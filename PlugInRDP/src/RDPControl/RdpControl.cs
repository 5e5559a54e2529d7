using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AxMSTSCLib;
using MSTSCLib;
using System.Runtime.InteropServices;
using System.Linq;
using CloudAdminCommon.Access;
using CommonHelper.Helper;

namespace PlugInRDP.RDPControl
{
	public class RdpControl : System.Windows.Forms.UserControl
	{

		#region EventArgs
		/// <summary>
		/// -1 from the default constructor means no reason was supplied. Otherwise the value is the
		/// control's discReason.
		/// </summary>
		public class OnDisconnectedEventArgs
		{

			private int m_disconnectReason;
			#region Default
			public OnDisconnectedEventArgs()
			{
				m_disconnectReason = -1;

			}

			#endregion
			#region Specific
			public OnDisconnectedEventArgs(int disconnectReason)
			{
				m_disconnectReason = disconnectReason;
			}

			public int DisconnectReason
			{
				get
				{
					return m_disconnectReason;
				}
				set
				{
					m_disconnectReason = value;
				}
			}
			#endregion

		}

		public class OnFatalErrorEventArgs
		{

			private int m_errorCode;
			#region Default
			public OnFatalErrorEventArgs()
			{
				m_errorCode = -1;

			}

			#endregion
			#region Specific
			public OnFatalErrorEventArgs(int errorCode)
			{
				m_errorCode = errorCode;
			}

			public int ErrorCode
			{
				get
				{
					return m_errorCode;
				}
				set
				{
					m_errorCode = value;
				}
			}
			#endregion

		}

		public class OnLogonErrorEventArgs
		{

			private int m_errorCode;
			#region Default
			public OnLogonErrorEventArgs()
			{
				m_errorCode = -1;

			}

			#endregion
			#region Specific
			public OnLogonErrorEventArgs(int errorCode)
			{
				m_errorCode = errorCode;
			}

			public int ErrorCode
			{
				get
				{
					return m_errorCode;
				}
				set
				{
					m_errorCode = value;
				}
			}
			#endregion

		}

		/// <summary>
		/// Both values default to -1 when not supplied. Otherwise they carry the control's attempt
		/// count and disconnect reason.
		/// </summary>
		public class OnAutoReconnectingEventArgs
		{

			private int m_attemptCount;
			private int m_disconnectError;
			#region Default
			public OnAutoReconnectingEventArgs()
			{
				m_attemptCount = -1;
				m_disconnectError = -1;
			}

			#endregion
			#region Specific
			public OnAutoReconnectingEventArgs(int attemptCount, int disconnectError)
			{
				m_attemptCount = attemptCount;
				m_disconnectError = disconnectError;
			}

			public int AttemptCount
			{
				get
				{
					return m_attemptCount;
				}
				set
				{
					m_attemptCount = value;
				}
			}

			public int DisconnectError
			{
				get
				{
					return m_disconnectError;
				}
				set
				{
					m_disconnectError = value;
				}
			}
			#endregion

		}
		#endregion

		#region Constants
		/// <summary>
		/// Bits of the PerformanceFlags mask. The DISABLE bits turn a feature off when set, and the
		/// ENABLE bits turn a feature on when set.
		/// </summary>
		private const int TS_PERF_DISABLE_WALLPAPER = 0x00000001;
		private const int TS_PERF_DISABLE_FULLWINDOWDRAG = 0x00000002;
		private const int TS_PERF_DISABLE_MENUANIMATIONS = 0x00000004;
		private const int TS_PERF_DISABLE_THEMING = 0x00000008;
		private const int TS_PERF_ENABLE_ENHANCED_GRAPHICS = 0x00000010;
		private const int TS_PERF_DISABLE_CURSOR_SHADOW = 0x00000020;
		private const int TS_PERF_DISABLE_CURSORSETTINGS = 0x00000040;
		private const int TS_PERF_ENABLE_FONT_SMOOTHING = 0x00000080;
		private const int TS_PERF_ENABLE_DESKTOP_COMPOSITION = 0x00000100;
		private const int WM_DEVICECHANGE = 0x0219;
		#endregion
		#region Enums
		/// <summary>
		/// These integer values are written straight into AudioRedirectionMode, so their order must
		/// stay as it is.
		/// </summary>
		public enum RemoteAudioPlaybackMode
		{
			Redirect,
			PlayOnServer,
			None,
		}
		public enum RemoteAudioRecordingMode
		{
			RecordFromThisComputer,
			DoNotRecord
		}
		/// <summary>
		/// Each member's value is the bits-per-pixel count written to ColorDepth.
		/// </summary>
		public enum ColorDepthBit
		{
			ColorDepth8bpp = 8,
			ColorDepth15bpp = 15,
			ColorDepth16bpp = 16,
			ColorDepth24bpp = 24,
			ColorDepth32bpp = 32
		}
		/// <summary>
		/// Written as an int to KeyboardHookMode, so the order of 0, 1 and 2 matters.
		/// </summary>
		public enum KeyboardMode
		{
			ApplyLocally,
			ApplyRemote,
			OnlyInFullScreen
		}
		public enum AuthenticationLevelMode
		{
			NoAuth,
			RequireAuth,
			AttemptAuth
		}
		public enum TSGUsageMethod
		{
			DoNotUse,
			UseThese,
			UseTheseBypassLocal,
			AutoDetect
		}
		public enum TSGProfileUsageMethod
		{
			Default,
			Explicit
		}
		public enum TSGCredMode
		{
			UserPass,
			SmartCard,
			Auto = 4,
			Special5 = 5
		}
		public enum AutoReconnectContinueState
		{
			Automatic,
			Stop,
			Manual
		}
		public enum ClientSpec
		{
			FullMode, // 0
			ThinClientMode,
			SmallCacheMode
		}
		public enum ConnectionType
		{
			Modem = 1,
			LowSpeedBroadband = 2,
			Cellular = 3,
			HighSpeedBroadband = 4,
			Wan = 5,
			Lan = 6,
			AutoDetect = 7
		}
		public enum AudioQualityMode
		{
			Dynamic,
			Medium,
			High
		}
		public enum VideoPlaybackMode
		{
			Disabled,
			Default
		}
		#endregion

		#region Constructor
		private bool m_WebAuthn = false;

		private AxMsRdpClientNotSafeForScripting rdpClient;
		private AxMsRdpClient2NotSafeForScripting rdpClient2;
		private AxMsRdpClient3NotSafeForScripting rdpClient3;
		private AxMsRdpClient4NotSafeForScripting rdpClient4;
		private AxMsRdpClient5NotSafeForScripting rdpClient5;
		private MyAxMsRdpClient6NotSafeForScripting rdpClient6;
		private MyAxMsRdpClient7NotSafeForScripting rdpClient7;
		private MyAxMsRdpClient8NotSafeForScripting rdpClient8;
		private MyAxMsRdpClient9NotSafeForScripting rdpClient9;
		private MyAxMsRdpClient10NotSafeForScripting rdpClient10;
		private MyAxMsRdpClient11NotSafeForScripting rdpClient11;

		private IMsRdpClientNonScriptable nonScriptable;
		private IMsRdpClientNonScriptable2 nonScriptable2;
		private IMsRdpClientNonScriptable3 nonScriptable3;
		private IMsRdpClientNonScriptable4 nonScriptable4;
		private IMsRdpClientNonScriptable5 nonScriptable5;
		private IMsRdpClientNonScriptable6 nonScriptable6;
		private IMsRdpClientNonScriptable7 nonScriptable7;

		private ErrorLog m_errorLog;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Gets the error log of the RDP control.
		/// </summary>
		[Browsable(false)]
		public ErrorLog ErrorLog
		{
			get
			{
				return m_errorLog;
			}
		}

		/// <summary>
		/// The client must be created before the non-scriptable interfaces, because those are
		/// obtained from the client's OCX. The error log must exist before either step, because
		/// both write to it.
		/// </summary>
		public RdpControl()
		{
			InitializeComponent();
			m_errorLog = new ErrorLog();
			InitializeRdpClientAll();
			InitializeNonScriptableAll();
		}
		#endregion
		#region Initialize RDP Client
		/// <summary>
		/// Initializes the RDP Client from highest to lowest implementation. Doesn't return until an implementation is found or there are no suitable library versions.
		/// </summary>
		private void InitializeRdpClientAll()
		{

			//try 11 and lower instance
			if (InitializeRdpClient11() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient11 = null;
			}
			//try 10 and lower instance
			if (InitializeRdpClient10() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient10 = null;
			}
			//try 9 and lower instance
			if (InitializeRdpClient9() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient9 = null;
			}

			//try 8.1 and lower instances
			if (InitializeRdpClient8() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient8 = null;
			}
			//try 7 and lower instances
			if (InitializeRdpClient7() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient7 = null;
			}
			//try 6.1 and lower instances
			if (InitializeRdpClient6() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt
				rdpClient6 = null;
			}
			//try 5(.2) and lower instances
			if (InitializeRdpClient5() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up the attempt
				rdpClient5 = null;
			}
			//try 4(.1) and lower instances
			if (InitializeRdpClient4() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up the attempt
				rdpClient4 = null;
			}
			//try 3 and lower instances
			if (InitializeRdpClient3() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up the attempt
				rdpClient3 = null;
			}
			//try 2 instance
			if (InitializeRdpClient2() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up the attempt
				rdpClient2 = null;
			}
			//we tried everything else... try the basic instance
			InitializeRdpClient();

			return;


		}
		#endregion
		#region Initialize NonScriptable Client
		/// <summary>
		/// Initializes the NonScriptable Client from highest to lowest implementation. Doesn't return until an implementation is found or there are no suitable library versions.
		/// </summary>
		private void InitializeNonScriptableAll()
		{

			//try 7 and lower instance
			if (InitializeNonScriptable7() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable7 = null;
			}
			//try 6 and lower instance
			if (InitializeNonScriptable6() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable6 = null;
			}
			//try 5 and lower instance
			if (InitializeNonScriptable5() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable5 = null;
			}

			//try 4 and lower instances
			if (InitializeNonScriptable4() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable4 = null;
			}

			//try 3 instance
			if (InitializeNonScriptable3() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable3 = null;
			}
			//try 2 instance
			if (InitializeNonScriptable2() == true)
			{
				return; //we're done
			}
			else
			{
				//clean up anything from that attempt;
				nonScriptable2 = null;
			}

			//finally try the basic instance
			InitializeNonScriptable();
			return; //we're done, like it or not

		}
		#endregion
		#region Activation and SendMessage
		/// <summary>
		/// Activates the RDP control by sending it an activation message.
		/// </summary>
		public void ActivateRdpControl()
		{
			if (rdpClient11 != null && rdpClient11.IsHandleCreated)
			{
				SendMessage(rdpClient11.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient10 != null && rdpClient10.IsHandleCreated)
			{
				SendMessage(rdpClient10.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient9 != null && rdpClient9.IsHandleCreated)
			{
				SendMessage(rdpClient9.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient8 != null && rdpClient8.IsHandleCreated)
			{
				SendMessage(rdpClient8.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient7 != null && rdpClient7.IsHandleCreated)
			{
				SendMessage(rdpClient7.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient6 != null && rdpClient6.IsHandleCreated)
			{
				SendMessage(rdpClient6.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient5 != null && rdpClient5.IsHandleCreated)
			{
				SendMessage(rdpClient5.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient4 != null && rdpClient4.IsHandleCreated)
			{
				SendMessage(rdpClient4.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient3 != null && rdpClient3.IsHandleCreated)
			{
				SendMessage(rdpClient3.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient2 != null && rdpClient2.IsHandleCreated)
			{
				SendMessage(rdpClient2.Handle, 0x0006, true, 0);
				return;
			}
			if (rdpClient != null && rdpClient.IsHandleCreated)
			{
				SendMessage(rdpClient.Handle, 0x0006, true, 0);
				return;
			}


		}
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, bool wParam, int lParam);
		#endregion

		#region KeyboardInput
		/// <summary>
		/// Sends the RETURN key to the rdp control
		/// </summary>
		public void SendReturn()
		{
			IMsRdpClientNonScriptable client = this.GetIMsRdpClientNonScriptableObject();
			if (client != null)
			{
				try
				{
					// Only a key-down event is sent for Return. No release follows.
					int[] scanCodes = new int[] { (int)MapVirtualKey(0x0D, 0) };
					client.SendKeys(1, new bool[] { false }, scanCodes);
				}
				catch (Exception)
				{
					//ignore error; 
				}
			}
		}

		/// <summary>
		/// Sends the CTRL+ALT+DELETE keys to the rdp control
		/// </summary>
		public void SendCtrlAltDel()
		{
			// Sends Ctrl+Alt+Del as six scan-code events. A keyUp flag of false means press and
			// true means release. The order is: press Ctrl, press Alt, press Del, then release
			// Del, Alt and Ctrl. MapVirtualKey with map type 0 turns each virtual key into the
			// scan code that SendKeys expects.
			IMsRdpClientNonScriptable client = GetIMsRdpClientNonScriptableObject();
			if (client != null)
			{
				try
				{
					//send ctrl+alt+delete
					int[] scanCodes = new int[] { 
						(int)MapVirtualKey(0x11, 0), 
						(int)MapVirtualKey(0x12, 0), 
						(int)MapVirtualKey(0x2E, 0), 
						(int)MapVirtualKey(0x2E, 0),
						(int)MapVirtualKey(0x12, 0), 
						(int)MapVirtualKey(0x11, 0) 
					};
					// This array must stay index-aligned with scanCodes. The count of 6 passed to
					// SendKeys must match the length of both arrays.
					bool[] keyUps = new bool[] { false, false, false, true, true, true };
					client.SendKeys(6, keyUps, scanCodes);
				}
				catch (Exception)
				{
					//ignore error; 
				}
			}

		}
		[DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
		public static extern uint MapVirtualKey(uint uCode, uint uMapType);

		/// <summary>
		/// Sends a semicolon-separated key script, for example "&lt;shift&gt;;65;&lt;ret&gt;".
		/// Tokens are matched case-insensitively. &lt;tab&gt; and &lt;ret&gt; map to VK 0x09 and VK
		/// 0x0D. &lt;pause&gt; blocks the calling thread for one second. &lt;shift&gt; applies only
		/// to the next key. Any other token is read as a decimal virtual-key code. A null string
		/// throws before the try block, because Split is called on it first.
		/// </summary>
		public void SendCustomKeys(string customKeys)
		{
			// An empty script still yields one empty token. That token fails to parse, so virtual
			// key 0 is sent.
			string[] keys = customKeys.Split(';');
			IMsRdpClientNonScriptable client = this.GetIMsRdpClientNonScriptableObject();
			if (client != null)
			{
				try
				{

					bool shift = false;
					foreach (string key in keys)
					{

						uint vkcode = 0;

						// Convert escape sequence strings (ie <ret>) into virtual keycodes
						if (key.ToLower() == "<tab>")
							vkcode = 0x09;
						else if (key.ToLower() == "<ret>")
							vkcode = 0x0d;
						else if (key.ToLower() == "<pause>")
						{
							// This sleep runs on the caller's thread. On the UI thread the form
							// stops responding for each pause.
							System.Threading.Thread.Sleep(1000);
							continue;
						}
						else if (key.ToLower() == "<shift>")
						{
							shift = true;
							continue;
						}
						else
						{
							try
							{
								// A token that is not a number leaves vkcode at 0, and the key is
								// still sent.
								vkcode = Convert.ToUInt32(key);
							}
							catch (Exception)
							{ }
						}

						if (shift)
						{
							// Shift is pressed, then the key is pressed, then Shift is released,
							// then the key is released. The keyUp flags follow this order: false,
							// false, true, true.
							int[] scanCodes = new int[] {
								(int)MapVirtualKey(0x10, 0),
								(int)MapVirtualKey(vkcode,0),
								(int)MapVirtualKey(0x10, 0),
								(int)MapVirtualKey(vkcode,0)
							};
							client.SendKeys(4, new bool[] { false, false, true, true }, scanCodes);
							// Shift is reset after one key, so "<shift>;65;66" shifts only the 65.
							shift = false;
						}
						else
						{
							int[] scanCodes = new int[] { 
								(int)MapVirtualKey(vkcode,0) 
							};
							bool[] keyUps = new bool[] { false };
							client.SendKeys(1, keyUps, scanCodes);
						}
					}
				}
				catch (Exception)
				{ /* ignore error; */ }
			}
		}

		#endregion

		#region Get/Find NonScriptable IMsRdpClientNonScriptable Object
		/// <summary>
		/// Returns whatever NonScriptable object this rdp client is using
		/// </summary>
		private IMsRdpClientNonScriptable GetIMsRdpClientNonScriptableObject()
		{
			if (nonScriptable7 != null)
				return nonScriptable7;
			if (nonScriptable6 != null)
				return nonScriptable6;
			if (nonScriptable5 != null)
				return nonScriptable5;
			if (nonScriptable4 != null)
				return nonScriptable4;
			if (nonScriptable3 != null)
				return nonScriptable3;
			if (nonScriptable2 != null)
				return nonScriptable2;
			if (nonScriptable != null)
				return nonScriptable;
			return null;
		}
		#endregion

		#region Initialize Control
		/// <summary>
		/// Begin initializing a control by suspending layout, adding to the form and
		/// forcing the control to create.
		/// </summary>
		/// <param name="ctrl">Control to begin initializing</param>
		private bool BeginInitControl(Control ctrl)
		{
			try
			{
				this.SuspendLayout();

				this.Controls.Add(ctrl);

				ctrl.CreateControl();
				do
				{
					System.Threading.Thread.Sleep(15);
					// DoEvents lets the ActiveX window finish creating, but it also lets other
					// queued UI messages run during construction.
					Application.DoEvents();
				}
				while (!ctrl.Created);

			}
			catch (Exception e)
			{
				// The exception is logged and rethrown, so the caller's catch can remove the
				// half-added control.
				m_errorLog.AddError("Error while BeginInitControl", e);
				throw;
			}
			return true;
		}
		/// <summary>
		/// Ends initialization of a control. Currently nothing needs to be done here.
		/// </summary>
		/// <param name="ctrl"></param>
		private void EndInitControl(Control ctrl)
		{
		}
		/// <summary>
		/// Sets standard Control properties
		/// </summary>
		/// <param name="ctrl"></param>
		private void SetControlValues(Control ctrl)
		{
			ctrl.Dock = DockStyle.Fill;
			ctrl.Enabled = true;
			ctrl.Location = new System.Drawing.Point(0, 0);
			ctrl.Name = "rdpCtrl";
			ctrl.TabIndex = 0;
		}
		#endregion
		#region Initialize Environments
		private void InitializeRdpClient()
		{
			try
			{
				rdpClient = new AxMsRdpClientNotSafeForScripting();
				//set global properties
				BeginInitControl(rdpClient);
				SetControlValues(rdpClient);
				rdpClient.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);
				EndInitControl(rdpClient);

				return; //everything is good...

			}
			catch (Exception e)
			{
				rdpClient = null;
				// Removes the partially initialised control that BeginInitControl already added to
				// Controls.
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				// Only COM failures, such as the ActiveX class not being registered, are
				// escalated. Any other error is logged and leaves rdpClient null.
				if (e is System.Runtime.InteropServices.COMException)
				{
					throw (new Exception(@"Couldn't intialize RDP Control"));
				}
				else
				{
					return;
				}
			}
			finally
			{
				this.ResumeLayout(false);
			}
		}

		private bool InitializeRdpClient2()
		{
			bool success = true;
			try
			{
				rdpClient2 = new AxMsRdpClient2NotSafeForScripting();
				if (rdpClient2 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient2);
				SetControlValues(rdpClient2);
				rdpClient2.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient2.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient2.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient2.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient2.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient2.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient2.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient2.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient2.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient2.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient2.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient2.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);
				EndInitControl(rdpClient2);
			}
			catch (Exception e)
			{
				rdpClient2 = null;
				// Clears any control added during the failed attempt, so the next, lower version
				// starts with an empty Controls collection.
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient3()
		{
			bool success = true;
			try
			{
				rdpClient3 = new AxMsRdpClient3NotSafeForScripting();
				if (rdpClient3 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient3);
				SetControlValues(rdpClient3);
				rdpClient3.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient3.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient3.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient3.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient3.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient3.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient3.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient3.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient3.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient3.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient3.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient3.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);
				EndInitControl(rdpClient3);
			}
			catch (Exception e)
			{
				rdpClient3 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient4()
		{
			bool success = true;
			try
			{
				rdpClient4 = new AxMsRdpClient4NotSafeForScripting();
				if (rdpClient4 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient4);
				SetControlValues(rdpClient4);
				rdpClient4.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient4.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient4.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient4.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient4.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient4.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient4.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient4.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient4.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient4.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient4.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient4.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient4);
			}
			catch (Exception e)
			{
				rdpClient4 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient5()
		{
			bool success = true;
			try
			{
				rdpClient5 = new AxMsRdpClient5NotSafeForScripting();
				if (rdpClient5 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient5);
				SetControlValues(rdpClient5);
				rdpClient5.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient5.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient5.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient5.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient5.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient5.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient5.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient5.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient5.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient5.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient5.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient5.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient5);
			}
			catch (Exception e)
			{
				rdpClient5 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient6()
		{
			bool success = true;
			try
			{
				rdpClient6 = new MyAxMsRdpClient6NotSafeForScripting();
				if (rdpClient6 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient6);
				SetControlValues(rdpClient6);
				rdpClient6.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient6.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient6.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient6.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient6.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient6.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient6.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient6.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient6.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient6.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient6.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient6.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient6);
			}
			catch (Exception e)
			{
				rdpClient6 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient7()
		{
			bool success = true;
			try
			{
				rdpClient7 = new MyAxMsRdpClient7NotSafeForScripting();
				if (rdpClient7 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient7);
				SetControlValues(rdpClient7);
				rdpClient7.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient7.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient7.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient7.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient7.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient7.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient7.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient7.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient7.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient7.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient7.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient7.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient7);
			}
			catch (Exception e)
			{
				rdpClient7 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient8()
		{
			bool success = true;
			try
			{
				rdpClient8 = new MyAxMsRdpClient8NotSafeForScripting();
				if (rdpClient8 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient8);
				SetControlValues(rdpClient8);
				rdpClient8.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient8.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient8.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient8.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient8.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient8.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient8.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient8.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient8.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient8.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient8.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient8.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient8);
			}
			catch (Exception e)
			{
				rdpClient8 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient9()
		{
			bool success = true;
			try
			{
				rdpClient9 = new MyAxMsRdpClient9NotSafeForScripting();
				if (rdpClient9 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient9);
				SetControlValues(rdpClient9);
				rdpClient9.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient9.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient9.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient9.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient9.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient9.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient9.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient9.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient9.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient9.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient9.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient9.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient9);
			}
			catch (Exception e)
			{
				rdpClient9 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}

		private bool InitializeRdpClient10()
		{
			bool success = true;
			try
			{
				rdpClient10 = new MyAxMsRdpClient10NotSafeForScripting();
				if (rdpClient10 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient10);
				SetControlValues(rdpClient10);
				rdpClient10.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient10.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient10.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient10.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient10.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient10.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient10.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient10.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient10.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient10.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient10.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient10.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient10);
			}
			catch (Exception e)
			{
				rdpClient10 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}
		private bool InitializeRdpClient11()
		{
			bool success = true;
			try
			{
				rdpClient11 = new MyAxMsRdpClient11NotSafeForScripting();
				if (rdpClient11 == null)
					return false;
				//set global properties
				BeginInitControl(rdpClient11);
				SetControlValues(rdpClient11);
				rdpClient11.OnConnecting += new EventHandler(rdpControl_OnConnecting);
				rdpClient11.OnConnected += new EventHandler(rdpControl_OnConnected);
				rdpClient11.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(rdpControl_OnDisconnected);
				rdpClient11.OnRequestGoFullScreen += new EventHandler(rdpControl_OnRequestGoFullScreen);
				rdpClient11.OnRequestLeaveFullScreen += new EventHandler(rdpControl_OnRequestLeaveFullScreen);
				rdpClient11.OnRequestContainerMinimize += new EventHandler(rdpControl_OnRequestContainerMinimize);
				rdpClient11.OnConfirmClose += new AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEventHandler(rdpControl_OnConfirmClose);
				rdpClient11.OnFatalError += new AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler(rdpControl_OnFatalError);
				rdpClient11.OnEnterFullScreenMode += new EventHandler(rdpControl_OnEnterFullScreenMode);
				rdpClient11.OnLoginComplete += new EventHandler(rdpControl_OnLoginComplete);
				rdpClient11.OnLogonError += new AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEventHandler(rdpControl_OnLogonError);
				rdpClient11.OnAutoReconnecting += new AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEventHandler(rdpControl_OnAutoReconnecting);

				EndInitControl(rdpClient10);
			}
			catch (Exception e)
			{
				rdpClient11 = null;
				this.Controls.Clear();

				m_errorLog.AddError("Error initializing RDP Control", e);

				success = false;
			}
			this.ResumeLayout(false);
			return success;
		}
		#endregion
		#region Initialize NonScriptable
		/// <summary>
		/// Non-scriptable version 7 is tried only on clients 8 to 11. At most one of those is
		/// non-null, so at most one cast runs. A cast that is not supported throws, and that is
		/// swallowed here, so the method returns false.
		/// </summary>
		private bool InitializeNonScriptable7()
		{
			try
			{
				if (rdpClient11 != null)
				{
					nonScriptable7 = (IMsRdpClientNonScriptable7)rdpClient11.GetOcx();

				}
				if (rdpClient10 != null)
				{
					nonScriptable7 = (IMsRdpClientNonScriptable7)rdpClient10.GetOcx();

				}
				if (rdpClient9 != null)
				{
					nonScriptable7 = (IMsRdpClientNonScriptable7)rdpClient9.GetOcx();

				}
				if (rdpClient8 != null)
				{
					nonScriptable7 = (IMsRdpClientNonScriptable7)rdpClient8.GetOcx();

				}
				if (nonScriptable7 != null)
				{
					// On success, DPI cursor scaling is switched off for the whole process.
					nonScriptable7.DisableDpiCursorScalingForProcess();

					return true;
				}
			}
			catch (Exception)
			{ }

			return false;
		}
		private bool InitializeNonScriptable6()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable6 interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable6));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable6 = (IMsRdpClientNonScriptable6)Marshal.GetObjectForIUnknown(pInterface);
					return true;
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
			return false;
		}
		private bool InitializeNonScriptable5()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable5));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable5 = (IMsRdpClientNonScriptable5)Marshal.GetObjectForIUnknown(pInterface);
					return true;
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
			return false;
		}
		private bool InitializeNonScriptable4()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable4 interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable4));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable4 = (IMsRdpClientNonScriptable4)Marshal.GetObjectForIUnknown(pInterface);
					return true;
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
			return false;
		}
		private bool InitializeNonScriptable3()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable3 interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable3));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable3 = (IMsRdpClientNonScriptable3)Marshal.GetObjectForIUnknown(pInterface);
					return true;
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
			return false;
		}
		private bool InitializeNonScriptable2()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable2 interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable2));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable2 = (IMsRdpClientNonScriptable2)Marshal.GetObjectForIUnknown(pInterface);
					return true;
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
			return false;
		}

		private void InitializeNonScriptable()
		{
			try
			{
				IntPtr pInterface = IntPtr.Zero;

				// Use an extended IMsRdpClientNonScriptable interface pointer to avoid a cast exception
				pInterface = Marshal.GetComInterfaceForObject(this.CallMethod("GetOcx", false, null), typeof(IMsRdpClientNonScriptable));

				if (pInterface != IntPtr.Zero)
				{
					nonScriptable = (IMsRdpClientNonScriptable)Marshal.GetObjectForIUnknown(pInterface);
				}
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error initializing Non Scriptable Interface", e);
			}
		}
		#endregion
		#region Window Messages
		/// <summary>
		/// The host form must forward its window messages here. Only WM_DEVICECHANGE is handled.
		/// Drives are rescanned first, so newly attached drives appear in the collection. Then each
		/// drive's current redirection state is written back, and then the control is notified with
		/// the original wParam and lParam. All errors are swallowed.
		/// </summary>
		public void HandleWindowMessages(ref Message m)
		{
			try
			{
				if (m.Msg == WM_DEVICECHANGE)
				{
					RescanDrives(true);
					List<RdpDrive> rdpDrives = GetRdpDrives();
					SetRdpDrives(rdpDrives);
					CallMethod("NotifyRedirectDeviceChange", true, m.WParam, m.LParam);
				}
			}
			catch (Exception) { }

		}
		#endregion
		#region DPI Cursor
		public void DisableDpiCursorScalingForProcess()
		{
			try
			{
				CallMethod("DisableDpiCursorScalingForProcess", true, null);
			}
			catch (Exception) { }
		}
		#endregion
		#region Drives
		/// <summary>
		/// Rescans drives, then builds one RdpDrive per index. The result is an empty list when the
		/// non-scriptable interface is below version 3 or when no drives are present.
		/// </summary>
		private List<RdpDrive> GetRdpDrives()
		{
			RescanDrives(true);
			IMsRdpDriveCollection drives = GetDriveCollection();
			List<RdpDrive> rdpDrives = new List<RdpDrive>();
			if (drives == null || drives.DriveCount < 1)
				return rdpDrives;

			for (int i = 0; i < drives.DriveCount; i++)
			{
				RdpDrive rdpDrive = new RdpDrive(this.FindDriveByIndex(i), i);
				rdpDrives.Add(rdpDrive);
			}

			return rdpDrives;


		}

		/// <summary>
		/// This does nothing unless non-scriptable version 3 or higher is present. Drives are
		/// matched by name, not index, so the list stays valid after a rescan changes the order. A
		/// null list throws. Null entries and names with no match are skipped.
		/// </summary>
		public void SetRdpDrives(List<RdpDrive> rdpDrives)
		{
			if (nonScriptable7 != null || nonScriptable6 != null || nonScriptable5 != null || nonScriptable4 != null || nonScriptable3 != null)
			{
				foreach (RdpDrive item in rdpDrives)
				{
					if (item != null)
					{
						IMsRdpDrive drive = FindDriveByName(item.Name);
						if (drive != null)
						{
							drive.RedirectionState = item.Redirect;
						}
					}
				}
			}
		}

		#endregion
		#region Devices
		private List<RdpDevice> GetRdpDevices()
		{
			RescanDevices(true);
			IMsRdpDeviceCollection devices = GetDeviceCollection();
			List<RdpDevice> rdpDevices = new List<RdpDevice>();
			if (devices == null || devices.DeviceCount < 1)
				return rdpDevices;

			for (int i = 0; i < devices.DeviceCount; i++)
			{
				RdpDevice rdpDevice = new RdpDevice(this.FindDeviceByIndex(i), i);
				rdpDevices.Add(rdpDevice);
			}

			return rdpDevices;


		}

		/// <summary>
		/// Works the same way as SetRdpDrives, but devices are matched by InstanceId. A null list
		/// throws.
		/// </summary>
		private void SetRdpDevices(List<RdpDevice> rdpDevices)
		{
			if (nonScriptable7 != null || nonScriptable6 != null || nonScriptable5 != null || nonScriptable4 != null || nonScriptable3 != null)
			{
				foreach (RdpDevice item in rdpDevices)
				{
					if (item != null)
					{
						IMsRdpDevice device = FindDeviceById(item.InstanceId);
						if (device != null)
						{
							device.RedirectionState = item.Redirect;
						}
					}
				}
			}
		}
		#endregion
		#region Finds and Indexers
		private IMsRdpDrive FindDriveByName(string name)
		{
			IMsRdpDriveCollection drives = GetDriveCollection();
			if (drives != null)
			{
				for (int i = 0; i < drives.DriveCount; i++)
				{
					IMsRdpDrive drive = FindDriveByIndex(i);
					// Drive names from the collection can carry NUL characters. These are removed
					// before the case-insensitive comparison.
					if (drive != null && drive.Name.Replace("\0", "").ToLower() == name.ToLower())
					{
						return drive;
					}

				}
			}
			return null;
		}

		private IMsRdpDrive FindDriveByIndex(int index)
		{
			IMsRdpDriveCollection drives = GetDriveCollection();
			IMsRdpDrive drive = null;
			if (drives != null)
			{
				drive = drives.get_DriveByIndex((uint)index);
			}
			return drive;
		}

		private IMsRdpDevice FindDeviceByName(string name)
		{
			IMsRdpDeviceCollection devices = GetDeviceCollection();
			if (devices != null)
			{
				for (int i = 0; i < devices.DeviceCount; i++)
				{
					IMsRdpDevice device = FindDeviceByIndex(i);
					if (device != null && device.FriendlyName.ToLower() == name.ToLower())
					{
						return device;
					}

				}
			}
			return null;
		}

		private IMsRdpDevice FindDeviceById(string id)
		{
			IMsRdpDeviceCollection devices = GetDeviceCollection();
			IMsRdpDevice device = null;
			if (devices != null)
			{
				device = devices.get_DeviceById(id);
			}
			return device;
		}

		private IMsRdpDevice FindDeviceByIndex(int index)
		{
			IMsRdpDeviceCollection devices = GetDeviceCollection();
			IMsRdpDevice device = null;

			if (devices != null)
			{
				device = devices.get_DeviceByIndex((uint)index);
			}
			return device;
		}
		#endregion

		/// <summary>
		/// Passing true as the argument asks the collection to rescan dynamically. A null
		/// collection, which occurs below non-scriptable version 3, is skipped.
		/// </summary>
		private void RescanDevices(bool @dynamic)
		{
			IMsRdpDeviceCollection devices = GetDeviceCollection();
			if (devices != null)
			{
				devices.RescanDevices(@dynamic);
			}
		}
		private void RescanDrives(bool @dynamic)
		{
			IMsRdpDriveCollection devices = GetDriveCollection();
			if (devices != null)
			{
				devices.RescanDrives(@dynamic);
			}
		}
		/// <summary>
		/// Drive and device collections exist only from non-scriptable version 3 on. Below that,
		/// null is returned, and every caller treats null as "no drives" or "no devices".
		/// </summary>
		private IMsRdpDeviceCollection GetDeviceCollection()
		{
			if (nonScriptable7 != null)
				return nonScriptable7.DeviceCollection;
			if (nonScriptable6 != null)
				return nonScriptable6.DeviceCollection;
			if (nonScriptable5 != null)
				return nonScriptable5.DeviceCollection;
			if (nonScriptable4 != null)
				return nonScriptable4.DeviceCollection;
			if (nonScriptable3 != null)
				return nonScriptable3.DeviceCollection;

			return null;
		}
		private IMsRdpDriveCollection GetDriveCollection()
		{
			if (nonScriptable7 != null)
				return nonScriptable7.DriveCollection;
			if (nonScriptable6 != null)
				return nonScriptable6.DriveCollection;
			if (nonScriptable5 != null)
				return nonScriptable5.DriveCollection;
			if (nonScriptable4 != null)
				return nonScriptable4.DriveCollection;
			if (nonScriptable3 != null)
				return nonScriptable3.DriveCollection;

			return null;
		}

		#region NotifyEvents
		private bool m_notifyEvents = true;

		/// <summary>
		/// Specifies whether to retrieve events raised by the RDP control.
		/// </summary>
		[Description("Specifies whether to retrieve events raised by the RDP control.")]
		[Category("\t\tRDP Control Settings")]
		public bool NotifyEvents
		{
			get
			{
				return m_notifyEvents;
			}
			set
			{
				m_notifyEvents = value;
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Fires when a fatal error occurs.
		/// </summary>
		public event OnFatalErrorEventHandler OnFatalError;
		public delegate void OnFatalErrorEventHandler(object sender, OnFatalErrorEventArgs e);
		/// <summary>
		/// Every forwarder here raises its event only when a handler is attached and NotifyEvents
		/// is true. Otherwise the ActiveX event is dropped.
		/// </summary>
		private void rdpControl_OnFatalError(object sender, AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEvent e)
		{
			if (OnFatalError != null && m_notifyEvents == true)
				OnFatalError(this, new OnFatalErrorEventArgs(e.errorCode));
		}

		public event OnConfirmCloseEventHandler OnConfirmClose;
		public delegate bool OnConfirmCloseEventHandler(object sender, System.EventArgs e);
		private void rdpControl_OnConfirmClose(object sender, AxMSTSCLib.IMsTscAxEvents_OnConfirmCloseEvent e)
		{
			// The handler's return value becomes the control's allow-close answer. When no handler
			// runs, the control's own default applies.
			if (OnConfirmClose != null && m_notifyEvents == true)
				e.pfAllowClose = OnConfirmClose(this, new System.EventArgs());
		}

		public event System.EventHandler OnRequestContainerMinimize;
		private void rdpControl_OnRequestContainerMinimize(object sender, System.EventArgs e)
		{
			// Unlike the other forwarders, this one passes the inner ActiveX control as the
			// sender, not this control.
			if (OnRequestContainerMinimize != null && m_notifyEvents == true)
				OnRequestContainerMinimize(sender, e);
		}
		public event System.EventHandler OnRequestGoFullScreen;
		private void rdpControl_OnRequestGoFullScreen(object sender, EventArgs e)
		{
			if (OnRequestGoFullScreen != null && m_notifyEvents == true)
				OnRequestGoFullScreen(this, e);
		}
		public event System.EventHandler OnRequestLeaveFullScreen;
		private void rdpControl_OnRequestLeaveFullScreen(object sender, EventArgs e)
		{
			if (OnRequestLeaveFullScreen != null && m_notifyEvents == true)
				OnRequestLeaveFullScreen(this, e);
		}
		public event OnDisconnectedEventHandler OnDisconnected;
		public delegate void OnDisconnectedEventHandler(object sender, OnDisconnectedEventArgs e);
		private void rdpControl_OnDisconnected(object sender, AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEvent e)
		{
			if (OnDisconnected != null && m_notifyEvents == true)
				OnDisconnected(this, new OnDisconnectedEventArgs(e.discReason));
		}
		public event EventHandler OnConnecting;
		private void rdpControl_OnConnecting(object sender, EventArgs e)
		{
			if (OnConnecting != null && m_notifyEvents == true)
				OnConnecting(this, e);
		}
		public event EventHandler OnConnected;
		private void rdpControl_OnConnected(object sender, EventArgs e)
		{
			if (OnConnected != null && m_notifyEvents == true)
				OnConnected(this, e);
		}

		public event OnLogonErrorEventHandler OnLogonError;
		public delegate void OnLogonErrorEventHandler(object sender, OnLogonErrorEventArgs e);
		
		private void rdpControl_OnLogonError(object sender, AxMSTSCLib.IMsTscAxEvents_OnLogonErrorEvent e)
		{
			if (OnLogonError != null && m_notifyEvents == true)
				OnLogonError(this, new OnLogonErrorEventArgs(e.lError));
		}
		public event EventHandler OnLoginComplete;
		private void rdpControl_OnLoginComplete(object sender, EventArgs e)
		{
			if (OnLoginComplete != null && m_notifyEvents == true)
				OnLoginComplete(this, e);
		}
		public event EventHandler OnEnterFullScreenMode;
		private void rdpControl_OnEnterFullScreenMode(object sender, EventArgs e)
		{
			if (OnEnterFullScreenMode != null && m_notifyEvents == true)
				OnEnterFullScreenMode(this, e);
		}
		public event OnAutoReconnectingEventHandler OnAutoReconnecting;
		public delegate AutoReconnectContinueState OnAutoReconnectingEventHandler(object sender, OnAutoReconnectingEventArgs e);
		private void rdpControl_OnAutoReconnecting(object sender, AxMSTSCLib.IMsTscAxEvents_OnAutoReconnectingEvent e)
		{
			// The handler's enum value is written as an int straight into pArcContinueStatus. The
			// order Automatic=0, Stop=1, Manual=2 in AutoReconnectContinueState must therefore not
			// change.
			if (OnAutoReconnecting != null && m_notifyEvents == true)
				e.pArcContinueStatus = (int)OnAutoReconnecting(this, new OnAutoReconnectingEventArgs(e.attemptCount, e.disconnectReason));
		}
		#endregion
		#region Error Description Functions
		/// <summary>
		/// Retrieves a string based on the error id to give a verbose description of the disconnect error
		/// </summary>
		/// <param name="id">Error id</param>
		/// <returns></returns>
		public string GetDisconnectErrorDescription(int id)
		{
			// Clients 5 to 10 ask the control, using the current ExtendedDisconnectReason. Client
			// 11 and clients below 5 fall back to the fixed table.
			string errmsg = String.Empty;

			if (rdpClient10 != null)
			{
				errmsg = rdpClient10.GetErrorDescription((uint)id, (uint)rdpClient10.ExtendedDisconnectReason);
			}
			else if (rdpClient9 != null)
			{
				errmsg = rdpClient9.GetErrorDescription((uint)id, (uint)rdpClient9.ExtendedDisconnectReason);
			}
			else if (rdpClient8 != null)
			{
				errmsg = rdpClient8.GetErrorDescription((uint)id, (uint)rdpClient8.ExtendedDisconnectReason);
			}
			else if (rdpClient7 != null)
			{
				errmsg = rdpClient7.GetErrorDescription((uint)id, (uint)rdpClient7.ExtendedDisconnectReason);
			}
			else if (rdpClient6 != null)
			{
				errmsg = rdpClient6.GetErrorDescription((uint)id, (uint)rdpClient6.ExtendedDisconnectReason);
			}
			else if (rdpClient5 != null)
			{
				errmsg = rdpClient5.GetErrorDescription((uint)id, (uint)rdpClient5.ExtendedDisconnectReason);

			}
			else
			{
				errmsg = this.GetDisconnectErrorDescriptionClassic(id);
			}

			return errmsg;
		}

		/// <summary>
		/// Retrieves a string based on the login error id
		/// </summary>
		/// <param name="id">Error id</param>
		/// <returns></returns>
		public string GetLogonErrorDescription(int id)
		{
			switch (id)
			{
				case -3:
					return "Winlogon is ending silently.";
				case -4:
					return "Winlogon is displaying the Reconnect dialog box.";
				case -5:
					return "Winlogon is displaying the Session Contention dialog box.";
				case -6:
					return "Winlogon is displaying the No Permissions dialog box.";
				case -7:
					return "Winlogon is displaying the Disconnect Refused dialog box.";
				case -2:
					return "Winlogon is continuing with the logon process.";
				case -1:
					return "The user was denied access.";
				// NTSTATUS codes above 0x7FFFFFFF need unchecked casts to compare against the
				// signed error id.
				case unchecked((int)0xC000006D):
					return "The attempted logon is not valid. This is due to either an incorrect user name or incorrect authentication information.";
				case unchecked((int)0xC000006E):
					return "The user name and authentication information are valid, but authentication was blocked due to restrictions on the user account, such as time-of-day restrictions.";
				case unchecked((int)0xC0000224):
					return "The password is expired. The user must update their password to continue logging on.";
				case 1:
					return "The password is expired. The user must update their password to continue logging on.";
				case 2:
					return "Another logon or post-logon error occurred. The Remote Desktop client displays a logon screen to the user.";
				case 3:
					return "The Remote Desktop client displays a dialog box that contains important information for the user.";
			}

			return "Unknown Error";
		}

		/// <summary>
		/// Looks up a disconnect reason in a fixed table. This is used only when the client is
		/// older than version 5, because those clients have no GetErrorDescription. Ids 0 to 3999
		/// without an entry return null. Negative ids, and ids of 4000 or more, throw
		/// IndexOutOfRangeException, which is logged and turned into "Unknown error".
		/// </summary>
		public string GetDisconnectErrorDescriptionClassic(int id)
		{
			//This is not an exhaustive list, but it covers the most common disconnect reasons
			string[] msg = new string[4000];
			msg[1] = "Local disconnection";
			msg[2] = "Remote disconnection by user";
			msg[3] = "Remote disconnection by server";
			msg[260] = "DNS lookup failed";
			msg[262] = "Out of memory";
			msg[264] = "Connection timed Out";
			msg[516] = "Windows Sockets connect failed";
			msg[518] = "Out of memory";
			msg[520] = "Host not found";
			msg[772] = "Windows Sockets send call failed";
			msg[774] = "Out of memory";
			msg[776] = "The IP address specified is not valid";
			msg[1028] = "Windows Sockets recv call failed";
			msg[1030] = "Security data is not valid";
			msg[1032] = "Internal error";
			msg[1286] = "The encryption method specified is not valid";
			msg[1288] = "DNS lookup failed";
			msg[1540] = "Windows Sockets gethostbyname call failed";
			msg[1542] = "Server security data is not valid";
			msg[1544] = "Internal timer error";
			msg[1796] = "Time-out occurred";
			msg[1798] = "Failed to unpack server certificate";
			msg[2052] = "Bad IP address specified";
			msg[2054] = "Internal Security Error";
			msg[2056] = "License negotiation failed";
			msg[2308] = "Socket closed";
			msg[2310] = "Internal security error";
			msg[2312] = "Licensing time-out";
			msg[2566] = "Internal security error";
			msg[2822] = "Encryption error";
			msg[2824] = "Your session was taken by someone else";
			msg[3078] = "Decryption error";
			msg[3080] = "Decompression error";

			msg[0] = "No information is available";
			try
			{
				// For example, id 264 returns "Connection timed Out", and id 5 returns null
				// because that slot was never filled.
				return msg[id];
			}
			catch (Exception e)
			{
				m_errorLog.AddError("Error finding Disconnect Error Description", e);
				return "Unknown error";
			}
		}

		/// <summary>
		/// Retrieve a fatal error description given it's error id
		/// </summary>
		/// <param name="id">Error Id</param>
		/// <returns></returns>
		public string GetFatalErrorDescription(int id)
		{
			switch (id)
			{

				case 0:
					return "An unknown error has occurred";
				case 1:
					return "Internal error code 1";
				case 2:
					return "An out-of-memory error has occurred";
				case 3:
					return "A window-creation error has occurred";
				case 4:
					return "Internal error code 2";
				case 5:
					return "Internal error code 3 (invalid state)";
				case 6:
					return "Internal error code 4";
				case 7:
					return "An unrecoverable error has occurred during client connection";
				case 100:
					return "Winsock initialization error";

			}
			return "Unknown Error";
		}
		#endregion

		#region Version Info
		private static int m_versionMajor = -1;
		/// <summary>
		/// Creates, reads and disposes a temporary client control. Any failure is wrapped into a
		/// single exception with the original as its inner exception.
		/// </summary>
		public static Version GetVersion()
		{
			AxMsRdpClientNotSafeForScripting rdpClient = null;
			try
			{
				rdpClient = new AxMsRdpClientNotSafeForScripting();
				(rdpClient as System.ComponentModel.ISupportInitialize).BeginInit();
				rdpClient.CreateControl();
				(rdpClient as System.ComponentModel.ISupportInitialize).EndInit();
				return new Version(rdpClient.Version);
			}
			catch (Exception e)
			{
				throw new Exception("Could not read RDP Version", e);
			}
			finally
			{
				if (rdpClient != null)
				{
					rdpClient.Dispose();
				}
			}
		}

		public static int VersionMajor
		{
			get
			{
				// -1 marks "not read yet". The first access creates a temporary control, and later
				// accesses use the cached major version.
				if (m_versionMajor == -1)
				{
					m_versionMajor = GetVersion().Major;
				}
				return m_versionMajor;
			}
		}

		/// <summary>
		/// NLA is treated as available only when credssp.dll is listed under SecurityProviders. If
		/// the OS is 6.2 or newer, that alone is enough. On older systems, "tspkg" must also appear
		/// in the Lsa or Lsa\OSConfig "Security Packages" list. Any exception, including a missing
		/// OSConfig key, gives false.
		/// </summary>
		public static bool SupportsNLA
		{
			get
			{
				bool success = false;
				try
				{
					success = false;
					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;
					regKey = regKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\SecurityProviders");
					if (regKey == null)
					{
						return false;
					}

					string packages = regKey.GetValue("SecurityProviders", "").ToString();
					if (packages==string.Empty)
					{
						return false;
					}

					if (!packages.Contains("credssp.dll"))
					{
						return false;
					}

					if (System.Environment.OSVersion.Version.Major > 6)
					{
						return true;
					}

					if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor > 1)
					{
						return true;
					}

					regKey = Microsoft.Win32.Registry.LocalMachine;
					regKey = regKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Lsa");
					if (regKey == null)
					{
						return false;
					}

					object value = regKey.GetValue("Security Packages", null);
					if (value != null)
					{
						try
						{
							// "Security Packages" is expected to be a multi-string value. Any
							// other type fails the string[] cast, and that failure counts as "not
							// found".
							foreach (string str in (string[])value)
							{
								if (str.ToLower() == "tspkg")
								{
									success = true;
									break;
								}
							}
						}
						catch (Exception)
						{ }
					}

					if (!success)
					{
						regKey = Microsoft.Win32.Registry.LocalMachine;
						regKey = regKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Lsa\\OSConfig");
						value = regKey.GetValue("Security Packages", null);
						if (value != null)
						{
							try
							{
								foreach (string str in (string[])value)
								{
									if (str.ToLower() == "tspkg")
									{
										success = true;
										break;
									}
								}
							}
							catch (Exception)
							{ }
						}
					}

					return success;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Gets the class name in use by the RDP control.
		/// </summary>
		[Description("Gets the class name in use by the RDP control.")]
		[Category("\t\tRDP Control Infos")]
		public string RdpClassName
		{
			get
			{
				if (rdpClient11 != null)
					return typeof(MyAxMsRdpClient11NotSafeForScripting).Name;
				if (rdpClient10 != null)
					return typeof(AxMsRdpClient10NotSafeForScripting).Name;
				if (rdpClient9 != null)
					return typeof(AxMsRdpClient9NotSafeForScripting).Name;
				if (rdpClient8 != null)
					return typeof(AxMsRdpClient8NotSafeForScripting).Name;
				if (rdpClient7 != null)
					return typeof(AxMsRdpClient7NotSafeForScripting).Name;
				if (rdpClient6 != null)
					return typeof(AxMsRdpClient6NotSafeForScripting).Name;
				if (rdpClient5 != null)
					return typeof(AxMsRdpClient5NotSafeForScripting).Name;
				if (rdpClient4 != null)
					return typeof(AxMsRdpClient4NotSafeForScripting).Name;
				if (rdpClient3 != null)
					return typeof(AxMsRdpClient3NotSafeForScripting).Name;
				if (rdpClient2 != null)
					return typeof(AxMsRdpClient2NotSafeForScripting).Name;
				if (rdpClient != null)
					return typeof(AxMsRdpClientNotSafeForScripting).Name;
				return "none";
			}
		}

		/// <summary>
		/// Gets the rdp class version in use by the RDP control.
		/// </summary>
		[Description("Gets the rdp class version in use by the RDP control.")]
		[Category("\t\tRDP Control Infos")]
		public int RdpClassVersion
		{
			// Derives the version number from the class name. For
			// "MyAxMsRdpClient11NotSafeForScripting", the text after "AxMsRdpClient" and before
			// "NotSafeForScripting" is "11", so the result is 11. The base class leaves an empty
			// string, and "none" makes Substring fail. Both cases are logged and return -1.
			get
			{
				string className = RdpClassName;
				try
				{
					string begin = @"AxMsRdpClient";
					string end = @"NotSafeForScripting";
					// IndexOf finds "AxMsRdpClient" inside the "MyAx..." names as well, so the
					// prefix before it is skipped.
					string vstring = className.Substring(className.IndexOf(begin) + begin.Length);
					vstring = vstring.Substring(0, vstring.IndexOf(end));
					return Convert.ToInt32(vstring);
				}
				catch (Exception e)
				{
					m_errorLog.AddError("Error parsing RDP Class Version", e);
				}

				return -1;
			}
		}


		/// <summary>
		/// Gets the class name in use by the NonScriptable interface.
		/// </summary>
		[Description("Gets the class name in use by the NonScriptable interface.")]
		[Category("\t\tRDP Control Infos")]
		public string NonScriptableClassName
		{
			get
			{
				if (nonScriptable7 != null)
					return typeof(IMsRdpClientNonScriptable7).Name;
				if (nonScriptable6 != null)
					return typeof(IMsRdpClientNonScriptable6).Name;
				if (nonScriptable5 != null)
					return typeof(IMsRdpClientNonScriptable5).Name;
				if (nonScriptable4 != null)
					return typeof(IMsRdpClientNonScriptable4).Name;
				if (nonScriptable3 != null)
					return typeof(IMsRdpClientNonScriptable3).Name;
				if (nonScriptable2 != null)
					return typeof(IMsRdpClientNonScriptable2).Name;
				if (nonScriptable != null)
					return typeof(IMsRdpClientNonScriptable).Name;
				return "none";
			}
		}

		/// <summary>
		/// Gets the rdp class version in use by the NonScriptable interface.
		/// </summary>
		[Description("Gets the rdp class version in use by the NonScriptable interface.")]
		[Category("\t\tRDP Control Infos")]
		public int NonScriptableClassVersion
		{
			// Parses the digits after "IMsRdpClientNonScriptable". For example,
			// "IMsRdpClientNonScriptable5" gives 5. The base interface leaves "" and "none" is too
			// short, so both log and give -1. This is why every ">= 3" or ">= 5" gate below treats
			// the base interface and a missing interface as unsupported.
			get
			{
				string className = NonScriptableClassName;
				try
				{
					string begin = @"IMsRdpClientNonScriptable";
					return Convert.ToInt32(className.Substring(className.IndexOf(begin) + begin.Length));
				}
				catch (Exception e)
				{
					m_errorLog.AddError("Error parsing Non Scriptable Class Version", e);
				}

				return -1;
			}
		}
		#endregion
		#region Connections
		///call this to attempt the server connection
		public void Connect()
		{
			CallMethod("Connect", false, null);
		}

		///call this to disconnect from the server
		public void Disconnect()
		{
			CallMethod("Disconnect", false, null);
		}
		#endregion
		#region Reconnections
		/// <summary>
		/// Uses the control's own Reconnect only when the configuration enables it and the client
		/// is version 8 or later. It passes the control's current size, in pixels, as the new
		/// desktop size. A false result tells the caller that no reconnect was started.
		/// </summary>
		public bool Reconnect()
		{
			if (ConfigDataAccessor.ConnectionSettings.OnReconnectUseRdpReconnect == true)
			{
				if (rdpClient11 != null)
				{
					rdpClient11.Reconnect((uint)rdpClient11.Width, (uint)rdpClient11.Height);
					return true;
				}
				if (rdpClient10 != null)
				{
					rdpClient10.Reconnect((uint)rdpClient10.Width, (uint)rdpClient10.Height);
					return true;
				}
				else if (rdpClient9 != null)
				{
					rdpClient9.Reconnect((uint)rdpClient9.Width, (uint)rdpClient9.Height);
					return true;
				}
				else if (rdpClient8 != null)
				{
					rdpClient8.Reconnect((uint)rdpClient8.Width, (uint)rdpClient8.Height);
					return true;
				}
			}

			return false;
		}
		#endregion

		#region MultiScreen
		/// <summary>
		/// Gets the Coordinates of the whole Remote Monitor(s) (multi or single)
		/// </summary>
		/// <returns></returns>
		public Rectangle GetRemoteMonitorBounds()
		{
			// A bounding box for all remote monitors exists only from non-scriptable version 5 on.
			// Otherwise Rectangle.Empty is returned.
			if (nonScriptable7 != null)
			{
				int left, top, width, height;
				nonScriptable7.GetRemoteMonitorsBoundingBox(out left, out top, out width, out height);
				return new Rectangle(left, top, width, height);
			}
			if (nonScriptable6 != null)
			{
				int left, top, width, height;
				nonScriptable6.GetRemoteMonitorsBoundingBox(out left, out top, out width, out height);
				return new Rectangle(left, top, width, height);
			}
			if (nonScriptable5 != null)
			{
				int left, top, width, height;
				nonScriptable5.GetRemoteMonitorsBoundingBox(out left, out top, out width, out height);
				return new Rectangle(left, top, width, height);
			}
			return Rectangle.Empty;
		}
		#endregion
		#region COM Invoking
		/// <summary>
		/// When this is false, reflection failures in SetValue and CallMethod are only logged, and
		/// the caller receives null or no effect.
		/// </summary>
		private bool m_throwReflectionErrors = false;

		/// <summary>
		/// Specifies whether to allow the RDP control to throw certain reflection errors.
		/// </summary>
		public bool ThrowReflectionErrors
		{
			get
			{
				return m_throwReflectionErrors;
			}
			set
			{
				m_throwReflectionErrors = value;
			}
		}

		/// <summary>
		/// Gets a value on a property on the current object via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private object GetValue(string property)
		{

			return GetValue(property, false);


		}
		/// <summary>
		/// Gets a value on a property on the current object via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private object GetValue(string property, bool nonscriptable)
		{
			// The property name is passed to Utils unchanged, including dotted names such as
			// "AdvancedSettings2.RDPPort". Only the single existing client or interface is used.
			// The result is null when none exists.
			if (nonscriptable == false)
			{
				//use the standard interface object
				if (rdpClient11 != null)
				{
					return Utils.GetValue(rdpClient11, property);
				}
				if (rdpClient10 != null)
				{
					return Utils.GetValue(rdpClient10, property);
				}
				if (rdpClient9 != null)
				{
					return Utils.GetValue(rdpClient9, property);
				}
				if (rdpClient8 != null)
				{
					return Utils.GetValue(rdpClient8, property);
				}
				if (rdpClient7 != null)
				{
					return Utils.GetValue(rdpClient7, property);
				}
				if (rdpClient6 != null)
				{
					return Utils.GetValue(rdpClient6, property);
				}
				if (rdpClient5 != null)
				{
					return Utils.GetValue(rdpClient5, property);
				}
				if (rdpClient4 != null)
				{
					return Utils.GetValue(rdpClient4, property);
				}
				if (rdpClient3 != null)
				{
					return Utils.GetValue(rdpClient3, property);
				}
				if (rdpClient2 != null)
				{
					return Utils.GetValue(rdpClient2, property);
				}
				if (rdpClient != null)
				{
					return Utils.GetValue(rdpClient, property);
				}
			}
			else
			{
				//use the nonscriptable object
				if (nonScriptable7 != null)
				{
					return Utils.GetValue(nonScriptable7, property, typeof(IMsRdpClientNonScriptable7));
				}
				if (nonScriptable6 != null)
				{
					return Utils.GetValue(nonScriptable6, property, typeof(IMsRdpClientNonScriptable6));
				}
				if (nonScriptable5 != null)
				{
					return Utils.GetValue(nonScriptable5, property, typeof(IMsRdpClientNonScriptable5));
				}
				if (nonScriptable4 != null)
				{
					return Utils.GetValue(nonScriptable4, property, typeof(IMsRdpClientNonScriptable4));
				}
				if (nonScriptable3 != null)
				{
					return Utils.GetValue(nonScriptable3, property, typeof(IMsRdpClientNonScriptable3));
				}
				if (nonScriptable2 != null)
				{
					return Utils.GetValue(nonScriptable2, property, typeof(IMsRdpClientNonScriptable2));
				}
				if (nonScriptable != null)
				{
					return Utils.GetValue(nonScriptable, property, typeof(IMsRdpClientNonScriptable));
				}
			}
			return null;
		}
		public MSTSCLib.IMsRdpExtendedSettings ExtendedSettings
		{
			get
			{
				// The result is null when only client 2 or the base client exists. Callers such as
				// RedirectAzureAdSingleSignOn then fail with a NullReferenceException.
				MSTSCLib.IMsRdpExtendedSettings es = null;

				if (rdpClient11 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient11.GetOcx());

				if (rdpClient10 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient10.GetOcx());
				else if (rdpClient9 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient9.GetOcx());
				else if (rdpClient8 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient8.GetOcx());
				else if (rdpClient7 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient7.GetOcx());
				else if (rdpClient6 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient6.GetOcx());
				else if (rdpClient5 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient5.GetOcx());
				else if (rdpClient4 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient4.GetOcx());
				else if (rdpClient3 != null)
					es = (MSTSCLib.IMsRdpExtendedSettings)(this.rdpClient3.GetOcx());
				return es;
			}
		}
		/// <summary>
		/// Gets a boolean value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsBool(string property)
		{
			return GetValueAsBool(property, false);


		}
		/// <summary>
		/// Gets a boolean value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsBool(string property, bool nonscriptable)
		{
			// Failure fallbacks: bool gives false, int gives -1, uint gives uint.MaxValue, short
			// gives -1 and string gives "". The enum getters below recognise these sentinels and
			// map them to defaults.
			try
			{
				return (bool)GetValue(property, nonscriptable);

			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsBool(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return false;
			}
		}

		/// <summary>
		/// Gets an integer value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private int GetValueAsInt(string property)
		{
			return GetValueAsInt(property, false);
		}

		/// <summary>
		/// Gets an integer value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private int GetValueAsInt(string property, bool nonscriptable)
		{
			try
			{
				return (int)GetValue(property, nonscriptable);

			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsInt(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return -1;
			}
		}

		/// <summary>
		/// Gets an unsigned integer value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private uint GetValueAsUint(string property)
		{
			return GetValueAsUint(property, false);
		}

		/// <summary>
		/// Gets an unsigned integer value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private uint GetValueAsUint(string property, bool nonscriptable)
		{
			try
			{
				return (uint)GetValue(property, nonscriptable);

			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsUint(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return uint.MaxValue;
			}
		}

		/// <summary>
		/// Gets a short (16 bit integer) value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private short GetValueAsShort(string property)
		{
			return GetValueAsShort(property, false);
		}

		/// <summary>
		/// Gets a short (16 bit integer) value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private short GetValueAsShort(string property, bool nonscriptable)
		{
			try
			{
				return (short)GetValue(property, nonscriptable);
			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsShort(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return -1;
			}
		}

		/// <summary>
		/// Gets Boolean value based on Short property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsShortBool(string property)
		{
			return GetValueAsShortBool(property, false);
		}

		/// <summary>
		/// Gets Boolean value based on Short property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsShortBool(string property, bool nonscriptable)
		{

			try
			{
				// Only exactly 1 counts as true. The failure value -1 therefore reads as false.
				return GetValueAsShort(property, nonscriptable) == 1;
			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsShortBool(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return false;
			}
		}

		/// <summary>
		/// Gets Boolean value based on int property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsIntBool(string property)
		{
			return GetValueAsIntBool(property, false);
		}

		/// <summary>
		/// Gets Boolean value based on int property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsIntBool(string property, bool nonscriptable)
		{
			try
			{
				return GetValueAsInt(property, nonscriptable) == 1;
			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsIntBool(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return false;
			}
		}
		/// <summary>
		/// Gets Boolean value based on unit property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsUintBool(string property)
		{
			return GetValueAsUintBool(property, false);
		}

		/// <summary>
		/// Gets Boolean value based on unit property via reflection (1 == true, other == false).
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private bool GetValueAsUintBool(string property, bool nonscriptable)
		{
			try
			{
				return GetValueAsUint(property, nonscriptable) == 1;
			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsUintBool(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return false;
			}
		}
		/// <summary>
		/// Gets a string value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <returns>value of the property</returns>
		private string GetValueAsString(string property)
		{
			return GetValueAsString(property, false);
		}

		/// <summary>
		/// Gets a string value on a property via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <returns>value of the property</returns>
		private string GetValueAsString(string property, bool nonscriptable)
		{
			try
			{
				return (string)GetValue(property, nonscriptable);

			}
			catch (Exception e)
			{
				m_errorLog.AddError("GetValueAsString(" + property + ", " + nonscriptable.ToString() + ") failed", e);
				return string.Empty;
			}
		}
		/// <summary>
		/// Sets a value on an object via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="value">value to set the property to</param>
		private void SetValue(string property, object value)
		{
			SetValue(property, value, false);
		}

		/// <summary>
		/// Sets a value on an object via reflection.
		/// </summary>
		/// <param name="property">name of the property</param>
		/// <param name="value">value to set the property to</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		private void SetValue(string property, object value, bool nonscriptable)
		{
			try
			{
				if (nonscriptable == false)
				{
					//use the standard interface object
					if (rdpClient11 != null)
					{
						Utils.SetValue(rdpClient11, property, value);
					}
					else
					{
						if (rdpClient10 != null)
						{
							Utils.SetValue(rdpClient10, property, value);
						}
						else
						{
							if (rdpClient9 != null)
							{
								Utils.SetValue(rdpClient9, property, value);
							}
							else
							{
								if (rdpClient8 != null)
								{
									Utils.SetValue(rdpClient8, property, value);
								}
								else
								{
									if (rdpClient7 != null)
									{
										Utils.SetValue(rdpClient7, property, value);
									}
									else
									{
										if (rdpClient6 != null)
										{
											Utils.SetValue(rdpClient6, property, value);
										}
										else
										{
											if (rdpClient5 != null)
											{
												Utils.SetValue(rdpClient5, property, value);
											}
											else
											{
												if (rdpClient4 != null)
												{
													Utils.SetValue(rdpClient4, property, value);
												}
												else
												{
													if (rdpClient3 != null)
													{
														Utils.SetValue(rdpClient3, property, value);
													}
													else
													{
														if (rdpClient2 != null)
														{
															Utils.SetValue(rdpClient2, property, value);
														}
														else
														{
															if (rdpClient != null)
															{
																Utils.SetValue(rdpClient, property, value);
															}
														}

													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					//use the nonscriptable object
					if (nonScriptable7 != null)
					{
						Utils.SetValue(nonScriptable7, property, value, typeof(IMsRdpClientNonScriptable7));
					}
					else
					{
						if (nonScriptable6 != null)
						{
							Utils.SetValue(nonScriptable6, property, value, typeof(IMsRdpClientNonScriptable6));
						}
						else
						{
							if (nonScriptable5 != null)
							{
								Utils.SetValue(nonScriptable5, property, value, typeof(IMsRdpClientNonScriptable5));
							}
							else
							{
								if (nonScriptable4 != null)
								{
									Utils.SetValue(nonScriptable4, property, value, typeof(IMsRdpClientNonScriptable4));
								}
								else
								{
									if (nonScriptable3 != null)
									{
										Utils.SetValue(nonScriptable3, property, value, typeof(IMsRdpClientNonScriptable3));
									}
									else
									{
										if (nonScriptable2 != null)
										{
											Utils.SetValue(nonScriptable2, property, value, typeof(IMsRdpClientNonScriptable2));
										}
										else
										{
											if (nonScriptable != null)
											{
												Utils.SetValue(nonScriptable, property, value, typeof(IMsRdpClientNonScriptable));
											}
										}

									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Every failure is recorded in ErrorLog. It is rethrown only when
				// ThrowReflectionErrors is set.
				m_errorLog.AddError("SetValue(" + property + ", " + value.ToString() + ", " + nonscriptable.ToString() + ") failed", e);
				if (m_throwReflectionErrors)
					throw;
			}
		}


		/// <summary>
		/// Calls a method on the current object via reflection.
		/// </summary>
		/// <param name="method">name of the method</param>
		/// <param name="nonscriptable">True: this object is NonScriptable, False: standard interface object</param>
		/// <param name="parameters">parameters to be passed to the method</param>
		/// <returns>value returned from the method</returns>
		private object CallMethod(string method, bool nonscriptable, params object[] parameters)
		{
			// Returns the method's result, or null when the call fails, when no client exists, or
			// when the method itself returns nothing.
			try
			{
				if (nonscriptable == false)
				{
					//use the standard interface object
					if (rdpClient11 != null)
					{
						return Utils.CallMethod(rdpClient11, method, parameters);
					}
					else
					{
						if (rdpClient10 != null)
						{
							return Utils.CallMethod(rdpClient10, method, parameters);
						}
						else
						{
							if (rdpClient9 != null)
							{
								return Utils.CallMethod(rdpClient9, method, parameters);
							}
							else
							{
								if (rdpClient8 != null)
								{
									return Utils.CallMethod(rdpClient8, method, parameters);
								}
								else
								{
									if (rdpClient7 != null)
									{
										return Utils.CallMethod(rdpClient7, method, parameters);
									}
									else
									{
										if (rdpClient6 != null)
										{
											return Utils.CallMethod(rdpClient6, method, parameters);
										}
										else
										{
											if (rdpClient5 != null)
											{
												return Utils.CallMethod(rdpClient5, method, parameters);
											}
											else
											{
												if (rdpClient4 != null)
												{
													return Utils.CallMethod(rdpClient4, method, parameters);
												}
												else
												{
													if (rdpClient3 != null)
													{
														return Utils.CallMethod(rdpClient3, method, parameters);
													}
													else
													{
														if (rdpClient2 != null)
														{
															return Utils.CallMethod(rdpClient2, method, parameters);
														}
														else
														{
															if (rdpClient != null)
															{
																return Utils.CallMethod(rdpClient, method, parameters);
															}
														}

													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					//use the nonscriptable object
					if (nonScriptable7 != null)
					{
						return Utils.CallMethod(nonScriptable7, method, typeof(IMsRdpClientNonScriptable7), parameters);
					}
					else
					{
						if (nonScriptable6 != null)
						{
							return Utils.CallMethod(nonScriptable6, method, typeof(IMsRdpClientNonScriptable6), parameters);
						}
						else
						{
							if (nonScriptable5 != null)
							{
								return Utils.CallMethod(nonScriptable5, method, typeof(IMsRdpClientNonScriptable5), parameters);
							}
							else
							{
								if (nonScriptable4 != null)
								{
									return Utils.CallMethod(nonScriptable4, method, typeof(IMsRdpClientNonScriptable4), parameters);
								}
								else
								{
									if (nonScriptable3 != null)
									{
										return Utils.CallMethod(nonScriptable3, method, typeof(IMsRdpClientNonScriptable3), parameters);
									}
									else
									{
										if (nonScriptable2 != null)
										{
											return Utils.CallMethod(nonScriptable2, method, typeof(IMsRdpClientNonScriptable2), parameters);
										}
										else
										{
											if (nonScriptable != null)
											{
												return Utils.CallMethod(nonScriptable, method, typeof(IMsRdpClientNonScriptable), parameters);
											}
										}

									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// parameters.ToString() logs only the array type name, not the argument values.
				m_errorLog.AddError("CallMethod(" + method + ", " + nonscriptable.ToString() + ", " + (parameters == null ? string.Empty : parameters.ToString()) + ") failed", e);
				if (m_throwReflectionErrors)
					throw;
			}
			return null;
		}
		#endregion
		#region RDP Settings
		#region ConnectionStatus
		/// <summary>
		/// Retrieves the connection state of the current control.
		/// </summary>
		[Description("Retrieves the connection state of the current control.")]
		[Category("\tRDP Settings")]
		public bool IsConnected
		{
			get
			{
				return GetValueAsShortBool("Connected");
			}
		}
		#endregion
		#region Hostname / URL
		/// <summary>
		/// Specifies the name of the server to which the current control is connected.
		/// </summary>
		[Description("Specifies the name of the server to which the current control is connected.")]
		[Category("\tRDP Settings")]
		public string Hostname
		{
			get
			{
				return GetValueAsString("Server");
			}
			set
			{
				SetValue("Server", value);
			}
		}
		#endregion
		#region Port / Url
		/// <summary>
		/// Specifies the connection port.
		/// </summary>
		[Description("Specifies the connection port.")]
		[Category("\tRDP Settings")]
		public int Port
		{
			get
			{
				return GetValueAsInt("AdvancedSettings2.RDPPort");
			}
			set
			{
				SetValue("AdvancedSettings2.RDPPort", value);
			}
		}
		#endregion
		#region ConnectToConsole
		/// <summary>
		/// Specifies whether the control should attempt to connect to the console session of a server.
		/// </summary>
		[Description("Specifies whether the control should attempt to connect to the console session of a server.")]
		[Category("\tRDP Settings")]
		public bool ConnectToConsole
		{
			get
			{
				// Clients 6 to 11 read the newer AdvancedSettings7 flag. Older clients read
				// AdvancedSettings2.
				if (rdpClient11 != null || rdpClient10 != null || rdpClient9 != null || rdpClient8 != null || rdpClient7 != null || rdpClient6 != null)
					return GetValueAsBool("AdvancedSettings7.ConnectToAdministerServer");
				else
					return GetValueAsBool("AdvancedSettings2.ConnectToServerConsole");
			}
			set
			{
				// Both flags are written on every set. On a client that lacks one of them, that
				// write fails and is logged, and the other write still takes effect.
				SetValue("AdvancedSettings7.ConnectToAdministerServer", value);
				SetValue("AdvancedSettings2.ConnectToServerConsole", value);
			}
		}
		#endregion
		#region Domain
		/// <summary>
		/// Specifies the domain to which the current user logs on.
		/// </summary>
		[Description("Specifies the domain to which the current user logs on.")]
		[Category("\tRDP Settings")]
		public string Domain
		{
			get
			{
				return GetValueAsString("Domain");
			}
			set
			{
				SetValue("Domain", value);
			}
		}
		#endregion
		#region Username
		/// <summary>
		/// Specifies the user name logon credential.
		/// </summary>
		[Description("Specifies the user name logon credential.")]
		[Category("\tRDP Settings")]
		public string Username
		{
			get
			{
				return GetValueAsString("UserName");
			}
			set
			{
				SetValue("UserName", value);
			}
		}
		#endregion
		#region Password
		private string m_password = string.Empty;
		/// <summary>
		/// Specifies the password with which to connect.
		/// </summary>
		[Description("Specifies the password with which to connect.")]
		[Category("\tRDP Settings")]
		[PasswordPropertyText(true)]
		public string Password
		{
			get
			{
				return m_password;
			}
			set
			{
				// The control gives no usable value back for the password, so the last value set
				// is cached and returned by the getter.
				SetValue("AdvancedSettings2.ClearTextPassword", value);
				m_password = value;
			}
		}
		#endregion
		#region MaxReconnectAttempts
		/// <summary>
		/// Specifies max reconnect attempts.
		/// </summary>
		[Description("Specifies max reconnect attempts.")]
		[Category("\tRDP Settings")]
		public int MaxReconnectAttempts
		{
			get
			{

				return GetValueAsInt("AdvancedSettings9.MaxReconnectAttempts");
			}
			set
			{
				SetValue("AdvancedSettings9.MaxReconnectAttempts", value);
			}
		}
		#endregion
		#region MinInputSendInterval
		/// <summary>
		/// Specifies min Input Send Interval.
		/// </summary>
		[Description("Specifies min Input Send Interval.")]
		[Category("\tRDP Settings")]
		public int MinInputSendInterval
		{
			get
			{
				return GetValueAsInt("AdvancedSettings2.minInputSendInterval");
			}
			set
			{
				SetValue("AdvancedSettings2.minInputSendInterval", value);
			}
		}
		#endregion
		#region SmartSize
		/// <summary>
		/// Specifies whether the display should be scaled to fit the client area of the control. Note that scroll bars do not appear when the SmartSizing property is enabled.
		/// </summary>
		[Description("Specifies whether the display should be scaled to fit the client area of the control. Note that scroll bars do not appear when the SmartSizing property is enabled.")]
		[Category("\tRDP Settings")]
		public bool SmartSize
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.SmartSizing");
			}
			set
			{
				SetValue("AdvancedSettings2.SmartSizing", value);
			}
		}
		#endregion
		#region Fullscreen
		/// <summary>
		/// Determines whether the client control is in full-screen mode.
		/// </summary>
		[Description("Determines whether the client control is in full-screen mode.")]
		[Category("\tRDP Settings")]
		public bool Fullscreen
		{
			get
			{
				return GetValueAsBool("FullScreen");
			}
			set
			{
				SetValue("FullScreen", value);
			}
		}
		#endregion
		#region FullscreenTitle
		private string m_fullscreenTitle = string.Empty;
		/// <summary>
		/// Specifies the window title displayed when the control is in full-screen mode.
		/// </summary>
		[Description("Specifies the window title displayed when the control is in full-screen mode.")]
		[Category("\tRDP Settings")]
		public string FullscreenTitle
		{
			get
			{
				return m_fullscreenTitle;
			}
			set
			{
				SetValue("FullScreenTitle", value);
				m_fullscreenTitle = value;
			}
		}
		#endregion
		#region ConnectionBarText
		/// <summary>
		/// Sets or retrieves the text to update the connection bar.
		/// </summary>
		[Description("Sets or retrieves the text to update the connection bar.")]
		[Category("\tRDP Settings")]
		public string ConnectionBarText
		{
			get
			{
				// ConnectionBarText exists only from non-scriptable version 3 on. Below that the
				// getter returns an empty string and the setter does nothing.
				if (NonScriptableClassVersion >= 3)
					return GetValueAsString("ConnectionBarText", true);
				return string.Empty;
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
					SetValue("ConnectionBarText", value, true);
			}
		}
		#endregion
		#region DesktopWidth & DesktopHeight
		/// <summary>
		/// Specifies the current control's width, in pixels, on the initial remote desktop.
		/// </summary>
		[Description("Specifies the current control's width, in pixels, on the initial remote desktop.")]
		[Category("\tRDP Settings")]
		public int DesktopWidth
		{
			get
			{
				return GetValueAsInt("DesktopWidth");
			}
			set
			{
				SetValue("DesktopWidth", value);
			}
		}
		/// <summary>
		/// Specifies the current control's height, in pixels, on the initial remote desktop.
		/// </summary>
		[Description("Specifies the current control's height, in pixels, on the initial remote desktop.")]
		[Category("\tRDP Settings")]
		public int DesktopHeight
		{
			get
			{
				return GetValueAsInt("DesktopHeight");
			}
			set
			{
				SetValue("DesktopHeight", value);
			}
		}
		#endregion
		#region HandleAsFullscreen
		/// <summary>
		/// Specifies whether the container-handled full-screen mode is enabled.
		/// </summary>
		[Description("Specifies whether the container-handled full-screen mode is enabled.")]
		[Category("\tRDP Settings")]
		public bool HandleAsFullscreen
		{
			get
			{
				return GetValueAsIntBool("AdvancedSettings2.ContainerHandledFullScreen");
			}
			set
			{
				// The control expects an int here, 1 or 0, not a bool.
				SetValue("AdvancedSettings2.ContainerHandledFullScreen", value == true ? 1 : 0);
			}
		}
		#endregion
		#region DisplayConnectionBar
		/// <summary>
		/// Specifies whether to use the connection bar.
		/// </summary>
		[Description("Specifies whether to use the connection bar.")]
		[Category("\tRDP Settings")]
		public bool DisplayConnectionBar
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.DisplayConnectionBar");
			}
			set
			{
				SetValue("AdvancedSettings2.DisplayConnectionBar", value);
			}
		}
		#endregion
		#region PinConnectionBar
		/// <summary>
		/// Specifies the state of the UI connection bar.
		/// </summary>
		[Description("Specifies the state of the UI connection bar.")]
		[Category("\tRDP Settings")]
		public bool PinConnectionBar
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.PinConnectionBar");
			}
			set
			{
				SetValue("AdvancedSettings2.PinConnectionBar", value);
			}
		}
		#endregion
		#region DisableConnectionBar
		private bool m_disableConnectionBar = false;
		/// <summary>
		/// Disables the Connection Bar. 
		/// </summary>
		[Description("Disables the Connection Bar.")]
		[Category("\tRDP Settings")]
		public bool DisableConnectionBar
		{
			get
			{
				return m_disableConnectionBar;
			}
			set
			{
				// On non-scriptable interfaces below version 5 the value is ignored, and the
				// cached value stays unchanged.
				if (NonScriptableClassVersion >= 5)
				{
					SetValue("DisableConnectionBar", value, true);
					m_disableConnectionBar = value;
				}
			}
		}
		#endregion
		#region Plugins
		private string m_pluginDlls = string.Empty;
		/// <summary>
		/// Specifies whether to use RDP Plugins or not.
		/// </summary>
		[Description("Specifies whether to use RDP Plugins or not.")]
		[Category("\tRDP Settings")]
		public bool PluginsEnabled
		{
			get
			{
				return m_pluginDlls != string.Empty;
			}
			set
			{
				// Builds a comma-separated list of plug-in DLLs. "webauthn.dll" comes first if
				// RedirectWebAuthn was set earlier, so RedirectWebAuthn must be set before this
				// property. When enabled, every non-empty "Name" under the current user's Addins
				// key is appended.
				string pluginDlls = string.Empty;
				if (m_WebAuthn)
				{
					pluginDlls = @"webauthn.dll";
				}

				if (value == true)
				{
					//get all entries from the HKCU\Software\Microsoft\Terminal Server Client\Default\Addins registry key
					if (OSHelper.GetPlatform() == OSHelper.Platform.X64)
					{
						try
						{
							// On 64-bit Windows the 64-bit registry view is opened explicitly, so
							// a 32-bit process reads the same Addins key as the 64-bit client.
							Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
							regKey = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Terminal Server Client\Default\Addins");
							if (regKey != null)
							{
								string[] subKeys = regKey.GetSubKeyNames();
								foreach (string subKey in subKeys)
								{
									Microsoft.Win32.RegistryKey tempKey = regKey.OpenSubKey(subKey, false);
									if (tempKey != null)
									{
										if ((string)tempKey.GetValue("Name", string.Empty) != string.Empty)
										{
											// Duplicates are detected by a case-insensitive
											// substring test on the list built so far.
											if (!pluginDlls.ToLower().Contains(tempKey.GetValue("Name").ToString().ToLower()))
											{
												if (!string.IsNullOrEmpty(pluginDlls))
													pluginDlls += @",";
												pluginDlls += tempKey.GetValue("Name")?.ToString();
											}
										}
									}
								}
							}

						}
						catch (Exception e)
						{
							m_errorLog.AddError("Error setting Plugins Enabled", e);
						}
					}
					else
					{
						try
						{
							Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\Default\Addins");
							if (regKey != null)
							{
								string[] subKeys = regKey.GetSubKeyNames();
								foreach (string subKey in subKeys)
								{
									Microsoft.Win32.RegistryKey tempKey = regKey.OpenSubKey(subKey, false);
									if (tempKey != null)
									{
										if ((string)tempKey.GetValue("Name", string.Empty) != string.Empty)
										{
											if (!pluginDlls.ToLower().Contains(tempKey.GetValue("Name").ToString().ToLower()))
											{
												if (!string.IsNullOrEmpty(pluginDlls))
													pluginDlls += @",";
												pluginDlls += tempKey.GetValue("Name")?.ToString();
											}
										}
									}
								}
							}

						}
						catch (Exception e)
						{
							m_errorLog.AddError("Error setting Plugins Enabled", e);
						}
					}


				}

				// An empty list is written as an empty string, which clears any plug-ins set
				// earlier.
				if (pluginDlls.Length > 0)
				{
					SetValue("AdvancedSettings.PluginDlls", pluginDlls);
					m_pluginDlls = pluginDlls;
				}
				else
				{
					SetValue("AdvancedSettings.PluginDlls", string.Empty);
					m_pluginDlls = string.Empty;
				}
			}
		}
		#endregion
		#region RedirectClipboard
		/// <summary>
		/// Sets or retrieves the configuration for clipboard redirection.
		/// </summary>
		[Description("Sets or retrieves the configuration for clipboard redirection.")]
		[Category("\tRDP Settings")]
		public bool RedirectClipboard
		{
			get
			{
				// Clients 6 and 7 have a direct clipboard flag. Every other client goes through
				// AdvancedSettings2.DisableRdpdr.
				if (rdpClient7 != null || rdpClient6 != null)
					return GetValueAsBool("AdvancedSettings6.RedirectClipboard");
				else
					return GetValueAsInt("AdvancedSettings2.DisableRdpdr") == 0;
			}
			set
			{
				if (rdpClient7 != null || rdpClient6 != null)
					SetValue("AdvancedSettings6.RedirectClipboard", value);
				else
					SetValue("AdvancedSettings2.DisableRdpdr", !value == true ? 1 : 0);
			}
		}
		#endregion
		#region RedirectPrinters
		/// <summary>
		/// Specifies whether redirection of printers is allowed.
		/// </summary>
		[Description("Specifies whether redirection of printers is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectPrinters
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.RedirectPrinters");
			}
			set
			{
				SetValue("AdvancedSettings2.RedirectPrinters", value);
			}
		}
		#endregion
		#region RedirectServerName
		/// <summary>
		/// Specifies whether redirection of server names is allowed.
		/// </summary>
		[Description("Specifies whether redirection of server names is allowed.")]
		[Category("\tRDP Settings")]
		public bool UseRedirectionServerName
		{
			get
			{
				return GetValueAsBool("AdvancedSettings6.RedirectServerName");
			}
			set
			{
				SetValue("AdvancedSettings6.RedirectServerName", value);
			}
		}
		#endregion
		#region Compress
		/// <summary>
		/// Specifies whether compression is enabled.
		/// </summary>
		[Description("Specifies whether compression is enabled.")]
		[Category("\tRDP Settings")]
		public int Compress
		{
			get
			{
				return GetValueAsInt("AdvancedSettings.Compress");
			}
			set
			{
				SetValue("AdvancedSettings.Compress", value);
			}
		}
		#endregion
		#region RedirectPorts
		/// <summary>
		/// Specifies whether redirection of local ports (for example, COM and LPT) is allowed.
		/// </summary>
		[Description("Specifies whether redirection of local ports (for example, COM and LPT) is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectPorts
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.RedirectPorts");
			}
			set
			{
				SetValue("AdvancedSettings2.RedirectPorts", value);
			}
		}
		#endregion
		#region RedirectDrives
		/// <summary>
		/// Specifies whether redirection of disk drives is allowed.
		/// </summary>
		[Description("Specifies whether redirection of disk drives is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectDrives
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.RedirectDrives");
			}
			set
			{
				SetValue("AdvancedSettings2.RedirectDrives", value);
			}
		}
		#endregion
		#region RedirectDrivesDynamically
		/// <summary>
		/// Specifies or retrieves whether dynamically attached Plug and Play (PnP) drives that are enumerated while in a session are available for redirection.
		/// </summary>
		[Description("Specifies or retrieves whether dynamically attached Plug and Play (PnP) drives that are enumerated while in a session are available for redirection.")]
		[Category("\tRDP Settings")]
		public bool RedirectDrivesDynamically
		{
			get
			{
				return NonScriptableClassVersion >= 3 && GetValueAsBool("RedirectDynamicDrives", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
					SetValue("RedirectDynamicDrives", value, true);
			}
		}
		#endregion
		#region RedirectAzureAdSingleSignOn
		/// <summary>
		/// Specifies whether redirection of AzureAD SingleSignOn is allowed.
		/// </summary>
		[Description("Specifies whether redirection of AzureAD SingleSignOn is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectAzureAdSingleSignOn
		{
			get
			{
				// Reads through ExtendedSettings, which is null for client 2 and the base client.
				return (bool)ExtendedSettings.get_Property("EnableRdsAadAuth");
			}
			set
			{
				object propertyValue = value;
				ExtendedSettings.set_Property("EnableRdsAadAuth", ref propertyValue);
			}
		}
		#endregion
		#region RedirectWebAuthn
		/// <summary>
		/// Specifies whether redirection of WebAuthn is allowed.
		/// </summary>
		[Description("Specifies whether redirection of WebAuthn is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectWebAuthn
		{
			get
			{
				return m_WebAuthn;
			}
			set
			{
				m_WebAuthn = value;
			}
		}

		#endregion
		#region RedirectSmartCards
		/// <summary>
		/// Specifies whether redirection of smart cards is allowed.
		/// </summary>
		[Description("Specifies whether redirection of smart cards is allowed.")]
		[Category("\tRDP Settings")]
		public bool RedirectSmartCards
		{
			get
			{
				return GetValueAsBool("AdvancedSettings2.RedirectSmartCards");
			}
			set
			{
				SetValue("AdvancedSettings2.RedirectSmartCards", value);
			}
		}
		#endregion
		#region AudioRedirectionMode
		/// <summary>
		/// Sets and retrieves the audio redirection mode and different audio redirection options.
		/// </summary>
		[Description("Sets and retrieves the audio redirection mode and different audio redirection options.")]
		[Category("\tRDP Settings")]
		public RemoteAudioPlaybackMode RedirectAudio
		{
			get
			{
				return (RemoteAudioPlaybackMode)GetValueAsInt("SecuredSettings2.AudioRedirectionMode");
			}
			set
			{
				SetValue("SecuredSettings2.AudioRedirectionMode", (int)value);
			}
		}
		#endregion
		#region RemoteAudioRecordingMode
		/// <summary>
		/// Specifies or retrieves a Boolean value that indicates whether the default audio input device is redirected from the client to the remote session.
		/// </summary>
		[Description("Specifies or retrieves a Boolean value that indicates whether the default audio input device is redirected from the client to the remote session.")]
		[Category("\tRDP Settings")]
		public RemoteAudioRecordingMode RedirectAudioRecording
		{
			get
			{
				return GetValueAsBool("AdvancedSettings8.AudioCaptureRedirectionMode") ? RemoteAudioRecordingMode.RecordFromThisComputer : RemoteAudioRecordingMode.DoNotRecord;
			}
			set
			{
				SetValue("AdvancedSettings8.AudioCaptureRedirectionMode", value == RemoteAudioRecordingMode.RecordFromThisComputer);
			}
		}
		#endregion
		#region RedirectKeys
		/// <summary>
		/// Specifies the keyboard redirection settings, which specify how and when to apply Windows keyboard shortcut (for example, ALT+TAB).
		/// </summary>
		[Description("Specifies the keyboard redirection settings, which specify how and when to apply Windows keyboard shortcut (for example, ALT+TAB).")]
		[Category("\tRDP Settings")]
		public KeyboardMode RedirectKeys
		{
			get
			{
				return (KeyboardMode)GetValueAsInt("SecuredSettings2.KeyboardHookMode");
			}
			set
			{
				SetValue("SecuredSettings2.KeyboardHookMode", (int)value);
			}
		}
		#endregion
		#region RedirectVideoCams
		/// <summary>
		/// Sets or retrieves the configuration for device redirection.
		/// </summary>
		[Description("Sets or retrieves the configuration for device redirection.")]
		[Category("\tRDP Settings")]
		public bool RedirectVideoCams
		{
			set
			{
				try
				{
					// Only non-scriptable version 7 exposes cameras. The collection is rescanned
					// first, so cameras attached since the last scan are included. After that,
					// every camera gets the same redirection state. All errors are swallowed.
					if (nonScriptable7 != null && nonScriptable7.CameraRedirConfigCollection != null)
					{
						nonScriptable7.CameraRedirConfigCollection.Rescan();
						for (int i = 0; i < nonScriptable7.CameraRedirConfigCollection.Count; i++)
						{
							nonScriptable7.CameraRedirConfigCollection.get_ByIndex((uint)i).Redirected = value;
						}
					}
				}
				catch (Exception) { }
			}
		}
		#endregion
		#region RedirectPnpDevices
		/// <summary>
		/// Sets or retrieves the configuration for device redirection.
		/// </summary>
		[Description("Sets or retrieves the configuration for device redirection.")]
		[Category("\tRDP Settings")]
		public bool RedirectPnpDevices
		{
			get
			{
				return GetValueAsBool("AdvancedSettings6.RedirectDevices");
			}
			set
			{
				SetValue("AdvancedSettings6.RedirectDevices", value);
			}
		}
		#endregion
		#region RedirectPnpDevicesDynamically
		/// <summary>
		/// Specifies or retrieves whether dynamically attached Plug and Play (PnP) devices that are enumerated while in a session are available for redirection.
		/// </summary>
		[Description("Specifies or retrieves whether dynamically attached Plug and Play (PnP) devices that are enumerated while in a session are available for redirection.")]
		[Category("\tRDP Settings")]
		public bool RedirectPnpDevicesDynamically
		{
			get
			{
				return NonScriptableClassVersion >= 3 && GetValueAsBool("RedirectDynamicDevices", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
					SetValue("RedirectDynamicDevices", value, true);
			}
		}
		#endregion
		#region RedirectDirectX
		private bool m_redirectDirectX = false;
		/// <summary>
		/// Specifies or retrieves a Boolean value that indicates whether DirectX command redirection is enabled. This property is reserved.
		/// </summary>
		[Description("Specifies or retrieves a Boolean value that indicates whether DirectX command redirection is enabled. This property is reserved.")]
		[Category("\tRDP Settings")]
		public bool RedirectDirectX
		{
			get
			{
				return m_redirectDirectX;
			}
			set
			{
				SetValue("AdvancedSettings8.RedirectDirectX", value);
				m_redirectDirectX = value;
			}
		}
		#endregion
		#region ShowRedirectionWarningDialog
		/// <summary>
		/// Specifies or retrieves whether the redirection warning dialog box should be shown.
		/// </summary>
		[Description("Specifies or retrieves whether the redirection warning dialog box should be shown.")]
		[Category("\tRDP Settings")]
		public bool ShowRedirectionWarningDialog
		{
			get
			{
				return NonScriptableClassVersion >= 3 && GetValueAsBool("ShowRedirectionWarningDialog", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
					SetValue("ShowRedirectionWarningDialog", value, true);
			}
		}
		#endregion
		#region StartProgram
		/// <summary>
		/// Specifies whether a Start Program is enabled.
		/// </summary>
		[Description("Specifies whether a Start Program is enabled.")]
		[Category("\tRDP Settings")]
		public bool StartProgramEnabled
		{
			get
			{
				// Only clearing is supported here: setting false empties StartProgram, and setting
				// true does nothing. A program must be assigned through StartProgramPath.
				return GetValueAsString("SecuredSettings.StartProgram") != string.Empty;
			}
			set
			{
				if (value == false)
					SetValue("SecuredSettings.StartProgram", string.Empty);
			}
		}
		/// <summary>
		/// Specifies the program to be started on the remote server upon connection.
		/// </summary>
		[Description("Specifies the program to be started on the remote server upon connection.")]
		[Category("\tRDP Settings")]
		public string StartProgramPath
		{
			get
			{
				return GetValueAsString("SecuredSettings.StartProgram");
			}
			set
			{
				SetValue("SecuredSettings.StartProgram", value);
			}
		}
		/// <summary>
		/// Specifies the working directory of the start program.
		/// </summary>
		[Description("Specifies the working directory of the start program.")]
		[Category("\tRDP Settings")]
		public string StartProgramWorkingDirectory
		{
			get
			{
				return GetValueAsString("SecuredSettings.WorkDir");
			}
			set
			{
				SetValue("SecuredSettings.WorkDir", value);
			}
		}
		#endregion
		#region BitmapColorDepth
		/// <summary>
		/// The color depth (in bits per pixel) for the control's connection.
		/// </summary>
		[Description("The color depth (in bits per pixel) for the control's connection.")]
		[Category("\tRDP Settings")]
		public ColorDepthBit ColorDepth
		{
			get
			{
				return (ColorDepthBit)GetValueAsInt("ColorDepth");
			}
			set
			{
				SetValue("ColorDepth", (int)value);
			}
		}
		#endregion
		#region DisplayDesktopBackground
		/// <summary>
		/// Specifies whether to display the desktop background in the remote session.
		/// </summary>
		[Description("Specifies whether to display the desktop background in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayDesktopBackground
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_WALLPAPER);
			}
			set
			{
				// Each performance property does read-modify-write on the shared PerformanceFlags
				// mask, so only its own bit changes. For example, flags 0x00000180 with
				// DisplayDesktopBackground set to false become 0x00000181. If the read fails, it
				// returns -1, so the value written back starts with all bits set.
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_WALLPAPER;
				else
					performanceFlags &= ~TS_PERF_DISABLE_WALLPAPER;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayWindowDrag
		/// <summary>
		/// Specifies whether to display window contents while dragging windows.
		/// </summary>
		[Description("Specifies whether to display window contents while dragging windows.")]
		[Category("\tRDP Settings")]
		public bool DisplayWindowDrag
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_FULLWINDOWDRAG);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_FULLWINDOWDRAG;
				else
					performanceFlags &= ~TS_PERF_DISABLE_FULLWINDOWDRAG;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayMenuAnimations
		/// <summary>
		/// Specifies whether to display menu animations in the remote session.
		/// </summary>
		[Description("Specifies whether to display menu animations in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayMenuAnimations
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_MENUANIMATIONS);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_MENUANIMATIONS;
				else
					performanceFlags &= ~TS_PERF_DISABLE_MENUANIMATIONS;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayThemes
		/// <summary>
		/// Specifies whether to display themes in the remote session.
		/// </summary>
		[Description("Specifies whether to display themes in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayThemes
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_THEMING);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_THEMING;
				else
					performanceFlags &= ~TS_PERF_DISABLE_THEMING;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region EnableEnhancedGraphics
		/// <summary>
		/// Specifies whether enhanced graphics are enabled in the remote session.
		/// </summary>
		[Description("I have no idea what this is for ...")]
		[Category("\tRDP Settings")]
		public bool EnableEnhancedGraphics
		{
			get
			{
				return Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_ENABLE_ENHANCED_GRAPHICS);
			}
			set
			{
				// This bit is an "enable" flag, so true sets it. This is the reverse of the
				// "disable" bits above.
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == true)
					performanceFlags |= TS_PERF_ENABLE_ENHANCED_GRAPHICS;
				else
					performanceFlags &= ~TS_PERF_ENABLE_ENHANCED_GRAPHICS;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayCursorShadow
		/// <summary>
		/// Specifies whether to display the cursor shadow in the remote session.
		/// </summary>
		[Description("Specifies whether to display the cursor shadow in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayCursorShadow
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_CURSOR_SHADOW);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_CURSOR_SHADOW;
				else
					performanceFlags &= ~TS_PERF_DISABLE_CURSOR_SHADOW;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayCursorBlinking
		/// <summary>
		/// Specifies whether to display blinking cursors in the remote session.
		/// </summary>
		[Description("Specifies whether to display blinking cursors in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayCursorBlinking
		{
			get
			{
				return !Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_DISABLE_CURSORSETTINGS);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == false)
					performanceFlags |= TS_PERF_DISABLE_CURSORSETTINGS;
				else
					performanceFlags &= ~TS_PERF_DISABLE_CURSORSETTINGS;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region FontSmoothingEnabled
		/// <summary>
		/// Specifies whether to use font smoothing in the remote session.
		/// </summary>
		[Description("Specifies whether to use font smoothing in the remote session.")]
		[Category("\tRDP Settings")]
		public bool FontSmoothingEnabled
		{
			get
			{
				return Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_ENABLE_FONT_SMOOTHING);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == true)
					performanceFlags |= TS_PERF_ENABLE_FONT_SMOOTHING;
				else
					performanceFlags &= ~TS_PERF_ENABLE_FONT_SMOOTHING;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region DisplayDesktopComposition
		/// <summary>
		/// Specifies whether to display desktop composition (aero glass) in the remote session.
		/// </summary>
		[Description("Specifies whether to display desktop composition (aero glass) in the remote session.")]
		[Category("\tRDP Settings")]
		public bool DisplayDesktopComposition
		{
			get
			{
				return Utils.IsBitSet(GetValueAsInt("AdvancedSettings2.PerformanceFlags"), TS_PERF_ENABLE_DESKTOP_COMPOSITION);
			}
			set
			{
				int performanceFlags = GetValueAsInt("AdvancedSettings2.PerformanceFlags");
				if (value == true)
					performanceFlags |= TS_PERF_ENABLE_DESKTOP_COMPOSITION;
				else
					performanceFlags &= ~TS_PERF_ENABLE_DESKTOP_COMPOSITION;
				SetValue("AdvancedSettings2.PerformanceFlags", performanceFlags);
			}
		}
		#endregion
		#region UseBitmapCaching
		/// <summary>
		/// Specifies whether persistent bitmap caching should be used. Persistent caching can improve performance but requires additional disk space.
		/// </summary>
		[Description("Specifies whether persistent bitmap caching should be used. Persistent caching can improve performance but requires additional disk space.")]
		[Category("\tRDP Settings")]
		public bool UseBitmapCaching
		{
			get
			{
				return GetValueAsIntBool("AdvancedSettings2.BitmapPersistence");
			}
			set
			{
				SetValue("AdvancedSettings2.BitmapPersistence", value == true ? 1 : 0);
			}
		}
		#endregion
		#region LoadBalanceInfo
		public string LoadBalanceInfo
		{
			get
			{
				return GetValueAsString("AdvancedSettings2.LoadBalanceInfo");
			}
			set
			{
				SetValue("AdvancedSettings2.LoadBalanceInfo", value);
			}



		}
		#endregion
		#region ConnectingText
		/// <summary>
		/// Specifies the text that appears centered in the control while the control is connecting.
		/// </summary>
		[Description("Specifies the text that appears centered in the control while the control is connecting.")]
		[Category("\tRDP Settings")]
		public string ConnectingText
		{
			get
			{
				return GetValueAsString("ConnectingText");
			}
			set
			{
				SetValue("ConnectingText", value);
			}
		}
		#endregion
		#region DisconnectedText
		/// <summary>
		/// Specifies the text that appears centered in the control before a connection is terminated.
		/// </summary>
		[Description("Specifies the text that appears centered in the control before a connection is terminated.")]
		[Category("\tRDP Settings")]
		public string DisconnectedText
		{
			get
			{
				return GetValueAsString("DisconnectedText");
			}
			set
			{
				SetValue("DisconnectedText", value);
			}
		}
		#endregion
		#region Authentication
		#region AuthenticationLevel
		/// <summary>
		/// Specifies the authentication level to use for the connection.
		/// </summary>
		[Description("Specifies the authentication level to use for the connection.")]
		[Category("\tRDP Settings")]
		public AuthenticationLevelMode AuthenticationLevel
		{
			get
			{
				uint value = GetValueAsUint("AdvancedSettings5.AuthenticationLevel");
				// uint.MaxValue is the read-failure sentinel, and it maps to NoAuth. Other values
				// are cast as they are, so the enum order must match the control's levels 0, 1 and
				// 2.
				return value == uint.MaxValue ? AuthenticationLevelMode.NoAuth : (AuthenticationLevelMode)value;
			}
			set
			{
				SetValue("AdvancedSettings5.AuthenticationLevel", (uint)value);
			}
		}
		#endregion
		#region AuthenticationServiceClass
		/// <summary>
		/// Specifies the authentication service class to use for the connection.
		/// </summary>
		[Description("Specifies the authentication service class to use for the connection.")]
		[Category("\tRDP Settings")]
		public string AuthenticationServiceClass
		{
			get
			{
				return GetValueAsString("AdvancedSettings7.AuthenticationServiceClass");
			}
			set
			{
				SetValue("AdvancedSettings7.AuthenticationServiceClass", value);
			}
		}
		#endregion
		#region PCB
		/// <summary>
		/// Specifies the PCB to use for the connection.
		/// </summary>
		[Description("Specifies the PCB to use for the connection.")]
		[Category("\tRDP Settings")]
		public string PCB
		{
			get
			{
				return GetValueAsString("SecuredSettings3.PCB");
			}
			set
			{
				SetValue("SecuredSettings3.PCB", value);
			}
		}
		#endregion
		#region NLAEnabled
		/// <summary>
		/// Enables or disables Network Level Authentication.
		/// </summary>
		[Description("Enables or disables Network Level Authentication.")]
		[Category("\tRDP Settings")]
		public bool NLAEnabled
		{
			get
			{
				// NLA is reported and set only when the interface is version 3 or higher and
				// SupportsNLA is true. SupportsNLA reads the registry on every access.
				return NonScriptableClassVersion >= 3 && SupportsNLA && GetValueAsBool("EnableCredSspSupport", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 3 && SupportsNLA)
					SetValue("EnableCredSspSupport", value, true);
			}
		}
		#endregion
		#region NegotiateSecurityLayer
		/// <summary>
		/// Specifies or retrieves whether the negotiation security layer is enabled for the connection.
		/// </summary>
		[Description("Specifies or retrieves whether the negotiation security layer is enabled for the connection.")]
		[Category("\tRDP Settings")]
		public bool NegotiateSecurityLayer
		{
			get
			{
				if (NonScriptableClassVersion >= 3)
				{
					try
					{
						return GetValueAsBool("NegotiateSecurityLayer", true);
					}
					catch (Exception) { }
				}
				return false;
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
				{
					try
					{
						SetValue("NegotiateSecurityLayer", value, true);
					}
					catch (Exception) { }
				}
			}
		}
		#endregion
		#region PromptForCredentials
		/// <summary>
		/// Specifies or retrieves whether the prompt for credentials dialog is enabled for the connection.
		/// </summary>
		[Description("Specifies or retrieves whether the prompt for credentials dialog is enabled for the connection.")]
		[Category("\tRDP Settings")]
		public bool PromptForCredentials
		{
			get
			{
				return NonScriptableClassVersion >= 3 && GetValueAsBool("PromptForCredentials", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 3)
					SetValue("PromptForCredentials", value, true);
			}
		}
		#endregion
		#region PromptForCredentialsOnClient
		/// <summary>
		/// Specifies whether the client control displays a dialog box that prompts for credentials.
		/// </summary>
		[Description("Specifies whether the client control displays a dialog box that prompts for credentials.")]
		[Category("\tRDP Settings")]
		public bool PromptForCredentialsOnClient
		{
			get
			{
				// PromptForCredsOnClient requires non-scriptable version 4 or higher. The other
				// credential prompts need version 3.
				return NonScriptableClassVersion >= 4 && GetValueAsBool("PromptForCredsOnClient", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 4)
					SetValue("PromptForCredsOnClient", value, true);
			}
		}
		#endregion
		#endregion
		#region Remote Desktop Gateway
		#region TSGatewayUsageMethod
		/// <summary>
		/// Specifies when to use a Remote Desktop Gateway (RD Gateway) server.
		/// </summary>
		[Description("Specifies when to use a Remote Desktop Gateway (RD Gateway) server.")]
		[Category("\tRDP Settings")]
		public TSGUsageMethod TSGatewayUsageMethod
		{
			get
			{
				uint value = GetValueAsUint("TransportSettings.GatewayUsageMethod");
				// A read failure maps to DoNotUse. The enum values 0 to 3 are passed to the
				// control unchanged.
				return value == uint.MaxValue ? TSGUsageMethod.DoNotUse : (TSGUsageMethod)value;
			}
			set
			{
				SetValue("TransportSettings.GatewayUsageMethod", (uint)value);
			}
		}
		#endregion
		#region TSGatewayAccessToken
		/// <summary>
		/// Specifies the host name of the Remote Desktop Gateway Access Token.
		/// </summary>
		[Description("Specifies the host name of the Remote Desktop Gateway Access Token.")]
		[Category("\tRDP Settings")]
		public string TSGatewayAccessToken
		{
			get
			{
				return GetValueAsString("TransportSettings.GatewayAccessToken");
			}
			set
			{
				SetValue("TransportSettings.GatewayAccessToken", value);
			}
		}
		#endregion
		#region TSGatewayHostname
		/// <summary>
		/// Specifies the host name of the Remote Desktop Gateway (RD Gateway) server.
		/// </summary>
		[Description("Specifies the host name of the Remote Desktop Gateway (RD Gateway) server.")]
		[Category("\tRDP Settings")]
		public string TSGatewayHostname
		{
			get
			{
				return GetValueAsString("TransportSettings.GatewayHostname");
			}
			set
			{
				SetValue("TransportSettings.GatewayHostname", value);
			}
		}
		#endregion
		#region TSGatewayCredentialsUsageMethod
		/// <summary>
		/// Specifies or retrieves the Remote Desktop Gateway (RD Gateway) authentication method.
		/// </summary>
		[Description("Specifies or retrieves the Remote Desktop Gateway (RD Gateway) authentication method.")]
		[Category("\tRDP Settings")]
		public TSGCredMode TSGatewayCredentialMode
		{
			get
			{
				// The enum is cast directly from the control's value. Auto=4 and Special5=5 keep
				// their gaps so that they match.
				return (TSGCredMode)GetValueAsUint("TransportSettings2.GatewayCredsSource");
			}
			set
			{
				SetValue("TransportSettings2.GatewayCredsSource", (uint)value);
			}
		}
		#endregion
		#region TSGatewayUsername
		/// <summary>
		/// Specifies or retrieves the user name that is provided to the Remote Desktop Gateway (RD Gateway) server.
		/// </summary>
		[Description("Specifies or retrieves the user name that is provided to the Remote Desktop Gateway (RD Gateway) server.")]
		[Category("\tRDP Settings")]
		public string TSGatewayUsername
		{
			get
			{
				return GetValueAsString("TransportSettings2.GatewayUsername");
			}
			set
			{
				SetValue("TransportSettings2.GatewayUsername", value);
			}
		}
		#endregion
		#region TSGatewayPassword
		private string m_tsGatewayPassword = string.Empty;
		/// <summary>
		/// Specifies the password that a user provides to connect to the Remote Desktop Gateway (RD Gateway) server.
		/// </summary>
		[Description("Specifies the password that a user provides to connect to the Remote Desktop Gateway (RD Gateway) server.")]
		[Category("\tRDP Settings")]
		[PasswordPropertyText(true)]
		public string TSGatewayPassword
		{
			get
			{
				return m_tsGatewayPassword;
			}
			set
			{
				SetValue("TransportSettings2.GatewayPassword", value);
				m_tsGatewayPassword = value;
			}
		}
		#endregion
		#region TSGatewayDomain
		/// <summary>
		/// Specifies or retrieves the domain name of a user that is provided to the Remote Desktop Gateway (RD Gateway) server.
		/// </summary>
		[Description("Specifies or retrieves the domain name of a user that is provided to the Remote Desktop Gateway (RD Gateway) server.")]
		[Category("\tRDP Settings")]
		public string TSGatewayDomain
		{
			get
			{
				return GetValueAsString("TransportSettings2.GatewayDomain");
			}
			set
			{
				SetValue("TransportSettings2.GatewayDomain", value);
			}
		}
		#endregion
		#region TSGatewayCredentialSharing
		/// <summary>
		/// Specifies or retrieves the setting for whether the Remote Desktop Gateway (RD Gateway) credential sharing feature is enabled. When the feature is enabled, the Remote Desktop ActiveX control tries to use the same credentials to authenticate to the Remote Desktop Session Host (RD Session Host) server and to the RD Gateway server.
		/// </summary>
		[Description("Specifies or retrieves the setting for whether the Remote Desktop Gateway (RD Gateway) credential sharing feature is enabled. When the feature is enabled, the Remote Desktop ActiveX control tries to use the same credentials to authenticate to the Remote Desktop Session Host (RD Session Host) server and to the RD Gateway server.")]
		[Category("\tRDP Settings")]
		public bool TSGatewayCredentialSharing
		{
			get
			{
				return GetValueAsUintBool("TransportSettings2.GatewayCredSharing");
			}
			set
			{
				// The control expects a uint flag here, 1 or 0.
				SetValue("TransportSettings2.GatewayCredSharing", value == true ? (uint)1 : (uint)0);
			}
		}
		#endregion
		#region TSGatewayProfileUsageMethod
		/// <summary>
		/// Specifies whether to use default Remote Desktop Gateway (RD Gateway) settings.
		/// </summary>
		[Description("Specifies whether to use default Remote Desktop Gateway (RD Gateway) settings.")]
		[Category("\tRDP Settings")]
		public TSGProfileUsageMethod TSGatewayProfileUsageMethod
		{
			get
			{
				return (TSGProfileUsageMethod)GetValueAsUint("TransportSettings.GatewayProfileUsageMethod");
			}
			set
			{
				SetValue("TransportSettings.GatewayProfileUsageMethod", (uint)value);
			}
		}
		#endregion
		#endregion
		#region AutoReconnectEnabled
		/// <summary>
		/// Specifies whether to enable the client control to reconnect automatically to a session in the event of a network disconnection.
		/// </summary>
		[Description("Specifies whether to enable the client control to reconnect automatically to a session in the event of a network disconnection.")]
		[Category("\tRDP Settings")]
		public bool AutoReconnectEnabled
		{
			get
			{
				return GetValueAsBool("AdvancedSettings6.EnableAutoReconnect");
			}
			set
			{
				SetValue("AdvancedSettings6.EnableAutoReconnect", value);
			}
		}
		#endregion
		#region RdpDrives
		/// <summary>
		/// Retrieves the collection of drive objects to be redirected.
		/// </summary>
		[Description("Retrieves the collection of drive objects to be redirected.")]
		[Category("\tRDP Settings")]
		[ReadOnly(true)]
		public List<RdpDrive> RdpDrives
		{
			get
			{
				// In design mode no client exists, so both collections read as null and writes are
				// ignored.
				if (!this.DesignMode)
					return GetRdpDrives();
				return null;
			}
			set
			{
				if (!this.DesignMode)
					SetRdpDrives(value);
			}
		}
		#endregion
		#region RdpDevices
		/// <summary>
		/// Retrieves the collection of Plug and Play (PnP) device objects to be redirected.
		/// </summary>
		[Description("Retrieves the collection of Plug and Play (PnP) device objects to be redirected.")]
		[Category("\tRDP Settings")]
		[ReadOnly(true)]
		public List<RdpDevice> RdpDevices
		{
			get
			{
				if (!this.DesignMode)
					return GetRdpDevices();
				return null;
			}
			set
			{
				if (!this.DesignMode)
					SetRdpDevices(value);
			}
		}
		#endregion
		#region UseMultiMon
		/// <summary>
		/// Specifies whether to use the RDP protocol's built-in Multi-Monitor feature.
		/// </summary>
		[Description("Specifies whether to use the RDP protocol's built-in Multi-Monitor feature.")]
		[Category("\tRDP Settings")]
		public bool UseMultiMon
		{
			get
			{
				// Multi-monitor support needs non-scriptable version 5 or higher. Below that, the
				// getter is false and the setter is ignored.
				return NonScriptableClassVersion >= 5 && GetValueAsBool("UseMultimon", true);
			}
			set
			{
				if (NonScriptableClassVersion >= 5)
					SetValue("UseMultimon", value, true);
			}
		}
		#endregion
		#region EnableSuperPan
		/// <summary>
		/// Specifies or retrieves a Boolean value that indicates whether SuperPan is enabled or disabled. SuperPan is a feature that allows a user to easily navigate a remote desktop in full-screen mode, when the dimensions of the remote desktop are larger than the dimensions of the current client window. Instead of using scroll bars to navigate the desktop, the user can point to the window border, and the desktop view will scroll automatically in that direction. SuperPan does not support more than one monitor.
		/// </summary>
		[Description("Specifies or retrieves a Boolean value that indicates whether SuperPan is enabled or disabled. SuperPan is a feature that allows a user to easily navigate a remote desktop in full-screen mode, when the dimensions of the remote desktop are larger than the dimensions of the current client window. Instead of using scroll bars to navigate the desktop, the user can point to the window border, and the desktop view will scroll automatically in that direction. SuperPan does not support more than one monitor.")]
		[Category("\tRDP Settings")]
		public bool EnableSuperPan
		{
			get
			{
				return GetValueAsBool("AdvancedSettings8.EnableSuperPan");
			}
			set
			{
				SetValue("AdvancedSettings8.EnableSuperPan", value);
			}
		}
		#endregion
		#region ClientProtocolSpec
		/// <summary>
		/// Specifies or retrieves a Boolean value that indicates whether SmallCacheMode is enabled or disabled. 
		/// </summary>
		[Description("Specifies or retrieves a Boolean value that indicates whether SmallCacheMode is enabled or disabled. ")]
		[Category("\tRDP Settings")]
		public ClientSpec ClientProtocolSpec
		{
			get
			{
				int value = GetValueAsInt("AdvancedSettings9.ClientProtocolSpec");
				return value == int.MaxValue ? ClientSpec.FullMode : (ClientSpec)value;
			}
			set
			{
				SetValue("AdvancedSettings9.ClientProtocolSpec", (int)value);
			}
		}
		#endregion
		#region SuperPanAccelerationFactor
		/// <summary>
		/// Specifies or retrieves a value that indicates the SuperPan acceleration factor. The SuperPan acceleration factor determines how quickly the screen pans when in SuperPan mode. The acceleration factor is the number of pixels that the screen view scrolls in a given direction for every pixel of mouse movement by the client.
		/// </summary>
		[Description("Specifies or retrieves a value that indicates the SuperPan acceleration factor. The SuperPan acceleration factor determines how quickly the screen pans when in SuperPan mode. The acceleration factor is the number of pixels that the screen view scrolls in a given direction for every pixel of mouse movement by the client.")]
		[Category("\tRDP Settings")]
		public int SuperPanAccelerationFactor
		{
			get
			{
				uint value = GetValueAsUint("AdvancedSettings8.SuperPanAccelerationFactor");
				// A read failure reads as an acceleration factor of 0.
				return value == uint.MaxValue ? 0 : (int)value;
			}
			set
			{
				SetValue("AdvancedSettings8.SuperPanAccelerationFactor", (uint)value);
			}
		}
		#endregion
		#region NetworkConnectionType
		/// <summary>
		/// Specifies or retrieves a value that indicates the network connection type. The network connection type information passed on to the server helps the server tune several parameters based on the network connection type.
		/// </summary>
		[Description("Specifies or retrieves a value that indicates the network connection type. The network connection type information passed on to the server helps the server tune several parameters based on the network connection type.")]
		[Category("\tRDP Settings")]
		public ConnectionType NetworkConnectionType
		{
			get
			{
				uint value = GetValueAsUint("AdvancedSettings8.NetworkConnectionType");
				// A read failure maps to LowSpeedBroadband. The enum values 1 to 7 are sent to the
				// control unchanged.
				return value == uint.MaxValue ? ConnectionType.LowSpeedBroadband : (ConnectionType)value;
			}
			set
			{
				SetValue("AdvancedSettings8.NetworkConnectionType", (uint)value);
			}
		}
		#endregion
		#region BandwidthDetection
		public bool BandwidthDetection
		{
			get
			{
				return GetValueAsBool("AdvancedSettings9.BandwidthAutoDetect");
			}
			set
			{
				SetValue("AdvancedSettings9.BandwidthAutoDetect", value);
			}
		}
		#endregion
		#region AudioQuality
		/// <summary>
		/// Specifies or retrieves a value that indicates the audio quality mode setting for redirected audio. By default this is set to UTREG_UI_AUDIO_QUALITY_DYNAMIC.
		/// </summary>
		[Description("Specifies or retrieves a value that indicates the audio quality mode setting for redirected audio. By default this is set to UTREG_UI_AUDIO_QUALITY_DYNAMIC.")]
		[Category("\tRDP Settings")]
		public AudioQualityMode AudioQuality
		{
			get
			{
				uint value = GetValueAsUint("AdvancedSettings8.AudioQualityMode");
				// A read failure maps to Dynamic, and the enum values 0 to 2 are passed unchanged.
				return value == uint.MaxValue ? AudioQualityMode.Dynamic : (AudioQualityMode)value;
			}
			set
			{
				SetValue("AdvancedSettings8.AudioQualityMode", (uint)value);
			}
		}
		#endregion
		#region VideoPlayback
		/// <summary>
		/// Specifies or retrieves a value that indicates the video playback mode.
		/// </summary>
		[Description("Specifies or retrieves a value that indicates the video playback mode.")]
		[Category("\tRDP Settings")]
		public VideoPlaybackMode VideoPlayback
		{
			get
			{
				uint value = GetValueAsUint("AdvancedSettings8.VideoPlaybackMode");
				// A read failure maps to Default. Disabled=0 and Default=1 are passed unchanged.
				return value == uint.MaxValue ? VideoPlaybackMode.Default : (VideoPlaybackMode)value;
			}
			set
			{
				SetValue("AdvancedSettings8.VideoPlaybackMode", (uint)value);
			}
		}
		#endregion
		#region RelativeMouseMode
		/// <summary>
		/// Specifies or retrieves a value that indicates the relative mouse mode.
		/// </summary>
		[Description("Specifies or retrieves a value that indicates the relative mouse mode.")]
		[Category("\tRDP Settings")]
		public bool RelativeMouseMode
		{
			get
			{
				return GetValueAsBool("AdvancedSettings7.RelativeMouseMode");
			}
			set
			{
				SetValue("AdvancedSettings7.RelativeMouseMode", value);
			}
		}

		#endregion
		#endregion



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only designer components are disposed here. The hosted client is a child control in
			// Controls, which the base class disposes.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UserControl1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UserControl1";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
