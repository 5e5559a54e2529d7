// Stands in for DevExpress.XtraEditors.LookUpEdit (DevExpress WinForms): an editor that picks a record from a list.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor whose popup lists the records of Properties.DataSource in Properties.Columns; picking one sets
    /// EditValue to its ValueMember field (the record itself without one) and shows its DisplayMember field.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private ListView m_List;

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        /// <summary>The index in DataSource of the record holding the EditValue, or -1.</summary>
        public int ItemIndex
        {
            // This getter is all the stub offers; DevExpress's ItemIndex can also be set to pick a
            // record by its index.
            get
            {
                IList records = Records;
                for (int i = 0; i < records.Count; i++)
                {
                    if (Equals(GetField(records[i], Properties.ValueMember), EditValue))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        private IList Records
        {
            get
            {
                object source = Properties.DataSource;
                return source is IListSource listSource ? listSource.GetList() : source as IList ?? new object[0];
            }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        protected override string GetDisplayText(object value)
        {
            foreach (object record in Records)
            {
                if (Equals(GetField(record, Properties.ValueMember), value))
                {
                    return Convert.ToString(GetField(record, Properties.DisplayMember));
                }
            }
            return base.GetDisplayText(value);
        }

        protected override void FillPopup(Form form)
        {
            m_List = new ListView();
            m_List.Dock = DockStyle.Fill;
            m_List.View = View.Details;
            m_List.FullRowSelect = true;
            m_List.MultiSelect = false;
            m_List.HideSelection = false;
            // A row is taken only on double-click or Enter, whereas in DevExpress a single click
            // on a popup row picks it and closes the popup.
            m_List.DoubleClick += (s, e) => ClosePopup();
            m_List.KeyDown += List_KeyDown;
            form.Controls.Add(m_List);
            form.VisibleChanged += (s, e) => { if (form.Visible) FillList(); };
        }

        private void FillList()
        {
            m_List.BeginUpdate();
            m_List.Columns.Clear();
            m_List.Items.Clear();
            foreach (LookUpColumnInfo column in Properties.Columns)
            {
                if (column.Visible)
                {
                    m_List.Columns.Add(column.Caption, column.Width > 0 ? column.Width * 8 : 120);
                }
            }
            int current = ItemIndex;
            IList records = Records;
            for (int i = 0; i < records.Count; i++)
            {
                ListViewItem row = null;
                foreach (LookUpColumnInfo column in Properties.Columns)
                {
                    if (!column.Visible)
                    {
                        continue;
                    }
                    string text = Convert.ToString(GetField(records[i], column.FieldName));
                    if (row == null)
                    {
                        row = new ListViewItem(text);
                    }
                    else
                    {
                        row.SubItems.Add(text);
                    }
                }
                row = row ?? new ListViewItem(Convert.ToString(GetField(records[i], Properties.DisplayMember)));
                row.Tag = records[i];
                row.Selected = i == current;
                m_List.Items.Add(row);
            }
            m_List.EndUpdate();
        }

        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ClosePopup();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelPopup();
            }
        }

        protected override void AcceptPopupValue()
        {
            if (m_List.SelectedItems.Count > 0)
            {
                EditValue = GetField(m_List.SelectedItems[0].Tag, Properties.ValueMember);
            }
        }

        /// <summary>A named property of a record; the record itself for no name.</summary>
        private static object GetField(object record, string name)
        {
            if (record == null || string.IsNullOrEmpty(name))
            {
                return record;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(record).Find(name, true);
            return property == null ? null : property.GetValue(record);
        }
    }
}
