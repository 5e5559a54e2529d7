// Stands in for DevExpress.XtraEditors.Mask.MaskSettings (DevExpress WinForms): the input mask of a text editor.
using System;
using System.Collections.Generic;
using DevExpress.Data.Mask;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Named mask settings ("MaskManagerType", "mask", "valueType", "allowBlankInput", …) as designer code sets them.
    /// </summary>
    public class MaskSettings
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public event EventHandler Changed;

        public void Set(string name, object value)
        {
            m_Values[name] = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public object Get(string name)
        {
            object value;
            return m_Values.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// The mask manager named by "MaskManagerType", set up with these settings; null when no mask is set.
        /// </summary>
        public MaskManager CreateManager()
        {
            Type type = Get("MaskManagerType") as Type;
            if (type == null)
            {
                return null;
            }
            MaskManager manager = (MaskManager)Activator.CreateInstance(type);
            manager.Settings = this;
            return manager;
        }
    }
}
