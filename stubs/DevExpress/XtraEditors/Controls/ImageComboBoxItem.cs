// Stands in for DevExpress.XtraEditors.Controls.ImageComboBoxItem (DevExpress WinForms): an item with text, value and image.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// An item of an image combo box: the shown Description, the Value the editor holds, and an image index.
    /// </summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description;
        }
    }
}
