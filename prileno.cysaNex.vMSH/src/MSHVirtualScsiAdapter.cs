/*
 * Describes one virtual SCSI adapter, identified by the ID given to the constructor. Every other
 * member is nullable and starts null, meaning not yet known.
 */
namespace prileno.cysaNex.vMSH
{
	public class MSHVirtualScsiAdapter
	{
		//
		// Private Fields
		//
		private byte? _AdapterID;
		private byte? _Bus;
		private string _Description;
		private string _ID;
		private string _Name;
		private string _SCSIControllerType;
		private bool? _Shared;

		//
		// Public Properties
		//
		public byte? AdapterID
		{
			get { return _AdapterID; }
			set { _AdapterID = value; }
		}

		public byte? Bus
		{
			get { return _Bus; }
			set { _Bus = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public string Name
		{
			get { return _Name;}
			set { _Name = value; }
		}

		public string SCSIControllerType
		{
			get { return _SCSIControllerType; }
			set { _SCSIControllerType = value; }
		}

		public bool? Shared
		{
			get { return _Shared; }
			set { _Shared = value; }
		}

		public MSHVirtualScsiAdapter(string id)
		{
			//
			// Set the field values.
			//
			ID = id;
			// AdapterID and Bus are nullable bytes, so a missing value stays distinct from 0. In
			// the same way, Shared set to null is neither true nor false.
			AdapterID = null;
			Bus = null;
			Description = null;
			Name = null;
			SCSIControllerType = null;
			Shared = null;
		}
	}
}
