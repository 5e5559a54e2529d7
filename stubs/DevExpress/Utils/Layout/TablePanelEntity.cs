// Stands in for DevExpress.Utils.Layout.TablePanelEntity (DevExpress WinForms): the common part of a TablePanel row and column.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    /// <summary>
    /// A row or column of a TablePanel: its sizing style, size and visibility. Raises Changed so the panel relays out.
    /// </summary>
    public abstract class TablePanelEntity
    {
        private TablePanelEntityStyle m_Style;
        private float m_Size;
        private bool m_Visible = true;

        protected TablePanelEntity(TablePanelEntityStyle style, float size)
        {
            m_Style = style;
            m_Size = size;
        }

        internal event EventHandler Changed;

        public TablePanelEntityStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; OnChanged(); }
        }

        protected float SizeValue
        {
            get { return m_Size; }
            set { m_Size = value; OnChanged(); }
        }

        /// <summary>The Windows Forms size type and size of this entity (a hidden one takes no space).</summary>
        internal void GetLayout(out SizeType sizeType, out float size)
        {
            if (!m_Visible)
            {
                sizeType = SizeType.Absolute;
                size = 0;
                return;
            }
            switch (m_Style)
            {
                case TablePanelEntityStyle.Relative:
                    sizeType = SizeType.Percent;
                    break;
                case TablePanelEntityStyle.AutoSize:
                    sizeType = SizeType.AutoSize;
                    break;
                default:
                    sizeType = SizeType.Absolute;
                    break;
            }
            size = m_Size;
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
