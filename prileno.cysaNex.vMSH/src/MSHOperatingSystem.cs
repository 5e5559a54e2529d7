/*
 * Holds descriptive data for one operating system as a mutable record of strings and flags, with
 * no behavior beyond plain get and set accessors. The constructor takes only a name and an
 * identifier. It sets every other string to the empty string and every flag to false, so a new
 * instance returns null from those strings only if a caller later assigns null. Nothing checks the
 * values or keeps them consistent with one another; for example IsWindows false and
 * RequiresXMLSysprepFormat true can be set together.
 */
using System;
using System.Runtime;

namespace prileno.cysaNex.vMSH
{
	public class MSHOperatingSystem
	{
		#region Private Fields

		private bool _AllowsOrgNameInSysprep;
		private string _Architecture;
		private string _Description;
		private string _Edition;
		private string _ID;
		private bool _IsApplicationDeploymentAllowed;
		private bool _IsCustomizationAllowed;
		private bool _IsWindows;
		private string _Name;
		private string _OSType;
		private string _ProductType;
		private bool _RequiresAdministratorAccountNameInSysprep;
		private bool _RequiresPIDInSysprep;
		private bool _RequiresXMLSysprepFormat;
		private string _Version;

		#endregion

		#region Public Properties

		public bool AllowsOrgNameInSysprep
		{
			get { return _AllowsOrgNameInSysprep; }
			set { _AllowsOrgNameInSysprep = value; }
		}

		public string Architecture
		{
			get { return _Architecture; }
			set { _Architecture = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Edition
		{
			get { return _Edition; }
			set { _Edition = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public bool IsApplicationDeploymentAllowed
		{
			get { return _IsApplicationDeploymentAllowed; }
			set { _IsApplicationDeploymentAllowed = value; }
		}

		public bool IsCustomizationAllowed
		{
			get { return _IsCustomizationAllowed; }
			set { _IsCustomizationAllowed = value; }
		}

		public bool IsWindows
		{
			get { return _IsWindows; }
			set { _IsWindows = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string OSType
		{
			get { return _OSType; }
			set { _OSType = value; }
		}

		public string ProductType
		{
			get { return _ProductType; }
			set { _ProductType = value; }
		}

		public bool RequiresAdministratorAccountNameInSysprep
		{
			get { return _RequiresAdministratorAccountNameInSysprep; }
			set { _RequiresAdministratorAccountNameInSysprep = value; }
		}

		public bool RequiresPIDInSysprep
		{
			get { return _RequiresPIDInSysprep; }
			set { _RequiresPIDInSysprep = value; }
		}

		public bool RequiresXMLSysprepFormat
		{
			get { return _RequiresXMLSysprepFormat; }
			set { _RequiresXMLSysprepFormat = value; }
		}

		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Name and ID are stored as passed, with no check, so a null argument gives a null Name or
		/// ID while the other strings stay empty. The parameters have the same names as the
		/// properties, so those two assignments need this to reach the properties.
		/// </summary>
		public MSHOperatingSystem(string Name,
							string ID)
		{
			//
			// Set the default field values.
			//
			AllowsOrgNameInSysprep = false;
			// Starting these strings as empty means callers can call string methods on them right
			// after construction without a null check.
			Architecture = string.Empty;
			Description = string.Empty;
			Edition = string.Empty;
			this.ID = ID;
			IsApplicationDeploymentAllowed = false;
			IsCustomizationAllowed = false;
			IsWindows = false;
			this.Name = Name;
			OSType = string.Empty;
			ProductType = string.Empty;
			RequiresAdministratorAccountNameInSysprep = false;
			RequiresPIDInSysprep = false;
			RequiresXMLSysprepFormat = false;
			Version = string.Empty;
		}

		#endregion
	}
}
