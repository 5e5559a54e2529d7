// Stands in for DevExpress.XtraBars.Docking.DockManager (DevExpress WinForms): the dock panels of a form.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Creates dock panels and places them: docked to a side of Form, floating in their own window, or as tabbed
    /// documents of the DocumentManager that fills Form. Raises the panel events; a right click on a panel caption
    /// offers Float, Dock as Tabbed Document and Close.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly List<DockPanel> m_Panels = new List<DockPanel>();
        private DockPanel m_ActivePanel;
        private int m_UpdateCount;

        public event ActivePanelChangedEventHandler ActivePanelChanged;
        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelCancelEventHandler StartDocking;
        public event EndDockingEventHandler EndDocking;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event LayoutAllowEventHandler BeforeLoadLayout;

        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The control the panels are docked in.</summary>
        public Control Form { get; set; }

        /// <summary>
        /// Each read returns a copy taken at that moment, whereas DevExpress returns the manager's
        /// live panel collection.
        /// </summary>
        public ReadOnlyPanelCollection Panels => new ReadOnlyPanelCollection(m_Panels.ToArray());

        public BarAndDockingController Controller { get; set; }

        public DockingOptions DockingOptions { get; } = new DockingOptions();

        /// <summary>
        /// Kept only; this stub always builds its own DXPopupMenu, while DevExpress shows its menus
        /// through the given menu manager.
        /// </summary>
        public object MenuManager { get; set; }

        /// <summary>
        /// Only stored here; DevExpress keeps the named controls above the docked panels in
        /// z-order.
        /// </summary>
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        public DockPanel ActivePanel
        {
            get { return m_ActivePanel; }
            set
            {
                value?.Show();
                SetActivePanel(value);
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Empty here, while DevExpress applies the docking of panels created during initialization
        /// in EndInit.
        /// </summary>
        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            if (m_UpdateCount++ == 0)
            {
                Form?.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0 && --m_UpdateCount == 0)
            {
                Form?.ResumeLayout();
            }
        }

        /// <summary>
        /// Creates a panel docked by style; a floating panel gets its window when it is first shown.
        /// </summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = CreateDockPanel(dock, true);
            panel.Manager = this;
            panel.Text = "panel" + (m_Panels.Count + 1);
            m_Panels.Add(panel);
            if (dock != DockingStyle.Float)
            {
                DockPanelTo(panel, dock);
            }
            return panel;
        }

        protected virtual DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new DockPanel();
        }

        /// <summary>
        /// Removes and destroys a panel.
        /// </summary>
        public void RemovePanel(DockPanel panel)
        {
            Forget(panel);
            panel.Dispose();
        }

        internal void Forget(DockPanel panel)
        {
            if (!m_Panels.Remove(panel))
            {
                return;
            }
            Detach(panel);
            if (m_ActivePanel == panel)
            {
                SetActivePanel(null);
            }
        }

        internal void SetActivePanel(DockPanel panel)
        {
            if (m_ActivePanel == panel)
            {
                return;
            }
            m_ActivePanel = panel;
            ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(panel));
        }

        internal bool OnClosingPanel(DockPanel panel)
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(panel);
            ClosingPanel?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void OnClosedPanel(DockPanel panel)
        {
            if (m_ActivePanel == panel)
            {
                SetActivePanel(null);
            }
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(panel));
        }

        /// <summary>
        /// Takes a panel out of its current place (tab, float window or side).
        /// </summary>
        private void Detach(DockPanel panel)
        {
            if (panel.Document != null)
            {
                panel.Document.View.RemoveDocument(panel.Document);
            }
            FloatForm floatForm = panel.FloatForm;
            if (floatForm != null)
            {
                panel.FloatLocation = floatForm.Location;
                floatForm.Controls.Remove(panel);
                panel.SetDockState(panel.Dock, null);
                floatForm.Dispose();
            }
            panel.Parent?.Controls.Remove(panel);
            panel.Placed = false;
        }

        /// <summary>
        /// Docks a panel to a side, fills Form with it (a tabbed document when Form has a DocumentManager) or floats it.
        /// </summary>
        internal void DockPanelTo(DockPanel panel, DockingStyle dock)
        {
            if (dock == DockingStyle.Fill && DocumentManager.FromContainer(Form) != null)
            {
                DockAsDocument(panel, -1);
                return;
            }
            Detach(panel);
            Control control = panel;
            if (dock == DockingStyle.Float || Form == null)
            {
                FloatForm floatForm = new FloatForm(panel) { Size = panel.FloatSize };
                Form owner = Form?.FindForm();
                floatForm.Owner = owner;
                floatForm.Location = panel.FloatLocation.IsEmpty && owner != null
                    ? new Point(owner.Left + (owner.Width - floatForm.Width) / 2, owner.Top + (owner.Height - floatForm.Height) / 2)
                    : panel.FloatLocation;
                control.Dock = DockStyle.Fill;
                floatForm.Controls.Add(panel);
                panel.SetDockState(DockingStyle.Float, floatForm);
            }
            else
            {
                control.Dock = ToDockStyle(dock);
                if (dock == DockingStyle.Left || dock == DockingStyle.Right)
                {
                    control.Width = 250;
                }
                else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom)
                {
                    control.Height = 200;
                }
                Form.Controls.Add(panel);
                if (dock == DockingStyle.Fill)
                {
                    panel.BringToFront();
                }
                panel.SetDockState(dock, null);
            }
            panel.Placed = true;
        }

        /// <summary>
        /// Makes a panel a tabbed document of the DocumentManager that fills Form; false when there is none.
        /// </summary>
        internal bool DockAsDocument(DockPanel panel, int index = -1)
        {
            DocumentManager manager = DocumentManager.FromContainer(Form);
            if (manager == null)
            {
                return false;
            }
            Detach(panel);
            manager.View.AddDocument(panel, index);
            panel.Placed = true;
            panel.SetDockState(DockingStyle.Float, null);
            return true;
        }

        /// <summary>
        /// The panels as an element: id, caption, place (side, floating or tabbed document), size and visibility.
        /// </summary>
        internal XElement SaveLayout()
        {
            XElement layout = new XElement("DockLayout", new XAttribute("Version", string.Empty));
            foreach (DockPanel panel in m_Panels)
            {
                layout.Add(new XElement("Panel",
                    new XAttribute("ID", panel.ID),
                    new XAttribute("Text", panel.Text ?? string.Empty),
                    new XAttribute("Dock", panel.Dock),
                    new XAttribute("Document", panel.IsMdiDocument),
                    new XAttribute("Visibility", panel.Visibility),
                    new XAttribute("Width", panel.Width),
                    new XAttribute("Height", panel.Height),
                    new XAttribute("FloatWidth", panel.FloatSize.Width),
                    new XAttribute("FloatHeight", panel.FloatSize.Height)));
            }
            return layout;
        }

        /// <summary>
        /// Applies a layout made by SaveLayout (BeforeLoadLayout may refuse it): panels it does not name are removed
        /// (their content is handed back, not destroyed), the others are found by id or created, and placed as saved.
        /// </summary>
        internal void RestoreLayout(XElement layout)
        {
            LayoutAllowEventArgs e = new LayoutAllowEventArgs((string)layout.Attribute("Version") ?? string.Empty, string.Empty);
            BeforeLoadLayout?.Invoke(this, e);
            if (!e.Allow)
            {
                return;
            }
            List<Guid> ids = layout.Elements("Panel").Select(x => (Guid)x.Attribute("ID")).ToList();
            foreach (DockPanel panel in m_Panels.Where(p => !ids.Contains(p.ID)).ToList())
            {
                panel.Controls.Clear();
                RemovePanel(panel);
            }
            foreach (XElement element in layout.Elements("Panel"))
            {
                Guid id = (Guid)element.Attribute("ID");
                DockingStyle dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)element.Attribute("Dock"));
                DockPanel panel = m_Panels.FirstOrDefault(p => p.ID == id);
                if (panel == null)
                {
                    panel = CreateDockPanel(dock, true);
                    panel.Manager = this;
                    panel.ID = id;
                    m_Panels.Add(panel);
                }
                panel.Text = (string)element.Attribute("Text");
                panel.FloatSize = new Size((int)element.Attribute("FloatWidth"), (int)element.Attribute("FloatHeight"));
                if (!(bool)element.Attribute("Document") || !DockAsDocument(panel))
                {
                    DockPanelTo(panel, dock);
                }
                if (dock == DockingStyle.Left || dock == DockingStyle.Right)
                {
                    panel.Width = (int)element.Attribute("Width");
                }
                else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom)
                {
                    panel.Height = (int)element.Attribute("Height");
                }
                panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)element.Attribute("Visibility"));
            }
        }

        private static DockStyle ToDockStyle(DockingStyle dock)
        {
            switch (dock)
            {
                case DockingStyle.Top:
                    return DockStyle.Top;
                case DockingStyle.Bottom:
                    return DockStyle.Bottom;
                case DockingStyle.Left:
                    return DockStyle.Left;
                case DockingStyle.Right:
                    return DockStyle.Right;
                default:
                    return DockStyle.Fill;
            }
        }

        /// <summary>
        /// Moves a panel as the user asked: StartDocking may cancel, EndDocking reports the result.
        /// </summary>
        private void UserDock(DockPanel panel, Action dock)
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(panel);
            StartDocking?.Invoke(this, e);
            if (!e.Cancel)
            {
                dock();
                panel.Show();
            }
            EndDocking?.Invoke(this, new EndDockingEventArgs(panel, e.Cancel));
        }

        internal void ShowPanelMenu(DockPanel panel, Control control, Point location)
        {
            DXPopupMenu menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Float", (sender, e) => UserDock(panel, () => DockPanelTo(panel, DockingStyle.Float))));
            if (DocumentManager.FromContainer(Form) != null)
            {
                menu.Items.Add(new DXMenuItem("Dock as Tabbed Document", (sender, e) => UserDock(panel, () => DockAsDocument(panel))));
            }
            menu.Items.Add(new DXMenuItem("Close", (sender, e) => panel.Close()));
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(panel, menu);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && menu.Items.Count > 0)
            {
                menu.Show(control, location);
            }
        }
    }
}
