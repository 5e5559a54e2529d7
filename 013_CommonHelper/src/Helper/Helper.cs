using System.Collections.Generic;
using System.Collections.Specialized;

namespace CommonHelper.Helper
{
    public static class Helper
    {
        public static StringCollection StringCollectionToUpper(IEnumerable<string> values)
        {
            StringCollection result = new StringCollection();
            foreach (string value in values)
                result.Add(value.ToUpperInvariant());
            return result;
        }
    }
}
