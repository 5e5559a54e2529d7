// Stands in for DevExpress.Utils.Layout.TablePanelEntityStyle (DevExpress WinForms): how a TablePanel row or column is sized.
namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle
    {
        /// <summary>A fixed size in pixels.</summary>
        Absolute,
        /// <summary>A share of the remaining space, weighted by the size value.</summary>
        Relative,
        /// <summary>Sized to fit the controls.</summary>
        AutoSize,
        /// <summary>A fixed size in pixels, not scaled.</summary>
        Static,
        Auto = AutoSize,
        Percent = Relative
    }
}
