namespace CommonUIHelper.KeyValue
{
    /// <summary>
    /// A combo box entry: an int key (usually an enum value) shown by its text.
    /// </summary>
    public class KeyValueIntString
    {
        private readonly string m_Value;

        public KeyValueIntString(int key, string value)
        {
            Key = key;
            m_Value = value;
        }

        public int Key { get; private set; }

        public override string ToString()
        {
            return m_Value;
        }
    }
}
