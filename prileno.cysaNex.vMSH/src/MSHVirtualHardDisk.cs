/*
 * Holds descriptive data for one virtual hard disk as plain get-and-set properties: its location
 * on a host or library share, sizes, format, state and flags. The constructor sets only Name and
 * ID. Every other string stays null, both sizes stay 0 and both flags stay false until assigned,
 * so readers must allow for null strings. No property checks its value or depends on another
 * property.
 */
namespace prileno.cysaNex.vMSH
{
	public class MSHVirtualHardDisk
	{
		#region Private Fields

		private string _Classification;
		private string _Description;
		private string _Directory;
		/// <summary>
		/// Enabled and SANCopyCapable start false because bool fields default to false and the
		/// constructor does not set them.
		/// </summary>
		private bool _Enabled;
		private string _HostId;
		private string _HostName;
		private string _HostType;
		private string _HostVolume;
		private string _HostVolumeId;
		private string _ID;
		private string _LibraryShareName;
		private string _LibraryShareId;
		/// <summary>
		/// Both sizes are unsigned 64-bit values, so they cannot go below zero. Nothing ties Size
		/// to MaximumSize, so a Size larger than MaximumSize is accepted as stored.
		/// </summary>
		private ulong _MaximumSize;
		private string _Name;
		private bool _SANCopyCapable;
		private string _SharePath;
		private ulong _Size;
		private string _State;
		private string _VHDFormatType;
		private string _VHDType;
		private string _VirtualizationPlatform;

		#endregion

		#region Public Properties

		public string Classification
		{
			get { return _Classification; }
			set { _Classification = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Directory
		{
			get { return _Directory; }
			set { _Directory = value; }
		}

		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		public string HostId
		{
			get { return _HostId; }
			set { _HostId = value; }
		}

		public string HostName
		{
			get { return _HostName; }
			set { _HostName = value; }
		}

		public string HostType
		{
			get { return _HostType; }
			set { _HostType = value; }
		}

		public string HostVolume
		{
			get { return _HostVolume; }
			set { _HostVolume = value; }
		}

		public string HostVolumeId
		{
			get { return _HostVolumeId; }
			set { _HostVolumeId = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public string LibraryShareName
		{
			get { return _LibraryShareName; }
			set { _LibraryShareName = value; }
		}

		public string LibraryShareId
		{
			get { return _LibraryShareId; }
			set { _LibraryShareId = value; }
		}

		public ulong MaximumSize
		{
			get { return _MaximumSize; }
			set { _MaximumSize = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public bool SANCopyCapable
		{
			get { return _SANCopyCapable; }
			set { _SANCopyCapable = value; }
		}

		public string SharePath
		{
			get { return _SharePath; }
			set { _SharePath = value; }
		}

		public ulong Size
		{
			get { return _Size; }
			set { _Size = value; }
		}

		public string State
		{
			get { return _State; }
			set { _State = value; }
		}

		public string VHDFormatType
		{
			get { return _VHDFormatType; }
			set { _VHDFormatType = value; }
		}

		public string VHDType
		{
			get { return _VHDType; }
			set { _VHDType = value; }
		}

		public string VirtualizationPlatform
		{
			get { return _VirtualizationPlatform; }
			set { _VirtualizationPlatform = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Unlike MSHOperatingSystem, which starts its strings as empty, this constructor leaves
		/// the unassigned strings null, so code shared by the two types cannot assume the same
		/// defaults.
		/// </summary>
		public MSHVirtualHardDisk(string Name,
							string ID)
		{
			this.Name = Name;
			this.ID = ID;
		}

		#endregion
	}
}
