/*
 * Plugs RDP remote access into the host: it reports its name, type and image, and supplies seven
 * property pages, one node role, one image and one protocol entry, all keyed to
 * NodeRoleIds.RemoteAccessRDP and ImageIds.NodeRole_RDP so the host can link them. It also creates
 * the RDP client control and checks the installed RDP client version. It reads and writes the port
 * in RDPConnectionProperties, remaps gateway credential ids, imports rdp files through ReadRdpFile
 * and maps three CSV columns onto RDPStartProgramProperties. The class keeps no fields, so each
 * call builds fresh objects and calls can come in any order.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;


namespace PlugInRdp
{
	public class PlugInRdp : IPlugIn, IPlugInNodeRoleProperties, IPlugInNodeRoles, IPlugInComponentCheck, CloudAdminCommon.Interfaces.IPlugInConnectionControl, IPlugInConnectionPort, IPlugInCheckReferenceIds, IPlugInImages, CloudAdminCommon.Interfaces.IPlugInReadNativeFileType, IPlugInProtocols, IPlugInCsvSupport
	{
		public string PlugInName
		{
			get { return PlugInRDP.Properties.Resources.PlugIn_Name; }
		}

		public CloudAdminAPI.BaseIds.PlugInTypes PlugInType
		{
			get { return CloudAdminAPI.BaseIds.PlugInTypes.RemoteAccess; }
		}

		public bool PlugInDisableAllowed
		{
			get { return false; }
		}

		public DevExpress.Utils.Svg.SvgImage PlugInImage
		{
			// Same resource as the image in GetPlugInImages and the icon passed to the protocol
			// entry.
			get { return PlugInRDP.Properties.Resources.Protocol_Rdp; }
		}
		/// <summary>
		/// Builds seven pages, each valid on FolderConnections and Connection nodes and bound to
		/// the RemoteAccessRDP role, with help topics 2001 to 2007 in list order. Each page pairs a
		/// control, named only by its full type name as a string, with a new default data object.
		/// The compiler does not check that string, so renaming or moving a control class needs the
		/// matching literal changed here.
		/// </summary>
		public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
		{
			var properties = new List<INodeRoleProperties>();

			// RDP Connection
			var prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
			{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Connection,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_Connection_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.ConnectionPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPConnectionProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
				HelpTopicId = 2001
			};
			properties.Add(prop);

			// RDP Experience
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Experience,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_Experience_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.ExperiencePropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPExperienceProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
				HelpTopicId = 2002,
			};
			properties.Add(prop);

			// RDP Resources
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Resources,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_Resources_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.LocalResourcesPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPLocalResourcesProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
				HelpTopicId = 2003,
			};
			properties.Add(prop);

			// RDP Programs
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Program,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_Programs_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.RemoteProgramPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPStartProgramProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
					HelpTopicId = 2004,
			};
			properties.Add(prop);

			// RDP Gateway
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Gateway,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_Gateway_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.RDGatewayPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPGatewayProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
					HelpTopicId = 2005,
			};
			properties.Add(prop);

			// RDP Send Keys
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_SendKeys,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_SendKeys_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.LogonSendKeysPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPLogonProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
				HelpTopicId = 2006,
			};
			// The Send Keys page stores its data in RDPLogonProperties, whose name differs from
			// the page id, so keep RDP_SendKeys and RDPLogonProperties together when changing it.
			properties.Add(prop);

			// RDP LAPS
			prop = new CloudAdminAPI.DataObjects.NodeRoleProperties()
				{
				NodeTypeIdList = new List<Guid>()
				{
					CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections,
					CloudAdminAPI.BaseIds.NodeTypeIds.Connection
				},
				RolePropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_LAPS,
				Text = PlugInRDP.Properties.Resources.NodeRoleProperties_RDP_LAPS_Text,
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				PropertyControlFullname = "PlugInRDP.Controls.LAPSPropertiesControl",
				PropertyDataObject = new PlugInRDP.DataObjects.RDPLAPSProperties(),
				AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllowAll,
				HelpTopicId = 2007
			};
			properties.Add(prop);

			return properties;
		}

		/// <summary>
		/// Declares the single RDP role in the RemoteAccess group; its ImageId must match the image
		/// registered in GetPlugInImages, and its NodeRoleId is the one every property page and the
		/// protocol entry refer to.
		/// </summary>
		public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
		{
			var nodeRoles = new List<CloudAdminAPI.Interfaces.INodeRole>();

			var nodeRole = new CloudAdminAPI.DataObjects.NodeRole()
				{
				NodeRoleId = CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP,
				NodeRoleGroupId = CloudAdminAPI.BaseIds.NodeRoleGroupIds.RemoteAccess,
				Text = PlugInRDP.Properties.Resources.NodeRole_RDP_Text,
				ImageId = CloudAdminAPI.BaseIds.ImageIds.NodeRole_RDP
			};
			nodeRoles.Add(nodeRole);

			return nodeRoles;
		}

		public List<CloudAdminAPI.Interfaces.IBaseImage> GetPlugInImages()
		{
			var images = new List<CloudAdminAPI.Interfaces.IBaseImage>();

			// Registers the RDP icon under ImageIds.NodeRole_RDP, the id GetPlugInNodeRoles uses,
			// named with the same role text.
			var image = new CloudAdminAPI.DataObjects.BaseImage()
			{
				SvgImage = PlugInRDP.Properties.Resources.Protocol_Rdp,
				ImageId = CloudAdminAPI.BaseIds.ImageIds.NodeRole_RDP,
				Name = PlugInRDP.Properties.Resources.NodeRole_RDP_Text
			};
			images.Add(image);

			return images;
		}

		public List<CloudAdminAPI.Interfaces.IConnectionProtocol> GetPlugInProtocols()
		{
			var protocols = new List<CloudAdminAPI.Interfaces.IConnectionProtocol>();

			// Ties the RDP protocol to the RemoteAccessRDP role and the RDP icon; the two booleans
			// are positional, so their meaning is set by the ConnectionProtocolProperties
			// constructor.
			var protocol = new CloudAdminAPI.DataObjects.ConnectionProtocolProperties(CloudAdminAPI.DataObjects.ConnectionProtocols.RDP, "RDP", PlugInRDP.Properties.Resources.Protocol_Rdp, true, CloudAdminAPI.BaseIds.NodeRoleIds.RemoteAccessRDP, true);
			protocols.Add(protocol);

			return protocols;
		}

		/// <summary>
		/// Always returns a list with one entry in the RDP category, whose Result and Text depend
		/// on the installed RDP client version: major version 6 or more gives Ok, anything lower
		/// gives Warning, and any exception while reading or parsing the version gives Error. For
		/// example "10.0.15063.0" has Major 10 and gives Ok, while "5.2.3790.3959" has Major 5 and
		/// gives Warning.
		/// </summary>
		public List<CloudAdminAPI.DataObjects.ComponentCheckData> ExecuteCheck()
		{
			var checkData = new CloudAdminAPI.DataObjects.ComponentCheckData()
			{
				Category = PlugInRDP.Properties.Resources.NodeRole_RDP_Text
			};
			 
			// The list holds a reference to checkData, so the Result and Text set below appear in
			// the returned list.
			var checks = new List<CloudAdminAPI.DataObjects.ComponentCheckData>() { checkData };

			try
			{
				// At Version <= 5.2.3790.3959 (Windows 2003/XP) the NLA is not supported
				// RDP Client ActiveX version
				// - Windows 10 between 10.0.14393.0 (Anniversary Update) and 10.0.15063.0 (Creator's Update) 
				//   report version number 5.2.3790.3959. See https://en.wikipedia.org/wiki/Remote_Desktop_Protocol
				// - With the Creator's Update RDP ActiveX returns the expected value, e.g. 10.0.15063.0.
				// - This affects only remote computers.
				var strVersion = PlugInRDP.Controls.RdpClientControl.GetVersion();
				// The Version constructor throws on a null, empty or malformed string such as
				// "abc", which sends control to the catch and yields Error.
				var ver = new Version(strVersion);
				if (ver != null)
				{
					if (ver.Major >= 6)
					{
						// OK
						checkData.Result = ComponentCheckResult.Ok;
						// NLA support only picks the message text; Result stays Ok either way, and
						// both messages are formatted with the raw version string.
						if (PlugInRDP.Controls.RdpClientControl.SupportsNLA)
						{
							checkData.Text = string.Format(PlugInRDP.Properties.Resources.VersionCorrect_NLASupported, strVersion);
						}
						else
						{
							checkData.Text = string.Format(PlugInRDP.Properties.Resources.VersionCorrect_NLANotSupported, strVersion);
						}
					}
					else
					{
						// Warning
						checkData.Result = ComponentCheckResult.Warning;
						checkData.Text = string.Format(PlugInRDP.Properties.Resources.VersionOutOfDate_Warning, strVersion);
					}
				}
			}
			catch (Exception)
			{
				// Error
				checkData.Result = ComponentCheckResult.Error;
				checkData.Text = PlugInRDP.Properties.Resources.VersionError;
			}

			return checks;
		}

		/// <summary>
		/// Returns a new RdpClientControl on each RDP request and null for any other protocol, so
		/// callers must check for null.
		/// </summary>
		public CloudAdminCommon.Interfaces.IClientControl GetClientControl(CloudAdminAPI.DataObjects.ConnectionProtocols protocol)
		{
			if (protocol == CloudAdminAPI.DataObjects.ConnectionProtocols.RDP)
			{
				return new PlugInRDP.Controls.RdpClientControl();
			}
			return null;
		}

		#region IPlugInConnectionPort
		/// <summary>
		/// Returns Port of the RDPConnectionProperties found in the list as text, so Port 3389
		/// gives "3389"; returns an empty string when the protocol is not RDP or no such object is
		/// found.
		/// </summary>
		public string GetPort(CloudAdminAPI.DataObjects.ConnectionProtocols protocol, List<object> properties)
		{
			if (protocol == CloudAdminAPI.DataObjects.ConnectionProtocols.RDP)
			{
				var prop = (PlugInRDP.DataObjects.RDPConnectionProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(properties, typeof(PlugInRDP.DataObjects.RDPConnectionProperties));
				if (prop == null)
				{
					return string.Empty;
				}
				return prop.Port.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Starts from the RDPConnectionProperties found in oldProps, or a new default object when
		/// none is found, so only Port differs from what was there. For RDP it reports through the
		/// ref parameters which type and property page id the returned object belongs to; for other
		/// protocols it returns null and leaves both ref parameters as passed.
		/// </summary>
		public object SetPort(CloudAdminAPI.DataObjects.ConnectionProtocols protocol, int port, ref Type propType, ref Guid propertiesId, List<object> oldProps)
		{
			if (protocol == CloudAdminAPI.DataObjects.ConnectionProtocols.RDP)
			{
				var props = (PlugInRDP.DataObjects.RDPConnectionProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(oldProps, typeof(PlugInRDP.DataObjects.RDPConnectionProperties));
				if (props == null)
				{
					props = new PlugInRDP.DataObjects.RDPConnectionProperties();
				}
				props.Port = port;

				propType = typeof(PlugInRDP.DataObjects.RDPConnectionProperties);
				propertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Connection;

				return props;
			}
			return null;
		}
		#endregion

		#region IPlugInCheckReferenceIds
		/// <summary>
		/// Only gateway pages are touched: the XML is deserialized, and if CredentialsId is a key
		/// in idsChanged it is replaced by the mapped id and the XML is rewritten. With idsChanged
		/// mapping A to B, a gateway whose CredentialsId is A is saved with B; an unmapped id
		/// leaves XmlData as it was.
		/// </summary>
		public void CheckReferenceIds(IPropertiesItemData props, Dictionary<Guid, Guid> idsChanged)
		{
			// RDGatewayProperties
			if (props.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Gateway)
			{
				var prop = (PlugInRDP.DataObjects.RDPGatewayProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInRDP.DataObjects.RDPGatewayProperties), props.XmlData);
				if (idsChanged.ContainsKey(prop.CredentialsId))
				{
					prop.CredentialsId = idsChanged[prop.CredentialsId];
					props.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInRDP.DataObjects.RDPGatewayProperties), prop);
				}
			}
		}
		#endregion

		#region IPlugInReadNativeFileType
		/// <summary>
		/// The input is lowercased and compared with the bare extension, so "RDP" and "rdp" match
		/// but ".rdp" does not.
		/// </summary>
		public bool SupportFileType(string fileType)
		{
			if (fileType.ToLower().Equals("rdp"))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Uses the same extension test as SupportFileType, then passes the file, parent id, error
		/// text and options to ReadRdpFile.ReadFileAndSave and returns its result; other types
		/// return false and leave errors unchanged.
		/// </summary>
		public bool ReadNativeConnectionFile(string filename, string fileType, Guid parentId, ref string errors, object options)
		{
			if (fileType.ToLower().Equals("rdp"))
			{
				var readFile = new PlugInRDP.Helper.ReadRdpFile();
				return readFile.ReadFileAndSave(filename, parentId, ref errors, options);
			}

			return false;
		}

		/// <summary>
		/// Applies no file type test and always parses the file as RDP.
		/// </summary>
		public CloudAdminCommon.DataObjects.ConnectionParameter GetConnectionParameterFromFile(string filename, ref string errors)
		{
			var readFile = new PlugInRDP.Helper.ReadRdpFile();
			return readFile.ReadFileGetConnectionParams(filename, ref errors);
		}
		#endregion

		#region IPlugInCsvSupport
		/// <summary>
		/// Maps three case-sensitive column names onto the start-program page, with RdpStartProgram
		/// rendered by bool.ToString as "True" or "False". Unknown columns and other protocols give
		/// an empty string. This lookup uses GetPropertyObjectFromList, while SetParameterValue
		/// uses the _OnlyExisting variant.
		/// </summary>
		public string GetParameterValue(List<object> properties, CloudAdminAPI.DataObjects.ConnectionProtocols protocol, string columnName)
		{
			if (protocol == CloudAdminAPI.DataObjects.ConnectionProtocols.RDP)
			{
				var propProg = (PlugInRDP.DataObjects.RDPStartProgramProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(properties, typeof(PlugInRDP.DataObjects.RDPStartProgramProperties));

				if (columnName.Equals("RdpExecutablePath"))
				{
					return propProg.ExecutablePath;
				}
				else if (columnName.Equals("RdpStartFolder"))
				{
					return propProg.StartFolder;
				}
				else if (columnName.Equals("RdpStartProgram"))
				{
					return propProg.StartProgram.ToString();
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Sets one column on the start-program page and returns the XML of the whole page object;
		/// an unknown column name returns that XML with the object unchanged. Non-RDP protocols
		/// return null and leave the list as it was.
		/// </summary>
		public string SetParameterValue(List<object> properties, CloudAdminAPI.DataObjects.ConnectionProtocols protocol, string columnName, string val)
		{
			if (protocol == CloudAdminAPI.DataObjects.ConnectionProtocols.RDP)
			{
				var propProg = (PlugInRDP.DataObjects.RDPStartProgramProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(properties, typeof(PlugInRDP.DataObjects.RDPStartProgramProperties));

				if (propProg == null)
				{
					propProg = new PlugInRDP.DataObjects.RDPStartProgramProperties();
					// Appending to the caller's list lets later calls for the other columns of the
					// same row find and update this one object instead of creating another.
					properties.Add(propProg);
				}

				if (columnName == "RdpExecutablePath")
				{
					propProg.ExecutablePath = val;
				}
				else if (columnName == "RdpStartFolder")
				{
					propProg.StartFolder = val;
				}
				else if (columnName == "RdpStartProgram")
				{
					// Convert.ToBoolean accepts "True" or "false" in any case and returns false
					// for null, but throws FormatException for text such as "1" or "yes".
					propProg.StartProgram = Convert.ToBoolean(val);
				}

				return CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInRDP.DataObjects.RDPStartProgramProperties), propProg);
			}
			return null;
		}
		#endregion
	}
}
