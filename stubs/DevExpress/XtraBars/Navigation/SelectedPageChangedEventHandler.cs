// Stands in for DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler / SelectedPageChangedEventArgs (DevExpress WinForms): another page was selected.
using System;

namespace DevExpress.XtraBars.Navigation
{
    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase page)
        {
            Page = page;
        }

        public NavigationPageBase Page { get; }
    }
}
