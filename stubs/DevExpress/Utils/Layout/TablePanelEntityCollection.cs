// Stands in for DevExpress.Utils.Layout.TablePanelColumnCollection / TablePanelRowCollection (DevExpress WinForms): the columns or rows of a TablePanel.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.Utils.Layout
{
    /// <summary>
    /// The rows or columns of a TablePanel; any change (of the list or of an entry) raises Changed.
    /// </summary>
    public class TablePanelEntityCollection<T> : Collection<T> where T : TablePanelEntity
    {
        internal event EventHandler Changed;

        public void AddRange(T[] entities)
        {
            foreach (T entity in entities)
            {
                entity.Changed += Entity_Changed;
                Items.Add(entity);
            }
            OnChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            item.Changed += Entity_Changed;
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= Entity_Changed;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (T entity in this)
            {
                entity.Changed -= Entity_Changed;
            }
            base.ClearItems();
            OnChanged();
        }

        private void Entity_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
