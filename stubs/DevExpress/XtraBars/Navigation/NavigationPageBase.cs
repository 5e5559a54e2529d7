// Stands in for DevExpress.XtraBars.Navigation.NavigationPageBase (DevExpress WinForms): a page of a navigation container.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : TabPage
    {
        /// <summary>The text of the page's tab.</summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
