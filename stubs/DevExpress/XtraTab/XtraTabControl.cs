// Stands in for DevExpress.XtraTab.XtraTabControl (DevExpress WinForms): a tab control.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// A tab control of XtraTabPage pages; the page headers show the pages' images.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private Padding m_Padding;

        public XtraTabControl()
        {
            ImageList = new ImageList();
            AppearancePage = new PageAppearances();
        }

        /// <summary>
        /// Nothing in this stub paints with these header appearances, unlike DevExpress
        /// XtraTabControl, which draws its page headers with them.
        /// </summary>
        public PageAppearances AppearancePage { get; }

        /// <summary>The space between the pages' borders and their controls.</summary>
        public new Padding Padding
        {
            get { return m_Padding; }
            set
            {
                m_Padding = value;
                foreach (TabPage page in TabPages)
                {
                    page.Padding = value;
                }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Padding = m_Padding;
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null)
            {
                page.ImageOptions.Changed += (s, args) => ShowImage(page);
                ShowImage(page);
            }
        }

        private void ShowImage(XtraTabPage page)
        {
            System.Drawing.Image image = page.ImageOptions.GetImage();
            if (image == null)
            {
                return;
            }
            ImageList.Images.Add(image);
            page.ImageIndex = ImageList.Images.Count - 1;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress XtraTabControl holds
        /// back its layout updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The appearances of the page headers.
        /// </summary>
        public class PageAppearances
        {
            public AppearanceObject Header { get; } = new AppearanceObject();

            public AppearanceObject HeaderActive { get; } = new AppearanceObject();

            public AppearanceObject HeaderSelected { get; } = new AppearanceObject();
        }
    }
}
