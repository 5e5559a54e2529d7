/*
 * Fills a combo with the SQL authentication choices, each keyed by an int, and selects the first,
 * the Windows entry with key 0. The keys do not follow the list order: 3 comes before 2. Code
 * reading the selection must therefore use the item's key, not the selected index.
 */
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;

namespace CloudAdminUI.Helper
{
   /// <summary>
   /// Class file for SQL authentication combo
   /// </summary>
   public class SqlAuthComboHelper
   {
      public static void FillSqlAuthComboEdit(ComboBoxEdit combo)
      {
         combo.Properties.Items.Clear();
         combo.Properties.Items.Add(new KeyValueIntString(0, Properties.Resources.DatabaseWizard_Authentication_Windows));
         combo.Properties.Items.Add(new KeyValueIntString(1, Properties.Resources.DatabaseWizard_Authentication_SQL_Username));
         combo.Properties.Items.Add(new KeyValueIntString(3, Properties.Resources.DatabaseWizard_Authentication_AZURE_Integrated));
         combo.Properties.Items.Add(new KeyValueIntString(2, Properties.Resources.DatabaseWizard_Authentication_AZURE_Password));
         combo.Properties.Items.Add(new KeyValueIntString(4, Properties.Resources.DatabaseWizard_Authentication_AZURE_UniversalMfa));
         combo.Properties.Items.Add(new KeyValueIntString(6, Properties.Resources.DatabaseWizard_Authentication_AZURE_ManagedIdentity));
         combo.Properties.Items.Add(new KeyValueIntString(7, Properties.Resources.DatabaseWizard_Authentication_AZURE_ServicePrincipal));

         combo.SelectedIndex = 0;
      }
   }
}
