// Stands in for DevExpress.XtraBars.BarManager (DevExpress WinForms): the bars, menus and items of a form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Shows its bars as tool strips on Form (in the BarDockControl of the bar's edge when there is one, the status bar
    /// as a status strip at the bottom) and runs the items' shortcuts for keys pressed in the form.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly List<Bar> m_ShownBars = new List<Bar>();
        private Control m_Form;
        private bool m_Initializing;

        public event LayoutAllowEventHandler BeforeLoadLayout;

        public BarManager()
        {
            Bars = new BarCollection(this);
            Items = new BarManagerItems(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarCollection Bars { get; }

        public BarManagerItems Items { get; }

        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BarManagerOptionsLayout OptionsLayout { get; } = new BarManagerOptionsLayout();

        public BarAndDockingController Controller { get; set; }

        public Docking.DockManager DockManager { get; set; }

        public Bar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        public bool AllowCustomization { get; set; } = true;

        public bool AllowQuickCustomization { get; set; } = true;

        /// <summary>
        /// The form or control the bars are shown on.
        /// </summary>
        public Control Form
        {
            get { return m_Form; }
            set
            {
                if (m_Form != null)
                {
                    m_Form.KeyDown -= Form_KeyDown;
                }
                m_Form = value;
                if (m_Form != null)
                {
                    if (m_Form is Form form)
                    {
                        form.KeyPreview = true;
                    }
                    m_Form.KeyDown += Form_KeyDown;
                }
                ShowBars();
            }
        }

        public void BeginInit()
        {
            m_Initializing = true;
        }

        public void EndInit()
        {
            m_Initializing = false;
            ShowBars();
        }

        /// <summary>
        /// Puts the strip of every bar not yet shown on the form.
        /// </summary>
        internal void ShowBars()
        {
            if (m_Initializing || m_Form == null)
            {
                return;
            }
            m_Form.SuspendLayout();
            foreach (Bar bar in Bars.OrderBy(b => b.DockRow).ThenBy(b => b.DockCol))
            {
                if (m_ShownBars.Contains(bar))
                {
                    continue;
                }
                // A bar is placed only once, so a later change to its DockStyle, DockRow or
                // DockCol, including one made by RestoreLayoutFromStream, leaves the strip where
                // it is, whereas DevExpress moves restored bars.
                m_ShownBars.Add(bar);
                ToolStrip strip = bar.GetStrip(bar == StatusBar);
                BarDockControl dockControl = bar == StatusBar ? null : DockControls.FirstOrDefault(d => d.Dock == ToDockStyle(bar.DockStyle));
                if (dockControl != null)
                {
                    dockControl.Join(strip, bar.DockRow);
                }
                else
                {
                    strip.Dock = bar == StatusBar ? DockStyle.Bottom : ToDockStyle(bar.DockStyle);
                    m_Form.Controls.Add(strip);
                }
            }
            m_Form.ResumeLayout();
        }

        private static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Left:
                    return DockStyle.Left;
                case BarDockStyle.Right:
                    return DockStyle.Right;
                case BarDockStyle.Bottom:
                    return DockStyle.Bottom;
                // BarDockStyle.None gives an undocked strip inside the form here, while in
                // DevExpress a bar with this style floats in its own window.
                case BarDockStyle.None:
                    return DockStyle.None;
                default:
                    return DockStyle.Top;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            foreach (BarItem item in Items.ToList())
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled
                    && (item.Visibility == BarItemVisibility.Always || item.Visibility == BarItemVisibility.OnlyInRuntime))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    item.PerformClick();
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the visibility and place of every bar, with OptionsLayout.LayoutVersion, and the DockManager's panels.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            XElement root = new XElement("BarLayout", new XAttribute("Version", OptionsLayout.LayoutVersion ?? string.Empty));
            foreach (Bar bar in Bars)
            {
                root.Add(new XElement("Bar",
                    new XAttribute("Name", bar.BarName ?? string.Empty),
                    new XAttribute("Visible", bar.Visible),
                    new XAttribute("DockStyle", bar.DockStyle),
                    new XAttribute("DockRow", bar.DockRow),
                    new XAttribute("DockCol", bar.DockCol)));
            }
            if (DockManager != null)
            {
                root.Add(DockManager.SaveLayout());
            }
            root.Save(stream);
        }

        /// <summary>
        /// Reads a layout written by SaveLayoutToStream; BeforeLoadLayout may refuse it (for another layout version).
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            XElement root = XElement.Load(stream);
            LayoutAllowEventArgs e = new LayoutAllowEventArgs((string)root.Attribute("Version") ?? string.Empty, OptionsLayout.LayoutVersion);
            BeforeLoadLayout?.Invoke(this, e);
            if (!e.Allow)
            {
                return;
            }
            foreach (XElement element in root.Elements("Bar"))
            {
                Bar bar = Bars.FirstOrDefault(b => b.BarName == (string)element.Attribute("Name"));
                if (bar != null)
                {
                    bar.DockStyle = (BarDockStyle)Enum.Parse(typeof(BarDockStyle), (string)element.Attribute("DockStyle"));
                    bar.DockRow = (int)element.Attribute("DockRow");
                    bar.DockCol = (int)element.Attribute("DockCol");
                    bar.Visible = (bool)element.Attribute("Visible");
                }
            }
            XElement dockLayout = root.Element("DockLayout");
            if (DockManager != null && dockLayout != null)
            {
                DockManager.RestoreLayout(dockLayout);
            }
        }
    }
}
