// Stands in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress WinForms): the settings and events of an editor.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor (its Properties). A stand-alone editor owns one; a TreeList column, grid column or
    /// bar edit item holds one and creates an editor from it with CreateEditor. Keys pressed in any editor made
    /// from the item are raised on the item too.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool m_ReadOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
        }

        /// <summary>Raised when a setting changes that the editors show.</summary>
        public event EventHandler PropertiesChanged;

        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        /// <summary>Raised for a value given to an editor (typed or set in code); the handler sets the value kept.</summary>
        public event ConvertEditValueEventHandler ParseEditValue;

        /// <summary>Raised for the text an editor shows for its value.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public string Name { get; set; }

        public bool AutoHeight { get; set; } = true;

        public string AccessibleName { get; set; }

        public AppearanceObject Appearance { get; }

        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// Creates an editor that uses this item as its Properties.
        /// </summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit editor = CreateEditorInstance();
            editor.AttachProperties(this);
            return editor;
        }

        protected virtual BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }

        protected internal void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        internal object RaiseParseEditValue(object editor, object value)
        {
            if (ParseEditValue == null)
            {
                return value;
            }
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(editor, e);
            return e.Value;
        }

        internal string RaiseCustomDisplayText(object editor, object value, string displayText)
        {
            if (CustomDisplayText == null)
            {
                return displayText;
            }
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(editor, e);
            return e.DisplayText;
        }

        internal void RaiseKeyDown(object editor, KeyEventArgs e)
        {
            KeyDown?.Invoke(editor, e);
        }

        internal void RaiseKeyPress(object editor, KeyPressEventArgs e)
        {
            KeyPress?.Invoke(editor, e);
        }
    }
}
