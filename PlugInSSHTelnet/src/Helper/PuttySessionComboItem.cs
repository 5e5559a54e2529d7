namespace PlugInSSHTelnet.Helper
{
    /// <summary>
    /// ComboItem for PuTTY Sessions
    /// </summary>
    internal class PuttySessionComboItem
    {
        string m_name;
        string m_value;

        /// <summary>
        /// Instantiate with single string (name = value)
        /// </summary>
        /// <param name="NameAndValue">The Name=Value</param>
        public PuttySessionComboItem(string NameAndValue)
        {
            // The display text and the value are the same session name.
            m_name = NameAndValue;
            m_value = NameAndValue;
        }

        public PuttySessionComboItem(string name, string value)
        {
            m_name = name;
            m_value = value;
        }

        public string Name { get { return m_name; } }
        public string Value { get { return m_value; } }

        public override string ToString()
        {
            // Returning the name makes the combo display it instead of the type name.
            return m_name;
        }
    }
}
