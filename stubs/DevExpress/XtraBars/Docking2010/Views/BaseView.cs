// Stands in for DevExpress.XtraBars.Docking2010.Views.BaseView (DevExpress WinForms): how a DocumentManager shows its documents.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>
    /// Shows documents as the pages of a tab control; a right click on a tab offers Float and Close.
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        private readonly List<BaseDocument> m_Documents = new List<BaseDocument>();
        private readonly ImageList m_Images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private BaseDocument m_Selected;
        private int m_UpdateCount;

        public event DocumentEventHandler DocumentAdded;
        public event DocumentCancelEventHandler DocumentClosing;
        public event DocumentEventHandler Floating;
        public event DocumentEventHandler EndFloating;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public BaseView()
        {
            Tabs = new TabControl { Dock = DockStyle.Fill, ImageList = m_Images };
            Tabs.SelectedIndexChanged += (sender, e) => OnSelectedPageChanged();
            Tabs.MouseUp += Tabs_MouseUp;
            Controller = CreateController();
        }

        public BaseView(IContainer container) : this()
        {
            container?.Add(this);
        }

        internal TabControl Tabs { get; }

        public DocumentManager Manager { get; internal set; }

        public BaseViewController Controller { get; }

        public ReadOnlyCollection<BaseDocument> Documents => m_Documents.AsReadOnly();

        public BaseDocument ActiveDocument => m_Selected;

        protected virtual BaseViewController CreateController()
        {
            return new BaseViewController(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            if (m_UpdateCount++ == 0)
            {
                Tabs.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0 && --m_UpdateCount == 0)
            {
                Tabs.ResumeLayout();
            }
        }

        /// <summary>
        /// Selects the document showing this control; false when there is none.
        /// </summary>
        public bool ActivateDocument(Control control)
        {
            BaseDocument document = m_Documents.FirstOrDefault(d => d.Control == control);
            if (document == null)
            {
                return false;
            }
            if (!Tabs.TabPages.Contains(document.Page))
            {
                Tabs.TabPages.Add(document.Page);
            }
            Tabs.SelectedTab = document.Page;
            OnSelectedPageChanged();
            return true;
        }

        /// <summary>
        /// Makes a dock panel a document at an index of the tabs (-1: last).
        /// </summary>
        internal BaseDocument AddDocument(DockPanel panel, int index)
        {
            BaseDocument document = CreateDocument(panel);
            m_Documents.Add(document);
            panel.Document = document;
            ((Control)panel).Dock = DockStyle.Fill;
            document.Page.Controls.Add(panel);
            if (index >= 0 && index < Tabs.TabPages.Count)
            {
                Tabs.TabPages.Insert(index, document.Page);
            }
            else
            {
                Tabs.TabPages.Add(document.Page);
            }
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
            OnDocumentImageChanged(document);
            return document;
        }

        protected virtual BaseDocument CreateDocument(Control control)
        {
            return new BaseDocument(this, control);
        }

        /// <summary>
        /// Takes a document's panel off its tab; the panel is no longer a document.
        /// </summary>
        internal void RemoveDocument(BaseDocument document)
        {
            if (!m_Documents.Remove(document))
            {
                return;
            }
            if (document.Control is DockPanel panel)
            {
                panel.Document = null;
            }
            document.Page.Controls.Remove(document.Control);
            Tabs.TabPages.Remove(document.Page);
            document.Page.Dispose();
            if (m_Selected == document)
            {
                m_Selected = null;
                OnDocumentDeselected(document);
                OnSelectedPageChanged();
            }
        }

        /// <summary>
        /// Closes a document as its tab's Close does: DocumentClosing may cancel, then its panel is closed.
        /// </summary>
        internal bool CloseDocument(BaseDocument document)
        {
            DocumentCancelEventArgs e = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, e);
            if (e.Cancel)
            {
                return false;
            }
            if (document.Control is DockPanel panel)
            {
                panel.Close();
            }
            else
            {
                RemoveDocument(document);
            }
            return true;
        }

        /// <summary>
        /// Floats a document's panel in its own window.
        /// </summary>
        internal void FloatDocument(BaseDocument document)
        {
            Floating?.Invoke(this, new DocumentEventArgs(document));
            if (document.Control is DockPanel panel)
            {
                panel.MakeFloat();
            }
            EndFloating?.Invoke(this, new DocumentEventArgs(document));
        }

        internal void OnDocumentImageChanged(BaseDocument document)
        {
            if (!m_Documents.Contains(document))
            {
                return;
            }
            Image image = document.ImageOptions.GetImage() ?? (document.Control as DockPanel)?.ImageOptions.GetImage();
            if (image == null)
            {
                document.Page.ImageIndex = -1;
                return;
            }
            m_Images.Images.Add(image);
            document.Page.ImageIndex = m_Images.Images.Count - 1;
        }

        protected virtual void OnSelectedPageChanged()
        {
            BaseDocument selected = (Tabs.SelectedTab as DocumentPage)?.BaseDocument;
            if (selected == m_Selected)
            {
                return;
            }
            BaseDocument old = m_Selected;
            m_Selected = selected;
            if (old != null)
            {
                OnDocumentDeselected(old);
            }
            if (selected != null)
            {
                OnDocumentSelected(selected);
                if (selected.Control is DockPanel panel)
                {
                    panel.Manager?.SetActivePanel(panel);
                }
            }
        }

        protected virtual void OnDocumentSelected(BaseDocument document)
        {
        }

        protected virtual void OnDocumentDeselected(BaseDocument document)
        {
        }

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < Tabs.TabCount; i++)
            {
                if (!Tabs.GetTabRect(i).Contains(e.Location) || !(Tabs.TabPages[i] is DocumentPage page))
                {
                    continue;
                }
                BaseDocument document = page.BaseDocument;
                if (e.Button == MouseButtons.Middle)
                {
                    CloseDocument(document);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // The tab menu here holds only Float and Close, while the DevExpress document
                    // tab menu also offers other commands, such as closing all other documents or
                    // starting a new tab group.
                    DXPopupMenu menu = new DXPopupMenu();
                    menu.Items.Add(new DXMenuItem("Float", (s, a) => FloatDocument(document)));
                    menu.Items.Add(new DXMenuItem("Close", (s, a) => CloseDocument(document)));
                    PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(document, menu);
                    PopupMenuShowing?.Invoke(this, args);
                    if (args.Allow && menu.Items.Count > 0)
                    {
                        menu.Show(Tabs, e.Location);
                    }
                }
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Tabs.Dispose();
                m_Images.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
