// Stands in for SharpAvi's FourCC: a four-character code naming a codec or an AVI chunk.
namespace SharpAvi
{
    public struct FourCC
    {
        private readonly uint m_Value;

        internal FourCC(uint value)
        {
            m_Value = value;
        }

        internal FourCC(string value)
        {
            m_Value = 0;
            // Characters past the fourth are dropped in this stub, while SharpAvi's FourCC rejects
            // longer strings with an exception.
            for (int i = 0; i < 4; i++)
            {
                m_Value |= (uint)(i < value.Length ? (byte)value[i] : (byte)' ') << (8 * i);
            }
        }

        internal uint Value => m_Value;

        public static bool operator ==(FourCC a, FourCC b) => a.m_Value == b.m_Value;

        public static bool operator !=(FourCC a, FourCC b) => a.m_Value != b.m_Value;

        public override bool Equals(object obj) => obj is FourCC other && other.m_Value == m_Value;

        public override int GetHashCode() => (int)m_Value;
    }
}
