// Stands in for DevExpress.XtraEditors.Controls.EditorButtonImageOptions (DevExpress WinForms): the image of an editor button.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The image of an editor button.
    /// </summary>
    public class EditorButtonImageOptions : ImageOptions
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }
}
