// Stands in for DevExpress.XtraEditors.HtmlContentControl (DevExpress WinForms): a control showing an HTML template.
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows the text of the HTML set through HtmlTemplate (tags removed, line breaks kept, entities decoded).
    /// </summary>
    public class HtmlContentControl : Panel, ISupportInitialize
    {
        private readonly TextBox m_Text = new TextBox();

        public HtmlContentControl()
        {
            m_Text.Multiline = true;
            m_Text.ReadOnly = true;
            m_Text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_Text.ScrollBars = ScrollBars.Vertical;
            m_Text.Dock = DockStyle.Fill;
            Controls.Add(m_Text);
            HtmlTemplate = new HtmlTemplateInfo(this);
        }

        public HtmlTemplateInfo HtmlTemplate { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void ShowHtml(string html)
        {
            string text = Regex.Replace(html ?? string.Empty, @"<(style|script)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<\s*(br|/p|/div|/h\d|/li|/tr)\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            m_Text.Text = WebUtility.HtmlDecode(text).Trim();
        }

        /// <summary>
        /// The HTML template and style sheet the control shows.
        /// </summary>
        public class HtmlTemplateInfo
        {
            private readonly HtmlContentControl m_Owner;

            internal HtmlTemplateInfo(HtmlContentControl owner)
            {
                m_Owner = owner;
            }

            public string Template { get; private set; }

            public string Styles { get; private set; }

            public void Set(string template, string styles)
            {
                Template = template;
                Styles = styles;
                m_Owner.ShowHtml(template);
            }
        }
    }
}
