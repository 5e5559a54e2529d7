// Part of the page helper the browser-engine stand-ins share (no vendor code): the page read from
// its HTML as a tree of elements and text, with its title, forms and focused element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PageHelper
{
    public class PageNode
    {
        public PageElement Parent { get; internal set; }
        public List<PageNode> Children { get; } = new List<PageNode>();
        /// <summary>Upper-case tag name, or "#text".</summary>
        public virtual string NodeName { get { return "#text"; } }
        public string Text { get; internal set; } = string.Empty;

        public IEnumerable<PageElement> Descendants()
        {
            foreach (PageNode child in Children)
            {
                if (child is PageElement element)
                {
                    yield return element;
                    foreach (PageElement inner in element.Descendants())
                        yield return inner;
                }
            }
        }

        public virtual string InnerText
        {
            get { return Text; }
        }
    }

    public class PageElement : PageNode
    {
        private string m_Value;

        public PageElement(string tag)
        {
            Tag = tag.ToLowerInvariant();
        }

        /// <summary>Lower-case tag name.</summary>
        public string Tag { get; }
        public override string NodeName { get { return Tag.ToUpperInvariant(); } }
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public PageElement Form { get; internal set; }
        public PageDocument Document { get; internal set; }

        public string GetAttribute(string name)
        {
            string value;
            return Attributes.TryGetValue(name, out value) ? value : null;
        }

        public string Id { get { return GetAttribute("id") ?? string.Empty; } }
        public string Name { get { return GetAttribute("name") ?? string.Empty; } }
        /// <summary>Lower-case type of an input or button ("text" for an input without one).</summary>
        public string Type
        {
            get
            {
                string type = GetAttribute("type");
                if (type != null) return type.ToLowerInvariant();
                return Tag == "input" ? "text" : Tag == "button" ? "submit" : string.Empty;
            }
        }

        /// <summary>The current value: set by the user or the code, else as the HTML gives it.</summary>
        public string Value
        {
            get
            {
                if (m_Value != null) return m_Value;
                if (Tag == "select")
                {
                    List<PageElement> options = Descendants().Where(cp => cp.Tag == "option").ToList();
                    PageElement selected = options.FirstOrDefault(cp => cp.Attributes.ContainsKey("selected")) ?? options.FirstOrDefault();
                    return selected == null ? string.Empty : selected.Value;
                }
                if (Tag == "option") return GetAttribute("value") ?? InnerText.Trim();
                if (Tag == "textarea") return InnerText;
                return GetAttribute("value") ?? string.Empty;
            }
            // On a select the stored value is returned as is and no option becomes selected,
            // unlike the DOM, where setting value selects the matching option.
            set { m_Value = value ?? string.Empty; }
        }

        public override string InnerText
        {
            get { return string.Concat(Children.Select(cp => cp.InnerText)); }
        }

        public bool IsSubmitButton
        {
            get { return (Tag == "input" && (Type == "submit" || Type == "image")) || (Tag == "button" && Type == "submit"); }
        }
    }

    public class PageDocument : PageNode
    {
        private static readonly HashSet<string> VoidTags = new HashSet<string> { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };
        private static readonly Regex TokenRegex = new Regex(@"<!--.*?-->|<!\[CDATA\[.*?\]\]>|<![^>]*>|<(/?)([a-zA-Z][a-zA-Z0-9:-]*)((?:[^>""']|""[^""]*""|'[^']*')*?)(/?)>", RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex AttributeRegex = new Regex(@"([^\s=/""']+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?", RegexOptions.Compiled);

        public PageDocument(Uri url, string html)
        {
            Url = url;
            Html = html ?? string.Empty;
            Parse(Html);
        }

        public Uri Url { get; }
        public string Html { get; }
        public PageElement ActiveElement { get; set; }

        public string Title
        {
            get
            {
                PageElement title = Descendants().FirstOrDefault(cp => cp.Tag == "title");
                return title == null ? string.Empty : title.InnerText.Trim();
            }
        }

        public List<PageElement> Forms { get { return GetElementsByTagName("form"); } }

        public PageElement Body
        {
            get { return Descendants().FirstOrDefault(cp => cp.Tag == "body"); }
        }

        /// <summary>
        /// Each call builds a new list from the tree as it is now, as do GetElementsByName and
        /// Forms, whereas the DOM's collections for these are live and follow later changes.
        /// </summary>
        public List<PageElement> GetElementsByTagName(string tag)
        {
            return Descendants().Where(cp => cp.Tag == tag.ToLowerInvariant()).ToList();
        }

        /// <summary>
        /// An element without an id has Id equal to the empty string, so asking for the empty
        /// string finds the first such element, where the DOM's getElementById gives null.
        /// GetElementsByName("") likewise matches every element without a name attribute.
        /// </summary>
        public PageElement GetElementById(string id)
        {
            return Descendants().FirstOrDefault(cp => cp.Id == id);
        }

        public List<PageElement> GetElementsByName(string name)
        {
            return Descendants().Where(cp => cp.Name == name).ToList();
        }

        /// <summary>The element with the id, else the first with the name.</summary>
        public PageElement Find(string idOrName)
        {
            return GetElementById(idOrName) ?? GetElementsByName(idOrName).FirstOrDefault();
        }

        /// <summary>The text a reader sees: the body's text without scripts and styles.</summary>
        public string VisibleText
        {
            get
            {
                StringBuilder text = new StringBuilder();
                AppendText(Body ?? (PageNode)this, text);
                return Regex.Replace(text.ToString(), @"[ \t]*\r?\n[\s]*", Environment.NewLine).Trim();
            }
        }

        private static void AppendText(PageNode node, StringBuilder text)
        {
            foreach (PageNode child in node.Children)
            {
                PageElement element = child as PageElement;
                if (element == null)
                {
                    text.Append(child.Text);
                    continue;
                }
                if (element.Tag == "script" || element.Tag == "style" || element.Tag == "title" || element.Tag == "head")
                    continue;
                if (element.Tag == "input" && element.Type != "hidden" && element.Type != "password")
                    text.Append("[" + element.Value + "]");
                AppendText(element, text);
                if (element.Tag == "br" || element.Tag == "p" || element.Tag == "div" || element.Tag == "tr" || element.Tag == "li" || element.Tag == "form" || element.Tag.StartsWith("h", StringComparison.Ordinal))
                    text.AppendLine();
            }
        }

        /// <summary>
        /// Unlike a browser's HTML parser, tags are matched by a regular expression and nesting is
        /// kept as written. No html, head or body element is made when the markup leaves them out,
        /// so Body can be null. An open p or li is not closed by the next one, so elements nest
        /// where a browser would make them siblings.
        /// </summary>
        private void Parse(string html)
        {
            Stack<PageElement> open = new Stack<PageElement>();
            PageElement form = null;
            int position = 0;
            foreach (Match match in TokenRegex.Matches(html))
            {
                if (match.Index < position)
                    continue;
                AddText(open, html.Substring(position, match.Index - position));
                position = match.Index + match.Length;
                if (!match.Groups[2].Success)
                    continue;
                string tag = match.Groups[2].Value.ToLowerInvariant();
                if (match.Groups[1].Value == "/")
                {
                    if (open.Any(cp => cp.Tag == tag))
                    {
                        while (open.Pop().Tag != tag) { }
                    }
                    if (tag == "form") form = null;
                    continue;
                }
                PageElement element = new PageElement(tag) { Document = this, Form = form };
                foreach (Match attribute in AttributeRegex.Matches(match.Groups[3].Value))
                {
                    string value = attribute.Groups[2].Success ? attribute.Groups[2].Value : attribute.Groups[3].Success ? attribute.Groups[3].Value : attribute.Groups[4].Value;
                    element.Attributes[attribute.Groups[1].Value] = WebUtility.HtmlDecode(value);
                }
                Add(open, element);
                if (tag == "form") { form = element; element.Form = null; }
                if (VoidTags.Contains(tag) || match.Groups[4].Value == "/")
                    continue;
                if (tag == "script" || tag == "style" || tag == "textarea" || tag == "title")
                {
                    int end = html.IndexOf("</" + tag, position, StringComparison.OrdinalIgnoreCase);
                    if (end < 0) end = html.Length;
                    string content = html.Substring(position, end - position);
                    element.Children.Add(new PageNode { Parent = element, Text = tag == "script" || tag == "style" ? content : WebUtility.HtmlDecode(content) });
                    int close = html.IndexOf('>', end);
                    position = close < 0 ? html.Length : close + 1;
                    continue;
                }
                open.Push(element);
            }
            AddText(open, html.Substring(Math.Min(position, html.Length)));
        }

        private void Add(Stack<PageElement> open, PageNode node)
        {
            if (open.Count == 0)
            {
                Children.Add(node);
                return;
            }
            node.Parent = open.Peek();
            open.Peek().Children.Add(node);
        }

        private void AddText(Stack<PageElement> open, string text)
        {
            if (text.Length > 0)
                Add(open, new PageNode { Text = WebUtility.HtmlDecode(text) });
        }
    }
}
