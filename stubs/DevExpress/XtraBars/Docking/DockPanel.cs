// Stands in for DevExpress.XtraBars.Docking.DockPanel (DevExpress WinForms): a dockable panel.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A panel with a caption (title, menu, close button) and a ControlContainer for its content (Controls is the
    /// container's). It is docked to a side of its manager's form, floats in a FloatForm or is a tabbed document of
    /// the form's DocumentManager.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly ControlContainer m_Container;
        private readonly Label m_Caption;
        private DockingStyle m_Dock = DockingStyle.Float;
        private DockVisibility m_Visibility = DockVisibility.Visible;
        private FloatForm m_FloatForm;

        public event EventHandler DockChanged;

        public DockPanel()
        {
            m_Container = new ControlContainer { Dock = DockStyle.Fill };
            m_Caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
            m_Caption.MouseUp += Caption_MouseUp;
            Button close = new Button { Text = "\u00D7", Dock = DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat, TabStop = false };
            close.FlatAppearance.BorderSize = 0;
            close.Click += (sender, e) => Close();
            m_Caption.Controls.Add(close);
            base.Controls.Add(m_Container);
            base.Controls.Add(m_Caption);
            m_Container.Enter += (sender, e) => Manager?.SetActivePanel(this);
        }

        public DockManager Manager { get; internal set; }

        public Guid ID { get; set; } = Guid.NewGuid();

        public ImageOptions ImageOptions { get; } = new ImageOptions();

        public Size FloatSize { get; set; } = new Size(300, 300);

        public Point FloatLocation { get; set; }

        public ControlContainer ControlContainer => m_Container;

        /// <summary>The container's controls: what is added here is the panel's content.</summary>
        public new Control.ControlCollection Controls => m_Container.Controls;

        /// <summary>The content of the panel (the first control of its container), or null.</summary>
        public Control ActiveControl => m_Container.Controls.Count > 0 ? m_Container.Controls[0] : null;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                m_Caption.Text = value;
                if (m_FloatForm != null)
                {
                    m_FloatForm.Text = value;
                }
                Document?.RefreshCaption();
            }
        }

        /// <summary>Where the panel is docked; Float also while it is a tabbed document.</summary>
        public new DockingStyle Dock
        {
            get { return m_Dock; }
            set { Manager?.DockPanelTo(this, value); }
        }

        public DockVisibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                if (value == DockVisibility.Hidden)
                {
                    HidePanel();
                }
                else
                {
                    Show();
                }
            }
        }

        public FloatForm FloatForm => m_FloatForm;

        public bool IsMdiDocument => Document != null;

        /// <summary>The tabbed document showing the panel, or null.</summary>
        internal Docking2010.Views.BaseDocument Document { get; set; }

        internal bool Placed { get; set; }

        internal void SetDockState(DockingStyle dock, FloatForm floatForm)
        {
            m_Dock = dock;
            m_FloatForm = floatForm;
            m_Caption.Visible = floatForm == null && Document == null;
            DockChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the panel where it is (docked, floating or as the active tab) and makes it the active panel.
        /// </summary>
        public new void Show()
        {
            m_Visibility = DockVisibility.Visible;
            if (!Placed)
            {
                Manager?.DockPanelTo(this, m_Dock);
            }
            if (Document != null)
            {
                Document.Activate();
            }
            else if (m_FloatForm != null)
            {
                m_FloatForm.Show();
                m_FloatForm.Activate();
            }
            else
            {
                base.Visible = true;
                // a side panel stays behind the filling content, which is laid out beside it
                if (m_Dock == DockingStyle.Fill)
                {
                    BringToFront();
                }
            }
            Manager?.SetActivePanel(this);
        }

        /// <summary>Hides an auto-hidden panel at once.</summary>
        public void HideImmediately()
        {
            if (m_Visibility == DockVisibility.AutoHide)
            {
                HidePanel();
            }
        }

        public void HideSliding()
        {
            HideImmediately();
        }

        private void HidePanel()
        {
            if (Document != null)
            {
                Document.Hide();
            }
            else if (m_FloatForm != null)
            {
                m_FloatForm.Hide();
            }
            else
            {
                base.Visible = false;
            }
        }

        /// <summary>
        /// Closes the panel (asking the manager's ClosingPanel first) and raises ClosedPanel.
        /// </summary>
        public void Close()
        {
            if (Manager != null && !Manager.OnClosingPanel(this))
            {
                return;
            }
            m_Visibility = DockVisibility.Hidden;
            HidePanel();
            Manager?.OnClosedPanel(this);
        }

        public void MakeFloat()
        {
            Manager?.DockPanelTo(this, DockingStyle.Float);
            Show();
        }

        public void DockAsMdiDocument()
        {
            Manager?.DockAsDocument(this);
        }

        /// <summary>Makes the panel a tabbed document; activate selects its tab.</summary>
        public void DockAsMdiDocument(bool activate)
        {
            DockAsMdiDocument();
            if (activate)
                Document?.View.ActivateDocument(this);
        }

        private void Caption_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Manager?.ShowPanelMenu(this, m_Caption, e.Location);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Manager?.Forget(this);
                m_FloatForm?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
