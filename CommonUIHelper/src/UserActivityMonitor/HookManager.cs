using System;
using System.Windows.Forms;

namespace CommonUIHelper
{
    public static class UserActivityMonitor
    {
        /// <summary>
        /// Reports the keys pressed anywhere in the program's windows, including those of hosted
        /// controls that keep the keys to themselves, before the focused control gets them. The
        /// keys are read from the message loop of the thread that attaches the first handler.
        /// </summary>
        public static class HookManager
        {
            private const int WM_KEYDOWN = 0x0100;
            private const int WM_SYSKEYDOWN = 0x0104;

            private static KeyEventHandler m_KeyDown;
            private static KeyFilter m_Filter;

            /// <summary>
            /// Raised for every key pressed; setting Handled keeps the key from the focused control.
            /// </summary>
            public static event KeyEventHandler KeyDown
            {
                add
                {
                    if (m_Filter == null)
                    {
                        m_Filter = new KeyFilter();
                        Application.AddMessageFilter(m_Filter);
                    }
                    m_KeyDown += value;
                }
                remove
                {
                    m_KeyDown -= value;
                    if (m_KeyDown == null && m_Filter != null)
                    {
                        Application.RemoveMessageFilter(m_Filter);
                        m_Filter = null;
                    }
                }
            }

            private class KeyFilter : IMessageFilter
            {
                public bool PreFilterMessage(ref Message m)
                {
                    KeyEventHandler handler = m_KeyDown;
                    if (handler == null || (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN))
                    {
                        return false;
                    }
                    Keys keyCode = (Keys)(m.WParam.ToInt64() & (long)Keys.KeyCode);
                    KeyEventArgs e = new KeyEventArgs(keyCode | Control.ModifierKeys);
                    handler(null, e);
                    return e.Handled;
                }
            }
        }
    }
}
