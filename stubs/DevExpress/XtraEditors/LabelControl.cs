// Stands in for DevExpress.XtraEditors.LabelControl (DevExpress WinForms): a label with appearance, image and HTML links.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A label. With AllowHtmlString its text may hold simple HTML tags: they are not shown, and a click on a label
    /// holding an &lt;href=…&gt; link raises HyperlinkClick with that link.
    /// </summary>
    public class LabelControl : Label
    {
        private static readonly Regex s_Tags = new Regex("<[^>]*>");
        private static readonly Regex s_Link = new Regex("<href\\s*=\\s*\"?([^\">]*)\"?\\s*>(.*?)</href>", RegexOptions.IgnoreCase);
        private string m_Text = string.Empty;
        private bool m_AllowHtmlString;
        private LabelAutoSizeMode m_AutoSizeMode = LabelAutoSizeMode.Default;
        private BorderStyles m_BorderStyle = BorderStyles.Default;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            ImageOptions = new LabelControlImageOptions();
            ImageOptions.Changed += (s, e) => ApplyImage();
            AutoSize = true;
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public AppearanceObject Appearance { get; }

        public LabelControlImageOptions ImageOptions { get; }

        public ImageAlignToText ImageAlignToText { get; set; }

        public int IndentBetweenImageAndText { get; set; }

        /// <summary>The text; with AllowHtmlString it is shown (and read back) without its tags.</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                m_Text = value ?? string.Empty;
                base.Text = m_AllowHtmlString ? s_Tags.Replace(m_Text, string.Empty) : m_Text;
                FitHeight();
            }
        }

        public bool AllowHtmlString
        {
            get { return m_AllowHtmlString; }
            set { m_AllowHtmlString = value; Text = m_Text; }
        }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return m_AutoSizeMode; }
            set
            {
                m_AutoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.Default || value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None : XtraControlHelper.ToBorderStyle(value);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!m_AllowHtmlString)
            {
                return;
            }
            Match link = s_Link.Match(m_Text);
            if (link.Success)
            {
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link.Groups[1].Value, Text = link.Groups[2].Value });
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ApplyAppearance();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // only a new width changes the wrapping; refitting on a height change never settles
            // when the parent's layout answers it
            if (Width != m_FittedWidth)
            {
                FitHeight();
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextAlign = XtraControlHelper.ToContentAlignment(Appearance.TextOptions, ContentAlignment.TopLeft);
            FitHeight();
        }

        private void ApplyImage()
        {
            Image = ImageOptions.GetImage();
            ImageAlign = ImageOptions.Alignment;
        }

        /// <summary>With LabelAutoSizeMode.Vertical the height follows the wrapped text at the current width.</summary>
        private int m_FittedWidth = -1;

        private void FitHeight()
        {
            if (m_AutoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
            {
                return;
            }
            m_FittedWidth = Width;
            Size size = TextRenderer.MeasureText(base.Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
            int height = size.Height + Padding.Vertical;
            if (Height != height)
            {
                Height = height;
            }
        }
    }
}
