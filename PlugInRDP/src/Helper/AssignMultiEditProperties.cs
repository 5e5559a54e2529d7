using System;
using PlugInRDP.DataObjects;

namespace PlugInRDP.Helper
{
	/// <summary>
	/// This class support the assignment of properties when multiedit
	/// </summary>
	public class AssignMultiEditProperties
	{
		/// <summary>
		/// Checks the property type of a multiedit against the known properties classes
		/// </summary>
		/// <param name="propsType">
		/// The property type class
		/// </param>
		/// <param name="xml">
		/// The property xml string from multiselect
		/// </param>
		public void SetMultiEditProperties(Type propsType,string xml)
		{
			// Matching uses exact type equality, so a subclass of one of these property classes
			// matches no branch. A null or unlisted type falls through every branch without
			// throwing.
			if (typeof(RDPConnectionProperties).Equals(propsType))
			{
			}
			else if (typeof(RDPExperienceProperties).Equals(propsType))
			{
			}
			else if (typeof(RDPLocalResourcesProperties).Equals(propsType))
			{
			}
			else if (typeof(RDPLogonProperties).Equals(propsType))
			{
			}
			else if (typeof(RDPGatewayProperties).Equals(propsType))
			{
			}
			else if (typeof(RDPStartProgramProperties).Equals(propsType))
			{
			}
		}
	}
}
