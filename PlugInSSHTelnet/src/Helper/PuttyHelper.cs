/*
 * Fills a combo box with saved session names read from the current user's registry and selects one
 * by value. FillPuTTYSessionCombo puts a none entry bound to an empty string first, and
 * SelectPuttySessionItem falls back to index 0 when no item's value matches.
 */
using System;
using System.Web;
using Microsoft.Win32;
using DevExpress.XtraEditors;

namespace PlugInSSHTelnet.Helper
{
    public class PuttyHelper
    {
        public const string PUTTYSESSIONSREGISTRYKEY = @"Software\SimonTatham\PuTTY\Sessions";


        /// <summary>
        /// Fill Putty Session Combobox
        /// </summary>
        /// <param name="cbSessions">Combobox</param>
        public static void FillPuTTYSessionCombo(ComboBoxEdit cbSessions)
        {
            cbSessions.Properties.Items.Clear();

            // bind "none" to empty string
            cbSessions.Properties.Items.Add(new PuttySessionComboItem(Properties.Resources.ComboBox_None_Text, String.Empty));

            // OpenSubKey returns null when the key does not exist, leaving only the none entry.
            RegistryKey puttySessions = Registry.CurrentUser.OpenSubKey(PUTTYSESSIONSREGISTRYKEY);

            if (puttySessions != null)
            {
                string[] saSessionNames = puttySessions.GetSubKeyNames();
                for (int iIndex = 0; iIndex < saSessionNames.Length; iIndex++)
                {
                    // Subkey names are URL-decoded before use, so My%20Server becomes My Server
                    // for both display and value.
                    saSessionNames[iIndex] = HttpUtility.UrlDecode(saSessionNames[iIndex]);
                }

                foreach (string sessionName in saSessionNames)
                {
                    cbSessions.Properties.Items.Add(new PuttySessionComboItem(sessionName));
                }

                puttySessions.Close();
            }
        }

        /// <summary>
        /// Select PuttyItem in Combo with value
        /// </summary>
        /// <param name="cbSessions">PuTTY sessions combo.</param>
        /// <param name="value">value of PuTTY Session.</param>
        public static void SelectPuttySessionItem(ComboBoxEdit cbSessions, string value)
        {
            bool found = false;

            // Every item is cast to PuttySessionComboItem, so a combo holding other item types
            // throws here.
            foreach (PuttySessionComboItem item in cbSessions.Properties.Items)
            {
                // Matching is exact string equality, so a null value matches nothing, not even the
                // none entry's empty string.
                if (item.Value == value)
                {
                    cbSessions.SelectedItem = item;
                    found = true;
                    break;
                }
            }

            if(!found)
            {
                // Index 0 is the none entry when the combo was filled by FillPuTTYSessionCombo.
                cbSessions.SelectedIndex = 0;
            }
        }
    }
}
