// Stands in for DevExpress.XtraEditors.ButtonEdit (DevExpress WinForms): a text editor with buttons.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A TextEdit with the visible Properties.Buttons at its right; a click raises ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel m_ButtonPanel = new FlowLayoutPanel();

        public ButtonEdit()
        {
            m_ButtonPanel.Dock = DockStyle.Right;
            m_ButtonPanel.AutoSize = true;
            m_ButtonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_ButtonPanel.WrapContents = false;
            m_ButtonPanel.Margin = Padding.Empty;
            m_ButtonPanel.Padding = Padding.Empty;
            Controls.Add(m_ButtonPanel);
            RebuildButtons();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (m_ButtonPanel != null)
            {
                m_TextBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
                m_TextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
                RebuildButtons();
            }
        }

        /// <summary>
        /// EditorButton.IsLeft and ToolTip are ignored in this stub, so every visible button
        /// appears at the right without a tooltip, while DevExpress places IsLeft buttons at the
        /// left and shows the tooltip.
        /// </summary>
        private void RebuildButtons()
        {
            m_ButtonPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                {
                    continue;
                }
                Button button = new Button();
                button.Margin = Padding.Empty;
                button.Size = new Size(editorButton.Width > 0 ? editorButton.Width : 20, 20);
                button.Enabled = editorButton.Enabled;
                button.Image = editorButton.ImageOptions.GetImage();
                button.Text = button.Image != null ? string.Empty : GetButtonText(editorButton);
                if (button.Text.Length > 1)
                {
                    button.AutoSize = true;
                }
                button.TabStop = false;
                EditorButton pressed = editorButton;
                button.Click += (s, e) => OnButtonClick(new ButtonPressedEventArgs(pressed));
                m_ButtonPanel.Controls.Add(button);
            }
        }

        private static string GetButtonText(EditorButton button)
        {
            switch (button.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                    return "\u25BE";
                case ButtonPredefines.Delete:
                    return "\u00D7";
                case ButtonPredefines.Ellipsis:
                    return "\u2026";
                default:
                    return button.Caption;
            }
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }
}
