/*
 * Builds a settings page at run time from a settings type. The constructor reflects over its
 * public instance properties, creates one editor row per supported property and remembers each
 * editor against its PropertyInfo. The Properties setter copies a settings object's values into
 * those editors, and the getter writes the editor values back into that same object and returns
 * it. Subclasses only pass the type, so adding a supported property to a settings class adds a row
 * with no other change. ReadOnly toggles the editors but not their labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of one settings object of the global settings item: an editor per field
    /// (a check box for a switch, a number field, a text field, a list for a choice), laid out
    /// one below the other. Properties is the settings object.
    /// </summary>
    public abstract class SettingsControlBase : XtraUserControl, IPropertiesControl
    {
        private readonly Type m_SettingsType;
        /// <summary>
        /// Only the editors are kept here; labels go into Controls alone, so ReadOnly and the
        /// Properties accessors never touch them.
        /// </summary>
        private readonly Dictionary<PropertyInfo, Control> m_Editors = new Dictionary<PropertyInfo, Control>();
        /// <summary>
        /// The object the page edits; it starts as a default instance, so the getter works even if
        /// the setter was never called.
        /// </summary>
        private object m_Settings;

        protected SettingsControlBase(Type settingsType)
        {
            m_SettingsType = settingsType;
            // The settings type needs a public parameterless constructor or this throws; the same
            // holds where the setter creates a fresh instance.
            m_Settings = Activator.CreateInstance(settingsType);
            AutoScroll = true;
            int top = 12;
            foreach (PropertyInfo field in settingsType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.PropertyType;
                // A property that is not both readable and writable, or not bool, string, int,
                // float or an enum, gets no row; since the getter returns the object that was set,
                // such values pass through untouched.
                if (!field.CanRead || !field.CanWrite || !(type == typeof(bool) || type == typeof(string) || type == typeof(int) || type == typeof(float) || type.IsEnum))
                    continue;
                // Inserts a space between a lowercase letter or digit and the next capital, so
                // MaxTabTextLength becomes Max Tab Text Length, while a run of capitals stays
                // joined.
                string caption = Regex.Replace(field.Name, "(?<=[a-z0-9])(?=[A-Z])", " ");
                Control editor;
                if (type == typeof(bool))
                {
                    editor = new CheckEdit { Text = caption };
                    editor.SetBounds(12, top, 408, 20);
                }
                else
                {
                    LabelControl label = new LabelControl();
                    label.Text = caption + ":";
                    label.Location = new Point(12, top + 3);
                    Controls.Add(label);
                    if (type == typeof(string))
                    {
                        editor = new TextEdit();
                    }
                    else if (type.IsEnum)
                    {
                        ComboBoxEdit combo = new ComboBoxEdit();
                        // Typing is disabled, so only the listed enum values can be chosen.
                        combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        foreach (object value in Enum.GetValues(type))
                            combo.Properties.Items.Add(value);
                        editor = combo;
                    }
                    else
                    {
                        // int and float share this editor; floats get two decimal places, ints
                        // none.
                        editor = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, DecimalPlaces = type == typeof(float) ? 2 : 0 };
                    }
                    // The editor starts at x 220 with width 200, which with the 12 pixel margin
                    // gives the 432 pixel page width set below.
                    editor.SetBounds(220, top, 200, 20);
                }
                editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(editor);
                m_Editors.Add(field, editor);
                // Rows are 28 pixels apart starting at 12, so three supported properties give a
                // page height of 12 + 3 × 28 = 96.
                top += 28;
            }
            Size = new Size(432, top);
        }

        public object Properties
        {
            get
            {
                // Each read overwrites the held object's supported properties with the editor
                // contents, so reading Properties is what applies pending edits.
                foreach (KeyValuePair<PropertyInfo, Control> entry in m_Editors)
                {
                    Type type = entry.Key.PropertyType;
                    object value;
                    if (entry.Value is CheckEdit)
                        value = ((CheckEdit)entry.Value).Checked;
                    else if (entry.Value is NumericUpDown)
                        value = Convert.ChangeType(((NumericUpDown)entry.Value).Value, type);
                    else if (entry.Value is ComboBoxEdit)
                        value = ((ComboBoxEdit)entry.Value).EditValue ?? entry.Key.GetValue(m_Settings);
                    else
                        value = entry.Value.Text;
                    entry.Key.SetValue(m_Settings, value);
                }
                return m_Settings;
            }
            set
            {
                // A value of another type, or null, is replaced by a default instance, so the
                // editors then show that type's defaults.
                m_Settings = m_SettingsType.IsInstanceOfType(value) ? value : Activator.CreateInstance(m_SettingsType);
                foreach (KeyValuePair<PropertyInfo, Control> entry in m_Editors)
                {
                    object stored = entry.Key.GetValue(m_Settings);
                    if (entry.Value is CheckEdit)
                        ((CheckEdit)entry.Value).Checked = (bool)stored;
                    else if (entry.Value is NumericUpDown)
                        ((NumericUpDown)entry.Value).Value = Convert.ToDecimal(stored);
                    else if (entry.Value is ComboBoxEdit)
                        ((ComboBoxEdit)entry.Value).EditValue = stored;
                    else
                        entry.Value.Text = (string)stored ?? string.Empty;
                }
            }
        }

        public bool ReadOnly
        {
            set
            {
                // Only enables or disables the editors; there is no getter.
                foreach (Control editor in m_Editors.Values)
                    editor.Enabled = !value;
            }
        }
    }
}
