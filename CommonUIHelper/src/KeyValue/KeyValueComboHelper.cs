using DevExpress.XtraEditors;

namespace CommonUIHelper.KeyValue
{
    public static class KeyValueComboHelper
    {
        /// <summary>
        /// Selects the KeyValueIntString entry with the given key; with no such entry nothing is
        /// selected (SelectedItem is null).
        /// </summary>
        public static void SetComboEditIndexKeyString(this ComboBoxEdit combo, int key)
        {
            for (int i = 0; i < combo.Properties.Items.Count; i++)
            {
                KeyValueIntString item = combo.Properties.Items[i] as KeyValueIntString;
                if (item != null && item.Key == key)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
            combo.SelectedIndex = -1;
        }
    }
}
