using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Applies the extended security settings ("PasswordChar:field") to a property page.
    /// </summary>
    public static class ExtendedPropertiesEditHelper
    {
        /// <summary>
        /// Hides the text of the page's edit fields whose names are listed, as password fields do.
        /// </summary>
        public static void SetPasswordCharFields(Control control, List<string> fields)
        {
            foreach (Control child in control.Controls)
            {
                if (fields.Exists(cp => string.Equals(cp, child.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    if (child is TextEdit textEdit)
                        textEdit.Properties.UseSystemPasswordChar = true;
                    else if (child is TextBox textBox)
                        textBox.UseSystemPasswordChar = true;
                }
                SetPasswordCharFields(child, fields);
            }
        }
    }
}
