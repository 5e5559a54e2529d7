// Stands in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress WinForms): a view that shows a GridControl's data.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of a GridControl: it presents the control's DataSource.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl m_GridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return m_GridControl; }
            set { m_GridControl = value; }
        }

        /// <summary>Sets the view up on its grid control (columns, options, events).</summary>
        protected internal abstract void Attach(GridControl grid);

        /// <summary>The source the grid control binds to for a data source (e.g. a sorted view of it).</summary>
        protected internal virtual object GetBoundSource(object source)
        {
            return source;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
