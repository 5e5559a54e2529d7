// Stands in for DevExpress.XtraEditors.Repository.TrackBarLabel (DevExpress WinForms): a labelled tick of a track bar.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// A text shown at a value of a track bar.
    /// </summary>
    public class TrackBarLabel
    {
        public TrackBarLabel()
        {
        }

        public TrackBarLabel(string label, int value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; set; }

        public int Value { get; set; }
    }
}
