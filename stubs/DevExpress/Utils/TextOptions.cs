// Stands in for DevExpress.Utils.TextOptions (DevExpress WinForms): alignment and wrapping of drawn text.
namespace DevExpress.Utils
{
    /// <summary>
    /// How text is aligned and wrapped.
    /// </summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }
    }
}
