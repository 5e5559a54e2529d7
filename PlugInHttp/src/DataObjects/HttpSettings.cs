using System;
using System.IO;
using CloudAdminCommon.DataObjects;

namespace PlugInHttp.DataObjects
{
	/// <summary>
	/// User settings of the HTTP/S plug-in (NodeRolePropertyIds.UserSettings_Http): the activated
	/// browser engines, the standard one and their cache folders.
	/// </summary>
	[Serializable]
	public class HttpSettings
	{
		public bool ActivateIE { get; set; }
		public bool ActivateChromium { get; set; } = true;
		public bool ActivateEdge { get; set; }
		public bool ActivateGecko { get; set; }
		public BrowserTypes StandardBrowser { get; set; } = BrowserTypes.Chromium;
		public bool SupressJavaScriptMessages { get; set; }
		public bool EnableHighDPIChromium { get; set; }
		public bool KioskModeForAll { get; set; }
		public bool UseCustomCacheChromium { get; set; }
		public string CustomCacheFolderChromium { get; set; } = string.Empty;
		public bool UseCustomCacheEdge { get; set; }
		public string CustomCacheFolderEdge { get; set; } = string.Empty;

		/// <summary>
		/// Cache folder of the engine: the custom one when set, else one in the user's local
		/// application data.
		/// </summary>
		public string CacheFolderForEdge
		{
			get
			{
				if (UseCustomCacheEdge && !string.IsNullOrEmpty(CustomCacheFolderEdge))
				{
					return CustomCacheFolderEdge;
				}
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Rocket Remote Desktop", "BrowserCache");
			}
		}
	}
}
