// Stands in for DevExpress.XtraBars.Docking2010.DocumentManager (DevExpress WinForms): tabbed documents in a container.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>
    /// Shows its View's documents filling ContainerControl; dock panels of that container become its documents.
    /// </summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private static readonly List<DocumentManager> s_Managers = new List<DocumentManager>();
        private Control m_ContainerControl;
        private BaseView m_View;

        public DocumentManager()
        {
            s_Managers.Add(this);
        }

        public DocumentManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();

        /// <summary>
        /// MenuManager, BarAndDockingController and ShowThumbnailsInTaskBar are only stored in this
        /// stub, while in DevExpress they supply the menus, the look and the taskbar thumbnails of
        /// the documents.
        /// </summary>
        public object MenuManager { get; set; }

        public BarAndDockingController BarAndDockingController { get; set; }

        public DefaultBoolean ShowThumbnailsInTaskBar { get; set; } = DefaultBoolean.Default;

        public Control ContainerControl
        {
            get { return m_ContainerControl; }
            set { m_ContainerControl = value; Place(); }
        }

        public BaseView View
        {
            get { return m_View; }
            set
            {
                m_View = value;
                if (value != null)
                {
                    value.Manager = this;
                }
                Place();
            }
        }

        /// <summary>The document manager whose container is this control, or null.</summary>
        internal static DocumentManager FromContainer(Control container)
        {
            return s_Managers.Find(m => m.m_ContainerControl == container && m.m_View != null);
        }

        private void Place()
        {
            if (m_ContainerControl != null && m_View != null && m_View.Tabs.Parent != m_ContainerControl)
            {
                m_ContainerControl.Controls.Add(m_View.Tabs);
                m_View.Tabs.BringToFront();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            s_Managers.Remove(this);
            base.Dispose(disposing);
        }
    }
}
