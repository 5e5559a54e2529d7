using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The check boxes of a properties page that mark which fields a multi-edit changes: check
    /// edits whose Tag is "MultiEdit:&lt;field&gt;" (anywhere below the page).
    /// </summary>
    public static class MultiEditHelper
    {
        private const string TagPrefix = "MultiEdit:";

        /// <summary>Shows the multi-edit check boxes in multi-edit mode and hides them otherwise.</summary>
        public static void SetMultiEditCheckBoxes(Control control, bool multiEdit)
        {
            foreach (CheckEdit checkEdit in GetMultiEditCheckBoxes(control))
            {
                checkEdit.Visible = multiEdit;
            }
        }

        /// <summary>The fields whose check boxes are checked, added to tags (a new list for null).</summary>
        public static List<string> GetMultiEditTags(Control control, List<string> tags)
        {
            if (tags == null)
                tags = new List<string>();
            foreach (CheckEdit checkEdit in GetMultiEditCheckBoxes(control))
            {
                string field = ((string)checkEdit.Tag).Substring(TagPrefix.Length);
                if (checkEdit.Checked && !tags.Contains(field))
                    tags.Add(field);
            }
            return tags;
        }

        /// <summary>Checks the check boxes of the fields in tags and clears the others.</summary>
        public static void SetMultiEditTags(Control control, List<string> tags)
        {
            foreach (CheckEdit checkEdit in GetMultiEditCheckBoxes(control))
            {
                string field = ((string)checkEdit.Tag).Substring(TagPrefix.Length);
                checkEdit.Checked = tags != null && tags.Contains(field);
            }
        }

        private static List<CheckEdit> GetMultiEditCheckBoxes(Control control)
        {
            List<CheckEdit> list = new List<CheckEdit>();
            Collect(control, list);
            return list;
        }

        private static void Collect(Control control, List<CheckEdit> list)
        {
            foreach (Control child in control.Controls)
            {
                CheckEdit checkEdit = child as CheckEdit;
                string tag = checkEdit != null ? checkEdit.Tag as string : null;
                if (tag != null && tag.StartsWith(TagPrefix))
                    list.Add(checkEdit);
                Collect(child, list);
            }
        }
    }
}
