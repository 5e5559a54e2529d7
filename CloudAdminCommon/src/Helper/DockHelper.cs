using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace CloudAdminCommon.Helper
{
    /// <summary>Finds dock panels and tabbed documents by id, content or document.</summary>
    public static class DockHelper
    {
        public static DockPanel GetDockPanelById(DockManager dockManager, Guid id)
        {
            foreach (DockPanel panel in dockManager.Panels)
            {
                if (panel.ID == id)
                    return panel;
            }
            return null;
        }

        /// <summary>The dock panel that holds the control (searched up through its parents).</summary>
        public static DockPanel GetDockPanelOfControl(Control control)
        {
            for (Control current = control; current != null; current = current.Parent)
            {
                DockPanel panel = current as DockPanel;
                if (panel != null)
                    return panel;
            }
            return null;
        }

        /// <summary>The dock panel shown by the document, or null.</summary>
        public static DockPanel GetDockPanelOfDocument(BaseDocument document)
        {
            return document != null ? document.Control as DockPanel : null;
        }

        /// <summary>The document of the view that shows the dock panel with the id.</summary>
        public static BaseDocument GetBaseDocumentById(TabbedView view, Guid id)
        {
            foreach (BaseDocument document in view.Documents)
            {
                DockPanel panel = GetDockPanelOfDocument(document);
                if (panel != null && panel.ID == id)
                    return document;
            }
            return null;
        }

        /// <summary>The first control inside the document's dock panel (the connection, overview… control).</summary>
        public static Control GetFirstControlOfDocument(BaseDocument document)
        {
            DockPanel panel = GetDockPanelOfDocument(document);
            if (panel != null)
                return panel.Controls.Count > 0 ? panel.Controls[0] : null;
            return document != null && document.Control != null && document.Control.Controls.Count > 0 ? document.Control.Controls[0] : null;
        }
    }
}
