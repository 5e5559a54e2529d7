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
