using System;

namespace PlugInHttp.DataObjects
{
	/// <summary>
	/// One assigned page field: its id (frames as "Frame:name;" before it), its kind and the
	/// content filled in (variables such as %USERNAME% are replaced when filled).
	/// </summary>
	[Serializable]
	public class HtmlRowData : ICloneable
	{
		public string FieldId { get; set; } = string.Empty;
		public HtmlRowType FieldType { get; set; } = HtmlRowType.Input;
		public string FieldContent { get; set; } = string.Empty;
		public bool EmulateSetFocus { get; set; }
		public bool EmulateKeyboardInput { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
