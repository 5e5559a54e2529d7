// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemTrackBar (DevExpress WinForms): the settings of a TrackBarControl.
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a track bar: range, labels and whether they are shown.
    /// </summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int m_Minimum;
        private int m_Maximum = 10;

        public RepositoryItemTrackBar()
        {
            LabelAppearance = new AppearanceObject();
        }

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

        public List<TrackBarLabel> Labels { get; } = new List<TrackBarLabel>();

        public bool ShowLabels { get; set; }

        public bool ShowValueToolTip { get; set; }

        public AppearanceObject LabelAppearance { get; }
    }
}
