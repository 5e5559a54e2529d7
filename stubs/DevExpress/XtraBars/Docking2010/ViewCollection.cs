// Stands in for DevExpress.XtraBars.Docking2010.ViewCollection (DevExpress WinForms): the views of a DocumentManager.
using System.Collections.ObjectModel;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }
    }
}
