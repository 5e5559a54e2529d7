// Stands in for System.Management.Automation.Language.CodeGeneration: escaping text for a script.
namespace System.Management.Automation.Language
{
    public static class CodeGeneration
    {
        /// <summary>
        /// Doubles each single quote, so the text can stand between single quotes in a script.
        /// </summary>
        public static string EscapeSingleQuotedStringContent(string value) => value.Replace("'", "''");
    }
}
