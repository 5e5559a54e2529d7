// Stands in for DevExpress.XtraEditors.CheckedListBoxControl (DevExpress WinForms): a list with check boxes.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A checked list box over its Items (CheckedListBoxItem objects keep their own check state) or over a
    /// DataSource. ItemCheck is raised after an item's state changed; CheckedItems lists the checked items
    /// (the data objects when bound).
    /// </summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private bool m_Syncing;

        public new event Controls.ItemCheckEventHandler ItemCheck;

        public HotTrackSelectMode HotTrackSelectMode { get; set; }

        public int CheckedItemsCount => CheckedItems.Count;

        public new List<object> CheckedItems
        {
            get
            {
                List<object> items = new List<object>();
                for (int i = 0; i < Items.Count; i++)
                {
                    if (GetItemCheckStateCore(i) == CheckState.Checked)
                    {
                        items.Add(Items[i]);
                    }
                }
                return items;
            }
        }

        /// <summary>The item (the data object when bound) at an index.</summary>
        public object GetItem(int index)
        {
            return Items[index];
        }

        public new bool GetItemChecked(int index)
        {
            return GetItemCheckStateCore(index) == CheckState.Checked;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void ShowItemState(CheckedListBoxItem item)
        {
            int index = Items.IndexOf(item);
            if (index >= 0 && base.GetItemCheckState(index) != item.CheckState)
            {
                m_Syncing = true;
                SetItemCheckState(index, item.CheckState);
                m_Syncing = false;
            }
        }

        private CheckState GetItemCheckStateCore(int index)
        {
            CheckedListBoxItem item = Items[index] as CheckedListBoxItem;
            if (item != null)
            {
                item.Owner = this;
                return item.CheckState;
            }
            return base.GetItemCheckState(index);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is CheckedListBoxItem item)
            {
                item.Owner = this;
                ShowItemState(item);
            }
            base.OnDrawItem(e);
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (m_Syncing)
            {
                return;
            }
            CheckedListBoxItem item = Items[ice.Index] as CheckedListBoxItem;
            if (item != null)
            {
                item.Owner = null;
                item.CheckState = ice.NewValue;
                item.Owner = this;
            }
            Controls.ItemCheckEventArgs e = new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue);
            // The list changes the state after this call; the event reports it once it has changed.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => ItemCheck?.Invoke(this, e)));
            }
            else
            {
                ItemCheck?.Invoke(this, e);
            }
        }
    }
}
