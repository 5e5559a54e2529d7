// Stands in for DevExpress.XtraBars.Docking2010.Views.BaseDocument (DevExpress WinForms): a document of a DocumentManager view.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>
    /// A document: its Control (a dock panel) shown on a tab page of the view.
    /// </summary>
    public class BaseDocument
    {
        internal BaseDocument(BaseView view, Control control)
        {
            View = view;
            Control = control;
            Page = new DocumentPage(this);
            ImageOptions.Changed += (sender, e) => view.OnDocumentImageChanged(this);
            if (control is Docking.DockPanel panel)
            {
                panel.ImageOptions.Changed += (sender, e) => view.OnDocumentImageChanged(this);
            }
        }

        public Control Control { get; }

        public BaseView View { get; }

        public DocumentManager Manager => View.Manager;

        public string Caption => Control.Text;

        public ImageOptions ImageOptions { get; } = new ImageOptions();

        internal DocumentPage Page { get; }

        internal void RefreshCaption()
        {
            Page.Text = Caption;
        }

        internal void Activate()
        {
            View.ActivateDocument(Control);
        }

        internal void Hide()
        {
            View.RemoveDocument(this);
        }
    }
}
