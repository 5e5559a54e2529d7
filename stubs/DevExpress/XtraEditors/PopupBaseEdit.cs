// Stands in for DevExpress.XtraEditors.PopupBaseEdit (DevExpress WinForms): an editor that opens a popup window.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A ButtonEdit whose Combo/DropDown button opens a popup window below it (Popup), closed by ClosePopup or
    /// CancelPopup or by leaving it (Closed).
    /// </summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        private Form m_PopupForm;

        public event EventHandler Popup;

        public event ClosedEventHandler Closed;

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        public bool IsPopupOpen => m_PopupForm != null && m_PopupForm.Visible;

        /// <summary>The popup window (created on first use).</summary>
        public Form GetPopupEditForm()
        {
            if (m_PopupForm == null)
            {
                m_PopupForm = new Form();
                m_PopupForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                m_PopupForm.ControlBox = false;
                m_PopupForm.ShowInTaskbar = false;
                m_PopupForm.StartPosition = FormStartPosition.Manual;
                m_PopupForm.Size = Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(Width, 200), 200) : Properties.PopupFormSize;
                m_PopupForm.Deactivate += (s, e) => ClosePopup();
                FillPopup(m_PopupForm);
            }
            return m_PopupForm;
        }

        public void ShowPopup()
        {
            if (IsPopupOpen || !Enabled || Properties.ReadOnly)
            {
                return;
            }
            Form form = GetPopupEditForm();
            form.Location = PointToScreen(new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
            form.Show(FindForm());
        }

        /// <summary>Closes the popup, taking its value.</summary>
        public void ClosePopup()
        {
            if (!IsPopupOpen)
            {
                return;
            }
            AcceptPopupValue();
            HidePopup();
        }

        /// <summary>Closes the popup without taking its value.</summary>
        public void CancelPopup()
        {
            if (IsPopupOpen)
            {
                HidePopup();
            }
        }

        private void HidePopup()
        {
            m_PopupForm.Hide();
            Closed?.Invoke(this, new ClosedEventArgs());
        }

        /// <summary>Puts the popup's content into the window.</summary>
        protected abstract void FillPopup(Form form);

        /// <summary>Takes the value chosen in the popup.</summary>
        protected virtual void AcceptPopupValue()
        {
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_PopupForm != null)
            {
                m_PopupForm.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
