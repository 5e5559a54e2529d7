// Stands in for DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventHandler / PopupMenuShowingEventArgs (DevExpress WinForms): a document's tab menu is about to open.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        private readonly BaseDocument m_Document;

        public PopupMenuShowingEventArgs(BaseDocument document, DXPopupMenu menu)
        {
            m_Document = document;
            Menu = menu;
        }

        public DXPopupMenu Menu { get; }

        public bool Allow { get; set; } = true;

        /// <summary>The document whose tab was clicked.</summary>
        public BaseDocument GetDocument()
        {
            return m_Document;
        }
    }
}
