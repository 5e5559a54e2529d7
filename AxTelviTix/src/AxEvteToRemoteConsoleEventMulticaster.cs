namespace AxTelviTix
{
	using System.Runtime.InteropServices;
	/// <summary>
	///class to handle mapping COM events to EventHandlers for control AxEvteToRemoteConsole
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxEvteToRemoteConsoleEventMulticaster : TelviTix._IVMwareRemoteConsoleEvents
	{
		
		private AxEvteToRemoteConsole parent;
		/// <summary>
		/// Every COM callback below forwards through this parent, so a null parent would make each
		/// callback throw.
		/// </summary>
		public AxEvteToRemoteConsoleEventMulticaster(AxEvteToRemoteConsole parent)
		{
			this.parent = parent;
		}
		
		public virtual void onMessage(TelviTix.MessageType msgType, string message)
		{
			_IVMwareRemoteConsoleEvents_onMessageEvent _event = new _IVMwareRemoteConsoleEvents_onMessageEvent(msgType, message);
			// Raised with the wrapper control as sender, so form handlers see the hosted control
			// rather than this sink object.
			parent.RaiseOnonMessage(parent, _event);
		}
		
		public virtual void onConnectionStateChange(bool connected)
		{
			_IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent _event = new _IVMwareRemoteConsoleEvents_onConnectionStateChangeEvent(connected);
			parent.RaiseOnonConnectionStateChange(parent, _event);
		}
		
		public virtual void onDeviceConnectionStateChange(bool connected, string key, string clientDevice)
		{
			_IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent _event = new _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEvent(connected, key, clientDevice);
			parent.RaiseOnonDeviceConnectionStateChange(parent, _event);
		}
	}
}
