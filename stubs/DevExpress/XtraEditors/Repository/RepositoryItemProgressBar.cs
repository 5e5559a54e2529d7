// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar (DevExpress WinForms): the settings of a ProgressBarControl.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a progress bar: its range.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int m_Minimum;
        private int m_Maximum = 100;

        public int Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; OnPropertiesChanged(); }
        }
    }
}
