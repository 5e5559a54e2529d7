/*
 * Holds the LAPS settings of an RDP connection as seven public fields: whether LAPS is active, the
 * local admin name, the identity and version options, two domain-parameter flags and a credentials
 * id. Clone copies an instance, Equals compares all seven fields, and CustomizeWithMultiEditTags
 * copies selected fields from another instance during multi-editing.
 */
using CloudAdminAPI.Interfaces;
using System;
using System.Collections.Generic;

namespace PlugInRDP.DataObjects
{
	[Serializable]
	public class RDPLAPSProperties : ICloneable, IMultiEditCustomizeProperties
	{
		public override bool Equals(object obj)
		{
			if (!(obj is RDPLAPSProperties))
			{
				return false;
			}
			RDPLAPSProperties properties = (RDPLAPSProperties)obj;
			// Two instances are equal only when all seven fields match. Any object that is not an
			// RDPLAPSProperties, null included, gives false.
			return ActivateLAPS.Equals(properties.ActivateLAPS) && LocalAdminLAPS.Equals(properties.LocalAdminLAPS) && UseWindowsIdentity.Equals(properties.UseWindowsIdentity) && Version.Equals(properties.Version) && UseDomainParameter.Equals(properties.UseDomainParameter) && UseDomainControllerParameter.Equals(properties.UseDomainControllerParameter) && DecryptCredentialsId.Equals(properties.DecryptCredentialsId);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public object Clone()
		{
			// Every field is a value type or an immutable string, so this shallow copy shares no
			// mutable state with the source.
			return MemberwiseClone();
		}

		/// <summary>
		/// Copies a field only when its tag is in multiEditTags. For example, the tags
		/// "RdpLAPSVersion" and "RdpDecryptCredentials" copy just Version and DecryptCredentialsId.
		/// Input that is not an RDPLAPSProperties changes nothing.
		/// </summary>
		public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags)
		{
			if (!(customizedProperties is RDPLAPSProperties))
			{
				return;
			}
			RDPLAPSProperties properties = (RDPLAPSProperties)customizedProperties;
			if (multiEditTags.Contains("RdpActivateLAPS"))
			{
				ActivateLAPS = properties.ActivateLAPS;
			}
			if (multiEditTags.Contains("RdpLocalAdminLAPS"))
			{
				LocalAdminLAPS = properties.LocalAdminLAPS;
			}
			if (multiEditTags.Contains("RdpUseWindowsIdentity"))
			{
				UseWindowsIdentity = properties.UseWindowsIdentity;
			}
			if (multiEditTags.Contains("RdpLAPSVersion"))
			{
				Version = properties.Version;
			}
			if (multiEditTags.Contains("RdpUseDomainParameter"))
			{
				UseDomainParameter = properties.UseDomainParameter;
			}
			if (multiEditTags.Contains("RdpUseDomainControllerParameter"))
			{
				UseDomainControllerParameter = properties.UseDomainControllerParameter;
			}
			if (multiEditTags.Contains("RdpDecryptCredentials"))
			{
				DecryptCredentialsId = properties.DecryptCredentialsId;
			}
		}
		public bool ActivateLAPS;

		public string LocalAdminLAPS = "Administrator";

		public bool UseWindowsIdentity;

		public int Version;

		public bool UseDomainParameter;

		public bool UseDomainControllerParameter;

		public Guid DecryptCredentialsId = Guid.Empty;
	}
}
