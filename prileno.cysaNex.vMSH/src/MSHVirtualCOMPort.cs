/*
 * Describes one virtual serial port: a required name, identifier and port number, plus optional
 * connection details. The nullable fields keep "not set" apart from a real value. The constructor
 * sets every optional member to null, so callers must test for null or HasValue before use.
 */
namespace prileno.cysaNex.vMSH
{
	public class MSHVirtualCOMPort
	{
		private string _Connection;
		private byte? _HostPort;
		private string _ID;
		private string _Name;
		private string _NamedPipe;
		private byte _PortNumber;
		private string _TextFile;
		private byte? _VMHostCOMPort;
		private bool? _WaitForModem;

		public string Connection
		{
			get { return _Connection; }
			set { _Connection = value; }
		}

		public byte? HostPort
		{
			get { return _HostPort; }
			set { _HostPort = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string NamedPipe
		{
			get { return _NamedPipe; }
			set { _NamedPipe = value; }
		}

		/// <summary>
		/// PortNumber is a plain byte, from 0 to 255. Unlike HostPort and VMHostCOMPort it always
		/// holds a value, taken from the constructor argument.
		/// </summary>
		public byte PortNumber
		{
			get { return _PortNumber; }
			set { _PortNumber = value; }
		}

		public string TextFile
		{
			get { return _TextFile; }
			set { _TextFile = value; }
		}

		public byte? VMHostCOMPort
		{
			get { return _VMHostCOMPort; }
			set { _VMHostCOMPort = value; }
		}

		public bool? WaitForModem
		{
			get { return _WaitForModem; }
			set { _WaitForModem = value; }
		}

		public MSHVirtualCOMPort(string name,
									string id,
									byte portNumber)
		{
			Name = name;
			ID = id;
			PortNumber = portNumber;
			Connection = null;
			HostPort = null;
			NamedPipe = null;
			TextFile = null;
			VMHostCOMPort = null;
			WaitForModem = null;
		}
	}
}
