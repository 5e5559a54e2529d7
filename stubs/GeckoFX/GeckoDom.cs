// Stands in for GeckoFX's DOM classes and script context: nodes and elements of the page the page
// helper read, and AutoJSContext, which answers only what the page helper computes from the page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gecko.DOM;
using PageHelper;

namespace Gecko
{
    public class GeckoNode
    {
        internal readonly PageBrowser Page;
        internal readonly PageNode Node;

        internal GeckoNode(PageBrowser page, PageNode node)
        {
            Page = page;
            Node = node;
        }

        internal static GeckoNode Create(PageBrowser page, PageNode node)
        {
            PageElement element = node as PageElement;
            if (element == null) return new GeckoNode(page, node);
            switch (element.Tag)
            {
                case "input": return new GeckoInputElement(page, element);
                case "select": return new GeckoSelectElement(page, element);
                case "frame":
                case "iframe": return new GeckoFrameElement(page, element);
                default: return new GeckoHtmlElement(page, element);
            }
        }

        public string NodeName { get { return Node.NodeName; } }
        public bool HasChildNodes { get { return Node.Children.Count > 0; } }
        public GeckoNodeCollection ChildNodes { get { return new GeckoNodeCollection(Node.Children.Select(cp => Create(Page, cp))); } }
    }

    public class GeckoHtmlElement : GeckoNode
    {
        internal GeckoHtmlElement(PageBrowser page, PageElement element) : base(page, element) { }

        internal PageElement Element { get { return (PageElement)Node; } }
        public string TagName { get { return Element.NodeName; } }
        public string Id { get { return Element.Id; } }

        public string GetAttribute(string name)
        {
            return Element.GetAttribute(name) ?? string.Empty;
        }

        public void Focus()
        {
            Page.Focus(Element);
        }

        public void Click()
        {
            Page.Click(Element);
        }
    }

    public class GeckoNodeCollection : IEnumerable<GeckoNode>
    {
        private readonly List<GeckoNode> m_Nodes;

        internal GeckoNodeCollection(IEnumerable<GeckoNode> nodes)
        {
            m_Nodes = nodes.ToList();
        }

        public int Count { get { return m_Nodes.Count; } }
        public IEnumerator<GeckoNode> GetEnumerator() { return m_Nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GeckoElementCollection : IEnumerable<GeckoHtmlElement>
    {
        private readonly List<GeckoHtmlElement> m_Elements;

        internal GeckoElementCollection(PageBrowser page, IEnumerable<PageElement> elements)
        {
            m_Elements = elements.Select(cp => (GeckoHtmlElement)GeckoNode.Create(page, cp)).ToList();
        }

        public int Count { get { return m_Elements.Count; } }
        public IEnumerator<GeckoHtmlElement> GetEnumerator() { return m_Elements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GeckoDomDocument
    {
        internal readonly PageBrowser Page;
        internal readonly PageDocument PageDocument;

        internal GeckoDomDocument(PageBrowser page, PageDocument document)
        {
            Page = page;
            PageDocument = document;
        }

        public GeckoHtmlElement ActiveElement
        {
            get
            {
                PageElement element = PageDocument.ActiveElement ?? PageDocument.Body;
                return element == null ? null : (GeckoHtmlElement)GeckoNode.Create(Page, element);
            }
        }

        public GeckoHtmlElement GetElementById(string id)
        {
            PageElement element = PageDocument.GetElementById(id);
            return element == null ? null : (GeckoHtmlElement)GeckoNode.Create(Page, element);
        }

        public GeckoElementCollection GetElementsByTagName(string tagName)
        {
            return new GeckoElementCollection(Page, PageDocument.GetElementsByTagName(tagName));
        }
    }

    public class GeckoDocument : GeckoDomDocument
    {
        internal GeckoDocument(PageBrowser page, PageDocument document) : base(page, document) { }

        public GeckoElementCollection Forms { get { return new GeckoElementCollection(Page, PageDocument.Forms); } }
    }

    public class GeckoJavaScriptException : Exception
    {
        public GeckoJavaScriptException(string message) : base(message) { }
    }

    /// <summary>The value of a script: a string or a whole number, or neither.</summary>
    public struct JsVal
    {
        private readonly object m_Value;

        internal JsVal(object value)
        {
            m_Value = value;
        }

        public bool IsString { get { return m_Value is string; } }
        public bool IsInt { get { return m_Value is int; } }
        public int I32 { get { return m_Value is int number ? number : 0; } }

        public override string ToString()
        {
            return m_Value == null ? "undefined" : m_Value.ToString();
        }
    }

    /// <summary>
    /// Script context of a window: a script is answered by the page helper where the page's content
    /// answers it, else it fails with GeckoJavaScriptException.
    /// </summary>
    public class AutoJSContext : IDisposable
    {
        private readonly PageBrowser m_Page;

        public AutoJSContext(object domWindow)
        {
            m_Page = ((GeckoWebBrowser)domWindow).Page;
        }

        public JsVal EvaluateScript(string script)
        {
            try
            {
                return new JsVal(PageScript.Evaluate(m_Page, script));
            }
            catch (PageScriptException ex)
            {
                throw new GeckoJavaScriptException(ex.Message);
            }
        }

        /// <summary>
        /// Disposing does nothing in this stub; GeckoFX's AutoJSContext leaves, on Dispose, the
        /// script context it entered when created.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Gecko.DOM
{
    public class GeckoInputElement : GeckoHtmlElement
    {
        internal GeckoInputElement(PageBrowser page, PageElement element) : base(page, element) { }

        public string Value
        {
            get { return Element.Value; }
            set { Element.Value = value; }
        }
    }

    public class GeckoSelectElement : GeckoHtmlElement
    {
        internal GeckoSelectElement(PageBrowser page, PageElement element) : base(page, element) { }

        public string Value
        {
            get { return Element.Value; }
            set { Element.Value = value; }
        }
    }

    /// <summary>A frame of the page; the page helper loads no frames, so its document is empty.</summary>
    public class GeckoFrameElement : GeckoHtmlElement
    {
        internal GeckoFrameElement(PageBrowser page, PageElement element) : base(page, element) { }

        public string Name { get { return Element.Name; } }
        public GeckoDocument ContentDocument { get { return new GeckoDocument(Page, new PageDocument(new Uri("about:blank"), string.Empty)); } }
        public GeckoWindow ContentWindow { get { return new GeckoWindow(ContentDocument); } }
    }
}
