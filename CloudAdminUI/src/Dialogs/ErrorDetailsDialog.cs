/*
 * Displays one message in a small read-only dialog: a label naming the kind of message, a short
 * memo for the text, a memo filling the rest for the stack trace, and only a Close button. Callers
 * set MessageType, Message and Stacktrace before showing it; the message type only changes the
 * label's text.
 */
namespace CloudAdminUI.Dialogs
{
    using System.Drawing;
    using System.Windows.Forms;

    using CloudAdminAPI.Access;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows an error (or other message) with its details, e.g. the exception of a failed
    /// database script with its stack trace.
    /// </summary>
    public class ErrorDetailsDialog : XtraForm
    {
        private readonly LabelControl labelType;
        private readonly MemoEdit memoEditMessage;
        private readonly MemoEdit memoEditStacktrace;
        private MessageTypes m_MessageType;

        public ErrorDetailsDialog()
        {
            this.Text = Properties.Resources.ErrorDetails_Title;

            this.labelType = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
            this.memoEditMessage = new MemoEdit { Dock = DockStyle.Top, Height = 90, ReadOnly = true };
            this.memoEditStacktrace = new MemoEdit { Dock = DockStyle.Fill, ReadOnly = true };
            SimpleButton simpleButtonClose = new SimpleButton { Text = CloudAdminResources.Resources.ButtonClose, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            Panel panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            panelBottom.Controls.Add(simpleButtonClose);

            // The fill control is added first and the edge controls after it. WinForms docks the
            // last-added control first, so the bottom panel, then the label, then the message memo
            // take their space, and the stack trace fills what is left.
            this.Controls.Add(this.memoEditStacktrace);
            this.Controls.Add(this.memoEditMessage);
            this.Controls.Add(this.labelType);
            this.Controls.Add(panelBottom);
            this.CancelButton = simpleButtonClose;
            this.ClientSize = new Size(600, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            // Set through the property so the label has text from the start, with Error as the
            // default.
            this.MessageType = MessageTypes.Error;
        }

        public MessageTypes MessageType
        {
            get
            {
                return m_MessageType;
            }
            set
            {
                m_MessageType = value;
                // Warning, Information and Question each get their own caption; every other value,
                // Error included, shows the error caption.
                switch (value)
                {
                    case MessageTypes.Warning:
                        this.labelType.Text = Properties.Resources.ErrorDetails_Warning;
                        break;
                    case MessageTypes.Information:
                        this.labelType.Text = Properties.Resources.ErrorDetails_Information;
                        break;
                    case MessageTypes.Question:
                        this.labelType.Text = Properties.Resources.ErrorDetails_Question;
                        break;
                    default:
                        this.labelType.Text = Properties.Resources.ErrorDetails_Error;
                        break;
                }
            }
        }

        public string Message
        {
            // Backed directly by the memo text, as Stacktrace is, so there is no separate field to
            // keep in step.
            get { return this.memoEditMessage.Text; }
            set { this.memoEditMessage.Text = value; }
        }

        public string Stacktrace
        {
            get { return this.memoEditStacktrace.Text; }
            set { this.memoEditStacktrace.Text = value; }
        }
    }
}
