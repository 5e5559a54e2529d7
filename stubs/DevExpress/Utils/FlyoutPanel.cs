// Stands in for DevExpress.Utils.FlyoutPanel (DevExpress WinForms): a panel shown as a popup beside its owner control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.Utils
{
    /// <summary>
    /// A panel that stays hidden on its form and is shown in a popup window by ShowBeakForm (closed when the
    /// popup loses focus). FlyoutPanelState.IsActive tells whether it is shown.
    /// </summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        private Form m_BeakForm;

        public FlyoutPanel()
        {
            FlyoutPanelState = new FlyoutPanelStateInfo(this);
            OptionsBeakPanel = new FlyoutPanelBeakOptions();
            OptionsButtonPanel = new FlyoutPanelButtonOptions();
            Visible = false;
        }

        public FlyoutPanelStateInfo FlyoutPanelState { get; }

        public FlyoutPanelBeakOptions OptionsBeakPanel { get; }

        public FlyoutPanelButtonOptions OptionsButtonPanel { get; }

        public Control OwnerControl { get; set; }

        public new Form ParentForm { get; set; }

        /// <summary>Shows the panel's content in a popup window at a screen point.</summary>
        public void ShowBeakForm(Point screenPoint)
        {
            if (m_BeakForm == null)
            {
                m_BeakForm = new Form();
                m_BeakForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                m_BeakForm.ShowInTaskbar = false;
                m_BeakForm.StartPosition = FormStartPosition.Manual;
                m_BeakForm.ClientSize = Size;
                m_BeakForm.Deactivate += (s, e) => HideBeakForm();
            }
            while (Controls.Count > 0)
            {
                m_BeakForm.Controls.Add(Controls[0]);
            }
            m_BeakForm.Location = OptionsBeakPanel.BeakLocation == BeakPanelBeakLocation.Left
                ? screenPoint : new Point(screenPoint.X - m_BeakForm.Width / 2, screenPoint.Y);
            m_BeakForm.Show(ParentForm ?? FindForm());
        }

        /// <summary>Closes the popup, taking its content back.</summary>
        private void HideBeakForm()
        {
            if (m_BeakForm == null || !m_BeakForm.Visible)
            {
                return;
            }
            m_BeakForm.Hide();
            while (m_BeakForm.Controls.Count > 0)
            {
                Controls.Add(m_BeakForm.Controls[0]);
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
            if (disposing && m_BeakForm != null)
            {
                m_BeakForm.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Whether the flyout is shown.</summary>
        public class FlyoutPanelStateInfo
        {
            private readonly FlyoutPanel m_Owner;

            internal FlyoutPanelStateInfo(FlyoutPanel owner)
            {
                m_Owner = owner;
            }

            public bool IsActive => m_Owner.m_BeakForm != null && m_Owner.m_BeakForm.Visible;
        }

        /// <summary>Where the popup's beak points from.</summary>
        public class FlyoutPanelBeakOptions
        {
            public BeakPanelBeakLocation BeakLocation { get; set; }
        }

        /// <summary>The buttons of the flyout's button panel.</summary>
        public class FlyoutPanelButtonOptions
        {
            public List<IBaseButton> Buttons { get; } = new List<IBaseButton>();
        }
    }
}
