// Stands in for DevExpress.XtraEditors.BaseEdit (DevExpress WinForms): the base of the editors (EditValue + Properties).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: a control holding an EditValue, set up by its Properties (a RepositoryItem).
    /// Derived editors host a Windows Forms control and show the value in it.
    /// </summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        private RepositoryItem m_Properties;
        private object m_EditValue;

        public BaseEdit()
        {
            AttachProperties(CreateRepositoryItem());
        }

        public event EventHandler EditValueChanged;

        public RepositoryItem Properties => m_Properties;

        /// <summary>The menu manager (a BarManager) that supplies context menus; kept as set.</summary>
        public object MenuManager { get; set; }

        public virtual bool ReadOnly
        {
            get { return m_Properties.ReadOnly; }
            set { m_Properties.ReadOnly = value; }
        }

        public virtual object EditValue
        {
            get { return m_EditValue; }
            set
            {
                value = m_Properties.RaiseParseEditValue(this, value);
                if (Equals(m_EditValue, value))
                {
                    return;
                }
                m_EditValue = value;
                OnEditValueChanged();
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        internal void AttachProperties(RepositoryItem item)
        {
            if (m_Properties != null)
            {
                m_Properties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            m_Properties = item;
            m_Properties.PropertiesChanged += Properties_PropertiesChanged;
            OnPropertiesChanged();
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        /// <summary>Shows the current Properties (read-only state, items, buttons…).</summary>
        protected virtual void OnPropertiesChanged()
        {
        }

        /// <summary>Shows the new value and raises EditValueChanged.</summary>
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            m_Properties.RaiseKeyDown(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            m_Properties.RaiseKeyPress(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Passes a key event of the hosted control on as this editor's own.</summary>
        protected void HookKeys(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
        }
    }
}
