using CloudAdminCommon.DataObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PlugInHttp.Access
{
	/// <summary>
	/// Represents an plugin accessor method provding access to plugin menu specific plugins and its functions
	/// </summary>
	public static class HttpPlugInAccessor
	{
		private static List<HttpPlugInData> HttpPlugIns = new List<HttpPlugInData>();

		/// <summary>
		/// Adds a new browser engine
		/// </summary>
		/// <param name="browserType"></param>
		/// <param name="browserName"></param>
		/// <param name="assemblyName"></param>
		/// <param name="customHttpControlFullname"></param>
		public static void AddHttpPlugIn(BrowserTypes browserType, string browserName, string assemblyName, string customHttpControlFullname)
		{
			HttpPlugInData data = new HttpPlugInData();
			data.AssemblyName = assemblyName;
			data.BrowserType = browserType;
			data.BrowserName = browserName;
			data.CustomHttpControlFullname = customHttpControlFullname;

			// check there there is no double enty
			if (!HttpPlugIns.Contains(data))
			{
				HttpPlugIns.Add(data);
			}
		}

		/// <summary>
		/// Returns the list of all registered browser engines
		/// </summary>
		/// <returns></returns>
		public static Dictionary<BrowserTypes, string> GetSupportedBrowserList()
		{
			Dictionary<BrowserTypes, string> supportedBrowser = new Dictionary<BrowserTypes, string>();

			if (HttpPlugIns != null)
			{
				foreach (HttpPlugInData data in HttpPlugIns)
				{
					// Dictionary.Add throws when two registrations share a BrowserType with
					// different names or assemblies.
					supportedBrowser.Add(data.BrowserType, data.BrowserName);
				}
			}
			return supportedBrowser;
		}

		/// <summary>
		/// Returns a special browser control that is used to display a connection
		/// </summary>
		/// <param name="browserType"></param>
		/// <returns></returns>
		public static global::PlugInHttp.Interfaces.ICustomBrowser GetCustomBrowserControl(BrowserTypes browserType)
		{

			HttpPlugInData data = HttpPlugIns.Find(delegate(HttpPlugInData cp) { return cp.BrowserType == browserType; });
			// Unknown engine types return null without a message.
			if (data == null) return null;

			global::PlugInHttp.Interfaces.ICustomBrowser customHttpControl = null;

			Assembly assembly = null;

			try
			{
				// Engine assemblies are loaded from the application start folder by file name.
				assembly = Assembly.LoadFrom(Path.Combine(Application.StartupPath, data.AssemblyName));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading dll: " + data.AssemblyName + "\r\n" + ex.Message);
				return null;
			}

			object retObj = null;
			try
			{
				retObj = assembly.CreateInstance(data.CustomHttpControlFullname);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading property control: " + data.CustomHttpControlFullname + "\r\n" + ex.Message);
				return null;
			}

			// An object that does not implement ICustomBrowser yields null, as does a type name
			// that is not found.
			if (typeof(global::PlugInHttp.Interfaces.ICustomBrowser).IsInstanceOfType(retObj))
			{
				customHttpControl = (global::PlugInHttp.Interfaces.ICustomBrowser)retObj;
			}

			return customHttpControl;
		}

	}

	/// <summary>
	/// Data structure for a browser engine
	/// </summary>
	public class HttpPlugInData
	{
		public BrowserTypes BrowserType;
		public string BrowserName;
		public string AssemblyName;
		public string CustomHttpControlFullname;

		public override bool Equals(object obj)
		{
			if (!(obj is HttpPlugInData))
			{
				return false;
			}
			else
			{
				HttpPlugInData otherData = (HttpPlugInData)obj;
				// Throws NullReferenceException when any string field of this instance is null.
				return (this.BrowserType.Equals(otherData.BrowserType) && this.BrowserName.Equals(otherData.BrowserName) && this.AssemblyName.Equals(otherData.AssemblyName) && this.CustomHttpControlFullname.Equals(otherData.CustomHttpControlFullname));
			}
		}

		public override int GetHashCode()
		{
			// Hash stays reference-based, so these objects only compare consistently in list
			// searches, not as hash keys.
			return base.GetHashCode();
		}
	}
}
