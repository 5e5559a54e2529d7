// Stands in for DevExpress.XtraEditors.Controls.RadioGroupItemCollection (DevExpress WinForms): the options of a RadioGroup.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The options of a RadioGroup; raises Changed when options or their Enabled state change.
    /// </summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>The first option holding the value, or null.</summary>
        public RadioGroupItem GetItemByValue(object value)
        {
            foreach (RadioGroupItem item in this)
            {
                if (Equals(item.Value, value))
                {
                    return item;
                }
            }
            return null;
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            item.Changed = OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
