// Stands in for DevExpress.XtraEditors.HyperlinkLabelControl (DevExpress WinForms): a label drawn as a link.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A LabelControl shown as a link (link colour, hand cursor, underlined unless LinkBehavior says otherwise);
    /// after a click it takes the visited colour.
    /// </summary>
    public class HyperlinkLabelControl : LabelControl
    {
        private LinkBehavior m_LinkBehavior = LinkBehavior.SystemDefault;
        private string m_ToolTip;

        public HyperlinkLabelControl()
        {
            Appearance = new HyperlinkAppearance();
            Appearance.Changed += (s, e) => ShowLink(false);
            Cursor = Cursors.Hand;
            ShowLink(false);
        }

        public new HyperlinkAppearance Appearance { get; }

        public LinkBehavior LinkBehavior
        {
            get { return m_LinkBehavior; }
            set { m_LinkBehavior = value; ShowLink(false); }
        }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set { m_ToolTip = value; XtraControlHelper.SetToolTip(this, value); }
        }

        protected override void OnClick(EventArgs e)
        {
            ShowLink(true);
            base.OnClick(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ShowLink(false);
        }

        private void ShowLink(bool visited)
        {
            Appearance.ApplyTo(this);
            Color color = visited && !Appearance.VisitedColor.IsEmpty ? Appearance.VisitedColor : Appearance.LinkColor;
            ForeColor = color.IsEmpty ? Color.Blue : color;
            if (m_LinkBehavior != LinkBehavior.NeverUnderline)
            {
                Font = new Font(Font, Font.Style | FontStyle.Underline);
            }
        }

        /// <summary>
        /// The appearance of a link label: its colours as a link, when pressed and after a visit.
        /// </summary>
        public class HyperlinkAppearance : AppearanceObject
        {
            private Color m_LinkColor = Color.Empty;

            public HyperlinkAppearance()
            {
                Options = new HyperlinkAppearanceOptions();
            }

            public new HyperlinkAppearanceOptions Options { get; }

            public Color LinkColor
            {
                get { return m_LinkColor; }
                set { m_LinkColor = value; OnChanged(); }
            }

            public Color PressedColor { get; set; } = Color.Empty;

            public Color VisitedColor { get; set; } = Color.Empty;
        }

        /// <summary>
        /// Flags telling which link colours are set.
        /// </summary>
        public class HyperlinkAppearanceOptions : AppearanceOptions
        {
            public bool UseLinkColor { get; set; }

            public bool UsePressedColor { get; set; }

            public bool UseVisitedColor { get; set; }
        }
    }
}
