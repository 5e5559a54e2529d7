// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress WinForms): the editor settings a control keeps.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The repository items of a grid, tree or bar manager, for its columns and items to use.
    /// </summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}
