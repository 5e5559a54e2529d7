using System.Collections.Generic;

namespace PlugInHttp.DataObjects
{
	/// <summary>
	/// What a page offers for log-in: its user name and password fields and its submit button.
	/// </summary>
	public class HtmlDocumentData
	{
		public List<string> Fields;
		public string SubmitButton;
	}
}
