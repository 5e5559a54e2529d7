/*
 * Turns the outgoing events of a COM console object into Windows Forms events. The constructor
 * finds the object's connection point for the console events interface and advises a sink built
 * around this control. The sink calls the internal Raise methods, which pass each callback on to
 * the attached handlers as an argument object whose public fields carry the callback's values.
 * Dispose unadvises with the cookie saved from Advise, so the sink stays attached until this
 * control is disposed.
 */
namespace AxTelviTix
{
	using System;
	using System.Runtime.InteropServices.ComTypes;
	using System.Windows.Forms;

	/// <summary>
	/// Windows Forms side of the remote console: the console object it is given reports its events to
	/// an AxEvteToRemoteConsoleEventMulticaster advised on the console's connection point, which raises
	/// them here as .NET events with this control as sender.
	/// </summary>
	public class AxEvteToRemoteConsole : Control
	{
		/// <summary>
		/// Set in the constructor and reset to null once unadvised, so a second Dispose does not
		/// unadvise again.
		/// </summary>
		private IConnectionPoint connectionPoint;

		/// <summary>
		/// Cookie that Advise returns; Unadvise needs it to detach exactly this sink.
		/// </summary>
		private int cookie;

		public AxEvteToRemoteConsole(object ocx)
		{
			// FindConnectionPoint takes the interface GUID by ref, so it is copied into a local
			// first.
			Guid events = typeof(TelviTix._IVMwareRemoteConsoleEvents).GUID;
			((IConnectionPointContainer)ocx).FindConnectionPoint(ref events, out connectionPoint);
			connectionPoint.Advise(new AxEvteToRemoteConsoleEventMulticaster(this), out cookie);
		}

		public event _IVMwareRemoteConsoleEvents_onMessageEventHandler OnonMessage;

		public event _IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler OnonConnectionStateChange;

		public event _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler OnonDeviceConnectionStateChange;

		internal void RaiseOnonMessage(object sender, _IVMwareRemoteConsoleEvents_onMessageEvent e)
		{
			// The null-conditional call drops the event when no handler is attached; the same
			// holds for the other two Raise methods.
			OnonMessage?.Invoke(sender, e);
		}

		internal void RaiseOnonConnectionStateChange(object sender, _IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent e)
		{
			OnonConnectionStateChange?.Invoke(sender, e);
		}

		internal void RaiseOnonDeviceConnectionStateChange(object sender, _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent e)
		{
			OnonDeviceConnectionStateChange?.Invoke(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (connectionPoint != null)
			{
				// The sink is detached before the base control is disposed.
				connectionPoint.Unadvise(cookie);
				connectionPoint = null;
			}
			base.Dispose(disposing);
		}
	}

	public delegate void _IVMwareRemoteConsoleEvents_onMessageEventHandler(object sender, _IVMwareRemoteConsoleEvents_onMessageEvent e);

	public delegate void _IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler(object sender, _IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent e);

	public delegate void _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler(object sender, _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent e);

	public class _IVMwareRemoteConsoleEvents_onMessageEvent
	{
		public TelviTix.MessageType msgType;

		public string message;

		public _IVMwareRemoteConsoleEvents_onMessageEvent(TelviTix.MessageType msgType, string message)
		{
			this.msgType = msgType;
			this.message = message;
		}
	}

	public class _IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent
	{
		public bool connected;

		public _IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent(bool connected)
		{
			this.connected = connected;
		}
	}

	public class _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent
	{
		public bool connected;

		public string key;

		public string clientDevice;

		public _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent(bool connected, string key, string clientDevice)
		{
			this.connected = connected;
			this.key = key;
			this.clientDevice = clientDevice;
		}
	}
}
