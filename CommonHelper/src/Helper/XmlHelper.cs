namespace CommonHelper.Helper
{
    /// <summary>
    /// Escapes text that is written into XML by string concatenation, and reverses it.
    /// </summary>
    public static class XmlHelper
    {
        public static string ReplaceSpecialChars(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        public static string ReplaceSpecialCharsBack(string text)
        {
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
