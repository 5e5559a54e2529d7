/*
 * Imports a .rdp settings file line by line into the program's connection property objects, either
 * as an unsaved quick connection or as a new stored connection item. The constructor takes the RDP
 * property groups from a fresh default ConnectionParameter. ReadPropertiesFromFile sends each
 * "key:type:value" line, by its lower-cased key, to one setter per property group. The two public
 * methods then either attach the filled groups to that parameter or serialize them to XML and
 * write them through DataAccessor. Each setter catches its own exceptions, so a malformed value
 * leaves that property as it was instead of stopping the import. Unknown keys are collected as
 * messages in the caller's errors string.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonHelper.Helper;
using PlugInRDP.DataObjects;
using PlugInRDP.RDPControl;
using System;
using System.Collections.Generic;
using System.IO;

namespace PlugInRDP.Helper
{
	public class ReadRdpFile
	{
		/// <summary>
		/// These groups are instance state shared by the parser and both public methods. The
		/// setters write into them and nothing resets them, so a second read with the same instance
		/// starts from the first file's values.
		/// </summary>
		private ConnectionParameter param;
		private ConnectionProperties connProps = new ConnectionProperties();
		private DisplayProperties displayProps = new DisplayProperties();
		private AssignedCredentialsProperties assignedCreds;
		private CredentialsProperties credProps = new CredentialsProperties();
		private RDPConnectionProperties rdpConnProps;
		private RDPLocalResourcesProperties rdpLocalResourcesProps;
		private RDPExperienceProperties rdpExperienceProps;
		private RDPGatewayProperties rdpGatewayProps;
		private RDPStartProgramProperties rdpStartProgramProps;

		public ReadRdpFile()
		{
			// The five RDP groups come from the default connection's parameter, so settings absent
			// from the file keep the values those objects already hold. The connection, display
			// and credentials objects are created fresh instead.
			param = new ConnectionParameter(GlobalIds.ID_DEFAULT_CONNECTION);
			assignedCreds = (AssignedCredentialsProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(AssignedCredentialsProperties));
			rdpConnProps = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(RDPConnectionProperties));
			rdpLocalResourcesProps = (RDPLocalResourcesProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(RDPLocalResourcesProperties));
			rdpExperienceProps = (RDPExperienceProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(RDPExperienceProperties));
			rdpGatewayProps = (RDPGatewayProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(RDPGatewayProperties));
			rdpStartProgramProps = (RDPStartProgramProperties)PropertiesHelper.GetPropertyObjectFromList(param.Properties, typeof(RDPStartProgramProperties));
		}

		/// <summary>
		/// File.ReadLines reads lazily, so the file stays open until the loop ends, and a missing
		/// file throws here. Results go only into the fields. Each unknown key appends one message
		/// to errors.
		/// </summary>
		private void ReadPropertiesFromFile(string filename, ref string errors)
		{
			IEnumerable<string> readAllLines = File.ReadLines(filename);
			foreach (string line in readAllLines)
			{
				// The key is the text before the first colon, lower-cased but not trimmed.
				// "Desktopwidth:i:800" matches, but " desktopwidth:i:800" falls to default. A line
				// without a colon becomes its own key, and a blank line gives the key "", which is
				// ignored.
				string key = (line.IndexOf(":") < 0 ? line : line.Substring(0, line.IndexOf(":"))).ToLower();
				// The value is the text after the last colon: "desktopwidth:i:1920" gives "1920".
				// With no colon, LastIndexOf returns -1, so the value is the whole line.
				string value = line.Substring(line.LastIndexOf(":") + 1);
				// Paths and drive lists may hold colons, so for them the value is everything
				// after the second colon.
				string valueAfterType = line.Substring(line.IndexOf(":", line.IndexOf(":") + 1) + 1);
				// The colon count decides how the value is rebuilt. "full address:s:host:3390"
				// splits into 4 parts, so parts[2] is "host" and value is "3390". A value holding
				// more than one colon gives 5 or more parts, and the setting is not applied.
				string[] parts = line.Split(':');
				switch (key)
				{
					case "username":
						SetAssignedCredsProperties(key, value, assignedCreds);
						break;

					case "prompt for credentials":
						SetCredentialsProperties(key, value, credProps);
						break;

					case "enablecredsspsupport":
					case "authentication level":
					case "loadbalanceinfo":
					case "autoreconnection enabled":
					case "negotiate security layer":
					case "use multimon":
					case "connect to console":
					case "load balancer info":
					case "administrative session":
					case "server port":
					case "compression":
						// A three-part line already has its full value. With four parts the middle
						// part is put back, so "loadbalanceinfo:s:a:b" passes "a:b".
						if (parts.Length == 3)
						{
							SetRdpConnectionProperty(key, value, rdpConnProps);
						}
						else if (parts.Length == 4)
						{
							SetRdpConnectionProperty(key, parts[2] + ":" + value, rdpConnProps);
						}
						break;

					case "gatewayhostname":
					case "gatewaycredentialssource":
					case "gatewayusagemethod":
					case "rdgateway":
					case "gatewayprofileusagemethod":
						SetRdpGatewayProperties(key, value, rdpGatewayProps);
						break;
					// These keys are recognised but nothing is set for them. Listing them keeps
					// them out of the errors message.
					case "displayconnectionbar":
						break;
					case "gatewaybrokeringtype":
						break;

					case "promptcredentialonce":
						break;
					case "connection type":
						break;
					case "enableworkspacereconnect":
						break;
					case "kdcproxyname":
						break;
					case "rdgiskdcproxy":
						break;
					case "use redirection server name":
						break;
					case "redirectposdevices":
						break;
					case "signscope":
						break;

					case "keyboardhook":
					case "redirectsmartcards":
					case "redirectdrives":
					case "audiomode":
					case "redirectprinters":
					case "redirectcomports":
					case "audiocapturemode":
					case "drivestoredirect":
					case "redirectclipboard":
					case "videoplaybackmode":
					case "devicestoredirect":
					case "camerastoredirect":
						SetRdpLocalResourcesProperty(key, valueAfterType, rdpLocalResourcesProps);
						break;

					case "allow font smoothing":
					case "redirectdirectx":
					case "disable full window drag":
					case "bitmapcachepersistenable":
					case "smart sizing":
					case "disable menu anims":
					case "disable cursor setting":
					case "disable themes":
					case "session bpp":
					case "disable wallpaper":
					case "networkautodetect":
					case "allow desktop composition":
					case "bandwidthautodetect":
						SetRdpExperienceProperties(key, value, rdpExperienceProps);
						break;

					case "desktopwidth":
					case "desktopheight":
					case "screen mode id":
					case "winposstr":
						SetDisplayProperties(key, value, displayProps);
						break;

					case "full address":
						// "full address:s:host" sets only Destination. Any other part count, such
						// as an IPv6 address with several colons, leaves Destination empty.
						if (parts.Length == 3)
						{
							SetConnectionProperties(key, value, connProps);
						}
						else if (parts.Length == 4)
						{
							SetConnectionProperties(key, parts[2], connProps);
							// The port goes through the same path as a "server port" line, so
							// whichever of the two comes later in the file sets Port.
							SetRdpConnectionProperty("server port", value, rdpConnProps);
						}
						break;

					case "alternate shell":
					case "remoteapplicationprogram":
					case "remoteapplicationmode":
					case "shell working directory":
						SetRdpStartProgramProperties(key, valueAfterType, rdpStartProgramProps);
						break;
					case "":
						break;

					default:
						// Messages are separated by CRLF. The key is shown in its lower-cased
						// form.
						if (!string.IsNullOrEmpty(errors))
						{
							errors += "\r\n";
						}
						errors = errors + "Field: '" + key + "' not in parser list => will be ignored";
						break;
				}
			}
		}

		/// <summary>
		/// Builds an unsaved quick connection. The file's values become the parameter's
		/// credential-assignment, connection and display properties, the five RDP groups are added
		/// to its property list, and the item text is the destination.
		/// </summary>
		public ConnectionParameter ReadFileGetConnectionParams(string filename, ref string errors)
		{
			ReadPropertiesFromFile(filename, ref errors);
			param.ConnectionCredentialsProperties = assignedCreds;
			param.ConnectionProperties = connProps;
			param.DisplayProperties = displayProps;
			param.Properties.Add(rdpConnProps);
			param.Properties.Add(rdpLocalResourcesProps);
			param.Properties.Add(rdpExperienceProps);
			param.Properties.Add(rdpGatewayProps);
			param.Properties.Add(rdpStartProgramProps);
			param.BaseItem.Text = param.ConnectionProperties.Destination;
			param.QuickConnect = true;
			// No file key sets ShowInTab, so the placement here follows the value displayProps was
			// created with.
			if (param.DisplayProperties.ShowInTab)
			{
				param.ConnPlace = ConnectionPlace.Tab;
			}
			return param;
		}

		/// <summary>
		/// Creates and stores a new connection item under parentId. It returns false without
		/// touching errors when the file is missing, and false with "No destination found" appended
		/// when no usable "full address" was read. options must be an ImportOptionsRdp, or the cast
		/// throws.
		/// </summary>
		public bool ReadFileAndSave(string filename, Guid parentId, ref string errors, object options)
		{
			if (!File.Exists(filename))
			{
				return false;
			}
			ImportOptionsRdp importOptionsRdp = (ImportOptionsRdp)options;
			BaseItem baseItem = new BaseItem();
			// A new Guid is made on each call, so importing the same file twice creates two
			// separate items.
			baseItem.ItemId = Guid.NewGuid();
			baseItem.ImageId = ImageIds.Connection;
			baseItem.NodeTypeId = NodeTypeIds.Connection;
			baseItem.ParentItemId = parentId;
			ReadPropertiesFromFile(filename, ref errors);
			// The item text and the later property rows need a destination. Without one, nothing
			// is written to DataAccessor.
			if (string.IsNullOrEmpty(connProps.Destination))
			{
				if (!string.IsNullOrEmpty(errors))
				{
					errors += "\r\n";
				}
				errors += "No destination found";
				return false;
			}
			baseItem.Text = connProps.Destination;
			// Property rows are written only after the base item is stored, and each row is keyed
			// by the new ItemId.
			if (DataAccessor.BaseItemSet(baseItem))
			{
				PropertiesItemData propertiesItemData = null;
				propertiesItemData = new PropertiesItemData();
				propertiesItemData.ItemId = baseItem.ItemId;
				propertiesItemData.PropertiesId = NodeRolePropertyIds.ConnectionProperties;
				// The connection properties are always written and never pass through
				// SetPrivatePublicProps. Every other group below is written only when its import
				// option is not Inherit.
				propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), connProps);
				DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				if (importOptionsRdp.Credentials != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.CredAssignment;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(AssignedCredentialsProperties), assignedCreds);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Credentials);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Display != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.BaseDisplay;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DisplayProperties), displayProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Display);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Connection != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.RDP_Connection;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(RDPConnectionProperties), rdpConnProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Connection);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Experience != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.RDP_Experience;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(RDPExperienceProperties), rdpExperienceProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Experience);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Gateway != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.RDP_Gateway;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(RDPGatewayProperties), rdpGatewayProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Gateway);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Programs != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.RDP_Program;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(RDPStartProgramProperties), rdpStartProgramProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Programs);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
				if (importOptionsRdp.Resources != PropertiesUsageTypes.Inherit)
				{
					propertiesItemData = new PropertiesItemData();
					propertiesItemData.ItemId = baseItem.ItemId;
					propertiesItemData.PropertiesId = NodeRolePropertyIds.RDP_Resources;
					propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(RDPLocalResourcesProperties), rdpLocalResourcesProps);
					SetPrivatePublicProps(propertiesItemData, importOptionsRdp.Resources);
					DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				}
			}
			return true;
		}

		/// <summary>
		/// Default stores the row with an empty UserId. Any other usage stores it under the current
		/// DataAccessor.UserId. Callers skip Inherit before calling this.
		/// </summary>
		private void SetPrivatePublicProps(PropertiesItemData props, PropertiesUsageTypes usage)
		{
			if (usage == PropertiesUsageTypes.Default)
			{
				props.UserId = Guid.Empty;
			}
			else
			{
				props.UserId = DataAccessor.UserId;
			}
		}

		/// <summary>
		/// Splits the value into user and domain with DomainUserHelper and sets CredentialsId to
		/// what CredSyncHelper.SearchUserObject returns. If either call throws, CredentialsId keeps
		/// its previous value.
		/// </summary>
		private void SetAssignedCredsProperties(string key, string value, AssignedCredentialsProperties props)
		{
			try
			{
				if (key == "username")
				{
					string usernameFromDomainUsername = CommonHelper.Helper.DomainUserHelper.GetUsernameFromDomainUsername(value);
					string domainFromDomainUsername = CommonHelper.Helper.DomainUserHelper.GetDomainFromDomainUsername(value);
					props.CredentialsId = CredSyncHelper.SearchUserObject(usernameFromDomainUsername, domainFromDomainUsername);
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetCredentialsProperties(string key, string value, CredentialsProperties props)
		{
			try
			{
			}
			catch (Exception)
			{
			}
		}

		private void SetConnectionProperties(string key, string value, ConnectionProperties props)
		{
			try
			{
				if (key == "full address")
				{
					// For "host:3390" the caller passes only "host", so Destination never contains
					// the port.
					props.Destination = value;
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetDisplayProperties(string key, string value, DisplayProperties props)
		{
			try
			{
				switch (key)
				{
					case "desktopwidth":
						// "desktopwidth:i:1920" sets ResolutionX to 1920. A non-numeric value
						// throws inside Convert and is caught, so the resolution stays unchanged.
						props.ResolutionX = Convert.ToInt32(value);
						break;

					case "desktopheight":
						props.ResolutionY = Convert.ToInt32(value);
						break;

					case "screen mode id":
						// Only 2 means full screen. Any other number, such as 1, opens a window
						// with automatic sizing.
						if (Convert.ToInt32(value) == 2)
						{
							props.AutoSize = false;
							props.ConnectionPlace = ConnectionPlace.Fullscreen;
						}
						else
						{
							props.AutoSize = true;
							props.ConnectionPlace = ConnectionPlace.Window;
						}
						break;

					case "winposstr":
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Flags here are true only for exactly 1, so "compression:i:2" sets Compression to false.
		/// A non-numeric value throws, and the property stays as it was.
		/// </summary>
		private void SetRdpConnectionProperty(string key, string value, RDPConnectionProperties props)
		{
			try
			{
				switch (key)
				{
					case "autoreconnection enabled":
						props.ReconnectIfConnectionDroped = Convert.ToInt32(value) == 1;
						break;

					case "administrative session":
					case "connect to console":
						props.ConnectToConsole = Convert.ToInt32(value) == 1;
						break;

					case "server port":
						props.Port = Convert.ToInt32(value);
						break;

					case "compression":
						props.Compression = Convert.ToInt32(value) == 1;
						break;

					case "use multimon":
						props.UseMultiMonitor = (Convert.ToInt32(value) == 1);
						break;

					case "enablecredsspsupport":
						// This flag is inverted: 1 turns CredSSP support on (DisableCredSSP
						// false), and any other number disables it.
						props.DisableCredSSP = !(Convert.ToInt32(value) == 1);
						break;

					case "load balancer info":
					case "loadbalanceinfo":
						props.LoadBalancerInfo = value;
						break;

					case "authentication level":
						// 0 and 2 give AttemptAuth, and 1 and 3 give NoAuth. Any other number
						// leaves Authentication unchanged.
						switch (Convert.ToInt32(value))
						{
							case 0:
								props.Authentication = RDPConnectionProperties.AuthenticationLevel.AttemptAuth;
								break;

							case 1:
								props.Authentication = RDPConnectionProperties.AuthenticationLevel.NoAuth;
								break;

							case 2:
								props.Authentication = RDPConnectionProperties.AuthenticationLevel.AttemptAuth;
								break;

							case 3:
								props.Authentication = RDPConnectionProperties.AuthenticationLevel.NoAuth;
								break;
						}
						break;

					case "negotiate security layer":
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetRdpLocalResourcesProperty(string key, string value, RDPLocalResourcesProperties props)
		{
			try
			{
				switch (key)
				{
					case "drivestoredirect":
						// An empty list turns drive redirection off. "redirectdrives" also writes
						// LocalDrives, so the later of the two lines in the file wins.
						if (string.IsNullOrEmpty(value))
						{
							props.LocalDrives = false;
							break;
						}
						props.LocalDrives = true;
						// "*" turns on DynamicLocalDrives and keeps any RdpDrives list already
						// present.
						if (value == "*")
						{
							props.DynamicLocalDrives = true;
							break;
						}
						// Each entry becomes an RdpDrive in list order, so "C:\;D:\" gives drives
						// with indexes 0 and 1. The new list replaces any earlier one.
						string[] drivePaths = value.Split(';');
						if (drivePaths != null)
						{
							props.RdpDrives = new List<RdpDrive>();
							int driveIndex = 0;
							foreach (string path in drivePaths)
							{
								props.RdpDrives.Add(new RdpDrive(path, true, driveIndex));
								driveIndex++;
							}
						}
						break;

					case "audiomode":
						// 1 maps to PlayOnServer and 2 to Redirect. Any other number, 0 included,
						// maps to None.
						if (Convert.ToInt32(value) == 1)
						{
							props.RemoteAudioPlayback = RDPLocalResourcesProperties.RDPRemoteAudioPlayback.PlayOnServer;
						}
						else if (Convert.ToInt32(value) == 2)
						{
							props.RemoteAudioPlayback = RDPLocalResourcesProperties.RDPRemoteAudioPlayback.Redirect;
						}
						else
						{
							props.RemoteAudioPlayback = RDPLocalResourcesProperties.RDPRemoteAudioPlayback.None;
						}
						break;

					case "audiocapturemode":
						// Only 1 turns recording on. Every other number sets DoNotRecord.
						if (Convert.ToInt32(value) == 1)
						{
							props.RemoteAudioRecording = RDPLocalResourcesProperties.RDPRemoteAudioRecording.RecordFromThisComputer;
						}
						else
						{
							props.RemoteAudioRecording = RDPLocalResourcesProperties.RDPRemoteAudioRecording.DoNotRecord;
						}
						break;

					case "redirectdrives":
						props.LocalDrives = Convert.ToInt32(value) == 1;
						break;

					case "redirectprinters":
						props.Printer = Convert.ToInt32(value) == 1;
						break;

					case "redirectcomports":
						props.Serial = Convert.ToInt32(value) == 1;
						break;

					case "keyboardhook":
						// The number is cast straight to the enum, so it must follow
						// RDPKeyboardMode's numbering. The cast also accepts numbers that have no
						// named member.
						props.KeyboardMode = (RDPLocalResourcesProperties.RDPKeyboardMode)Convert.ToInt32(value);
						break;

					case "redirectsmartcards":
						props.SmartCard = Convert.ToInt32(value) == 1;
						break;

					case "redirectclipboard":
						props.ClipBoard = Convert.ToInt32(value) == 1;
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetRdpGatewayProperties(string key, string value, RDPGatewayProperties props)
		{
			try
			{
				switch (key)
				{
					// Both key names set the same server name, so the later line wins.
					case "gatewayhostname":
					case "rdgateway":
						props.Servername = value;
						break;

					case "gatewaycredentialssource":
						// Only 0, 1 and 4 are mapped. Other numbers leave LogonType unchanged.
						switch (Convert.ToInt32(value))
						{
							case 0:
								props.LogonType = RDGatewayLogonTypes.UsernamePassword;
								break;

							case 1:
								props.LogonType = RDGatewayLogonTypes.SmartCard;
								break;

							case 4:
								props.LogonType = RDGatewayLogonTypes.Auto;
								break;
						}
						break;

					case "gatewayusagemethod":
						// 1 and 3 use the gateway without bypass, and 2 uses it with BypassRDG on.
						// 0 and 4 give DoNotUse. Other numbers change nothing.
						switch (Convert.ToInt32(value))
						{
							case 0:
								props.UsageType = RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse;
								props.BypassRDG = false;
								break;

							case 1:
								props.UsageType = RDPGatewayProperties.RDGatewayUsageTypes.UseThese;
								props.BypassRDG = false;
								break;

							case 2:
								props.UsageType = RDPGatewayProperties.RDGatewayUsageTypes.UseThese;
								props.BypassRDG = true;
								break;

							case 3:
								props.UsageType = RDPGatewayProperties.RDGatewayUsageTypes.UseThese;
								props.BypassRDG = false;
								break;

							case 4:
								props.UsageType = RDPGatewayProperties.RDGatewayUsageTypes.DoNotUse;
								props.BypassRDG = false;
								break;
						}
						break;

					case "gatewayprofileusagemethod":
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetRdpExperienceProperties(string key, string value, RDPExperienceProperties props)
		{
			try
			{
				switch (key)
				{
					case "session bpp":
						// Only these five bit depths are mapped. Any other number leaves
						// ColorDepth unchanged.
						switch (Convert.ToInt32(value))
						{
							case 8:
								props.ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._8bit;
								break;

							case 15:
								props.ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._15bit;
								break;

							case 16:
								props.ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._16bit;
								break;

							case 24:
								props.ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._24bit;
								break;

							case 32:
								props.ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._32bit;
								break;
						}
						break;

					case "bandwidthautodetect":
						props.DetectConnectionQuality = Convert.ToInt32(value) == 1;
						break;

					case "redirectdirectx":
						props.DirectX = Convert.ToInt32(value) == 1;
						break;

					case "allow desktop composition":
						props.DesktopComposition = Convert.ToInt32(value) == 1;
						break;

					case "allow font smoothing":
						props.FontSmoothing = Convert.ToInt32(value) == 1;
						break;

					case "bitmapcachepersistenable":
						props.BitmapCaching = Convert.ToInt32(value) == 1;
						break;

					case "smart sizing":
						props.SmartSizing = Convert.ToInt32(value) == 1;
						break;

					case "disable wallpaper":
						// The "disable" keys are inverted: "disable wallpaper:i:1" turns
						// DesktopBackground off, and 0 turns it on. Other numbers also turn it
						// off.
						props.DesktopBackground = Convert.ToInt32(value) == 0;
						break;

					case "disable full window drag":
						props.ShowContentsWhileDraging = Convert.ToInt32(value) == 0;
						break;

					case "disable cursor setting":
						break;

					case "disable themes":
						props.VisualStyles = Convert.ToInt32(value) == 0;
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetRdpStartProgramProperties(string key, string value, RDPStartProgramProperties props)
		{
			try
			{
				// Values arrive through valueAfterType, so "alternate shell:s:C:\Tools\app.exe"
				// keeps "C:\Tools\app.exe" whole.
				switch (key)
				{
					case "shell working directory":
						props.StartFolder = value;
						break;
					case "remoteapplicationprogram":
						props.ExecutablePath = value;
						break;
					case "remoteapplicationmode":
						props.StartProgram = Convert.ToInt32(value) == 1;
						break;
					// Both "alternate shell" and "remoteapplicationprogram" fill ExecutablePath,
					// so the one that comes later in the file wins.
					case "alternate shell":
						props.ExecutablePath = value;
						break;

				}
			}
			catch (Exception)
			{
			}
		}
	}
}
