// Stands in for DevExpress.XtraGrid.GridControl (DevExpress WinForms): a control that shows data through a view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A data grid (a DataGridView) whose MainView (a GridView) decides the columns and behaviour.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        private BaseView m_MainView;
        private object m_DataSource;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = System.Drawing.SystemColors.Window;
            ViewCollection = new List<BaseView>();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new GridControlNavigator();
        }

        public BaseView MainView
        {
            get { return m_MainView; }
            set
            {
                m_MainView = value;
                m_MainView?.Attach(this);
            }
        }

        public List<BaseView> ViewCollection { get; }

        public RepositoryItemCollection RepositoryItems { get; }

        public GridControlNavigator EmbeddedNavigator { get; }

        public new object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                base.DataSource = m_MainView != null ? m_MainView.GetBoundSource(value) : value;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            m_MainView?.Attach(this);
        }

        /// <summary>
        /// The record navigator of the grid (not shown; its margin is kept).
        /// </summary>
        public class GridControlNavigator
        {
            public Padding Margin { get; set; }
        }
    }
}
