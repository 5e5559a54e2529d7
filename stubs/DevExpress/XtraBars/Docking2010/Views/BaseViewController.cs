// Stands in for DevExpress.XtraBars.Docking2010.Views.IBaseViewController (DevExpress WinForms): actions on the documents of a view.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseViewController
    {
        internal BaseViewController(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }

        public bool Activate(BaseDocument document)
        {
            return View.ActivateDocument(document.Control);
        }

        public bool Close(BaseDocument document)
        {
            return View.CloseDocument(document);
        }
    }
}
