namespace PlugInHttp.DataObjects
{
	/// <summary>
	/// Kind of a captured web-form element.
	/// </summary>
	public enum HtmlRowType
	{
		Input,
		Button,
		Select
	}

	public enum HttpAuthTypes
	{
		None,
		FormBased,
		Basic
	}
}

namespace PlugInHttp.DataObjects
{
	/// <summary>
	/// Properties of an HTTP/S connection (NodeRolePropertyIds.HTTP_General): the browser engine,
	/// the kind of log-in and the page fields filled at log-in.
	/// </summary>
	[System.Serializable]
	public class HttpConnectionProperties : System.ICloneable, CloudAdminAPI.Interfaces.IMultiEditCustomizeProperties
	{
		public bool UseStandardBrowser { get; set; } = true;
		public CloudAdminCommon.DataObjects.BrowserTypes BrowserType { get; set; } = CloudAdminCommon.DataObjects.BrowserTypes.Chromium;
		public HttpAuthTypes AuthType { get; set; } = HttpAuthTypes.None;
		public bool IgnoreSecurityCertGecko { get; set; }
		public bool AutoSubmit { get; set; }
		public bool AutoSubmitPage { get; set; }
		public int DelayInSec { get; set; }
		public string Language { get; set; } = string.Empty;
		public bool KioskMode { get; set; }
		/// <summary>Address of a page opened as sub-window of another connection.</summary>
		public string Url { get; set; } = string.Empty;
		/// <summary>The assigned page fields, filled in this order.</summary>
		public System.Collections.Generic.List<HtmlRowData> Arguments { get; set; } = new System.Collections.Generic.List<HtmlRowData>();

		public object Clone()
		{
			HttpConnectionProperties clone = (HttpConnectionProperties)MemberwiseClone();
			clone.Arguments = Arguments == null ? null : Arguments.ConvertAll(cp => (HtmlRowData)cp.Clone());
			return clone;
		}

		/// <summary>
		/// Takes over the fields whose multi-edit tags (the marks of the properties page) are listed.
		/// </summary>
		public void CustomizeWithMultiEditTags(object customizedProperties, System.Collections.Generic.List<string> multiEditTags)
		{
			if (customizedProperties is HttpConnectionProperties customized)
			{
				if (multiEditTags.Contains("HttpUseStandardBrowser")) UseStandardBrowser = customized.UseStandardBrowser;
				if (multiEditTags.Contains("HttpCustomBrowser")) BrowserType = customized.BrowserType;
				if (multiEditTags.Contains("HttpAuth")) AuthType = customized.AuthType;
				if (multiEditTags.Contains("HttpLanguage")) Language = customized.Language;
				if (multiEditTags.Contains("HttpIgnoreCert")) IgnoreSecurityCertGecko = customized.IgnoreSecurityCertGecko;
				if (multiEditTags.Contains("HttpKioskMode")) KioskMode = customized.KioskMode;
				if (multiEditTags.Contains("HttpAutoSubmitUsername")) AutoSubmit = customized.AutoSubmit;
				if (multiEditTags.Contains("HttpAutoSubmitPage")) AutoSubmitPage = customized.AutoSubmitPage;
				if (multiEditTags.Contains("HttpDelayPageAction")) DelayInSec = customized.DelayInSec;
			}
		}
	}
}
