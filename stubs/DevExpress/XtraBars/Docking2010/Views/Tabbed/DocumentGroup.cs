// Stands in for DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup (DevExpress WinForms): a group of tabbed documents.
namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DocumentGroup
    {
        internal DocumentGroup(TabbedView view)
        {
            View = view;
        }

        public TabbedView View { get; }
    }
}
