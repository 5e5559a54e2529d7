// Stands in for DevExpress.XtraEditors.LabelControlImageOptions (DevExpress WinForms): the image of a LabelControl.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The image of a label and where it is placed.
    /// </summary>
    public class LabelControlImageOptions : ImageOptions
    {
        private ContentAlignment m_Alignment = ContentAlignment.MiddleLeft;

        public ContentAlignment Alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; OnChanged(); }
        }
    }
}
