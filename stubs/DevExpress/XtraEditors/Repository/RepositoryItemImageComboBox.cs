// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress WinForms): the settings of an ImageComboBoxEdit.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an ImageComboBoxEdit: ImageComboBoxItem items whose Value is the editor's value, and the images.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        /// <summary>The images the items' ImageIndex points into (an ImageList or SvgImageCollection).</summary>
        public object SmallImages { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }

        protected internal override object GetItemValue(object item)
        {
            return ((ImageComboBoxItem)item).Value;
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ImageComboBoxEdit();
        }
    }
}
