using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Starts application items in documents of the desktop (the connection panel the
    /// connection manager was initialized with) and remembers them, so that they can be stored
    /// with the open sessions and closed together.
    /// </summary>
    public class ExtAppManager
    {
        private readonly Dictionary<IExtAppDocument, ExtAppParameter> m_Started = new Dictionary<IExtAppDocument, ExtAppParameter>();

        /// <summary>
        /// Starts the application item; connectionId names the connection it is started for
        /// (Guid.Empty: none). False when the item or the desktop is missing.
        /// </summary>
        public bool Start(Guid appId, Guid connectionId, bool noArgs)
        {
            IConnectionPanel panel = ConnectionManagerAccessor.ConnectionManager.ConnectionPanel;
            ExtAppParameter parameter = StandardItemHelper.GetExtApp(appId);
            if (panel == null || parameter == null)
                return false;
            IExtAppDocument document = panel.AddNewExtAppDocument();
            panel.StartExtApp(document, parameter, noArgs, connectionId);
            m_Started[document] = parameter;
            return true;
        }

        /// <summary>The started applications whose documents are still open.</summary>
        internal Dictionary<IExtAppDocument, ExtAppParameter> OpenApplications
        {
            get
            {
                List<IExtAppDocument> closed = new List<IExtAppDocument>();
                foreach (IExtAppDocument document in m_Started.Keys)
                {
                    Control control = document as Control;
                    if (control == null || control.IsDisposed || DockHelper.GetDockPanelOfControl(control) == null)
                        closed.Add(document);
                }
                foreach (IExtAppDocument document in closed)
                {
                    m_Started.Remove(document);
                }
                return m_Started;
            }
        }

        /// <summary>Closes the documents of all started applications.</summary>
        public void CloseAll()
        {
            foreach (IExtAppDocument document in new List<IExtAppDocument>(OpenApplications.Keys))
            {
                DockPanel panel = DockHelper.GetDockPanelOfControl((Control)document);
                if (panel != null)
                    panel.Close();
            }
            m_Started.Clear();
        }
    }
}
