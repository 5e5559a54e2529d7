namespace PlugInHttpGecko.Helper
{
    /// <summary>
    /// What the ids of the log-in fields of a page contain (lower case): user name and password.
    /// </summary>
    public static class HtmlRowHelper
    {
        public static readonly string[] MatchingIds = { "user", "login", "pass", "pwd" };
    }
}
