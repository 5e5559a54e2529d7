// Stands in for DevExpress.XtraBars.Navigation.TabNavigationPage (DevExpress WinForms): a page of a TabPane.
namespace DevExpress.XtraBars.Navigation
{
    public class TabNavigationPage : NavigationPageBase
    {
    }
}
