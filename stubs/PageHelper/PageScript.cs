// Part of the page helper the browser-engine stand-ins share (no vendor code). Scripts are not run:
// a script is answered only where it is one expression the page's content answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PageHelper
{
    /// <summary>
    /// Answers these expressions from the page: document.title; the length of
    /// document.forms, getElementsByTagName('t'), getElementsByName('n') and querySelectorAll('t');
    /// id, name, tagName, type and value of document.activeElement, getElementById('i') and
    /// getElementsByName('n')[k]; "a ? b : c" of these; and the statement
    /// document.forms[k].submit(). Anything else throws <see cref="PageScriptException"/>.
    /// </summary>
    public static class PageScript
    {
        private static readonly Regex ElementRegex = new Regex(@"^document\.(?:activeElement|getElementById\(\s*['""]([^'""]*)['""]\s*\)|getElementsByName\(\s*['""]([^'""]*)['""]\s*\)\[(\d+)\])\.(id|name|tagName|type|value)$");
        private static readonly Regex CountRegex = new Regex(@"^document\.(?:forms|(getElementsByTagName|getElementsByName|querySelectorAll)\(\s*['""]([^'""]*)['""]\s*\))\.length$");
        private static readonly Regex SubmitRegex = new Regex(@"^document\.forms\[(\d+)\]\.submit\(\)$");

        public static object Evaluate(PageBrowser browser, string script)
        {
            PageDocument document = browser.Document;
            if (document == null) throw new PageScriptException("no page loaded");
            string expression = (script ?? string.Empty).Trim().TrimEnd(';').Trim();

            Match match = SubmitRegex.Match(expression);
            if (match.Success)
            {
                List<PageElement> forms = document.Forms;
                int index = int.Parse(match.Groups[1].Value);
                if (index >= forms.Count) throw new PageScriptException("document.forms[" + index + "] is undefined");
                browser.Submit(forms[index]);
                return null;
            }

            string[] parts = SplitConditional(expression);
            if (parts != null)
                return IsTrue(Evaluate(browser, parts[0])) ? Evaluate(browser, parts[1]) : Evaluate(browser, parts[2]);

            if (expression == "document.title") return document.Title;

            match = CountRegex.Match(expression);
            if (match.Success)
            {
                string argument = match.Groups[2].Value;
                switch (match.Groups[1].Value)
                {
                    case "": return document.Forms.Count;
                    case "getElementsByName": return document.GetElementsByName(argument).Count;
                    default:
                        // Only a bare tag name is answered for querySelectorAll; a class, id or
                        // any other selector throws instead of being matched as a browser would.
                        if (!Regex.IsMatch(argument, "^[a-zA-Z][a-zA-Z0-9]*$")) throw new PageScriptException("selector not answered: " + argument);
                        return document.GetElementsByTagName(argument).Count;
                }
            }

            match = ElementRegex.Match(expression);
            if (match.Success)
            {
                PageElement element;
                if (match.Groups[1].Success) element = document.GetElementById(match.Groups[1].Value);
                else if (match.Groups[2].Success) element = document.GetElementsByName(match.Groups[2].Value).ElementAtOrDefault(int.Parse(match.Groups[3].Value));
                else element = document.ActiveElement ?? document.Body;
                if (element == null) throw new PageScriptException("element is null");
                switch (match.Groups[4].Value)
                {
                    case "id": return element.Id;
                    case "name": return element.Name;
                    case "tagName": return element.NodeName;
                    case "type": return element.Type;
                    default: return element.Value;
                }
            }
            throw new PageScriptException("script not answered without a script engine");
        }

        private static bool IsTrue(object value)
        {
            if (value == null) return false;
            if (value is string text) return text.Length > 0;
            if (value is int number) return number != 0;
            return true;
        }

        private static string[] SplitConditional(string expression)
        {
            if (expression.IndexOf('\'') >= 0 || expression.IndexOf('"') >= 0) return null;
            int question = expression.IndexOf('?');
            int colon = expression.IndexOf(':', question + 1);
            if (question < 0 || colon < 0) return null;
            return new[] { expression.Substring(0, question).Trim(), expression.Substring(question + 1, colon - question - 1).Trim(), expression.Substring(colon + 1).Trim() };
        }
    }

    public class PageScriptException : Exception
    {
        public PageScriptException(string message) : base(message) { }
    }
}
