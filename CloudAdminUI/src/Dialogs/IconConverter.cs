/*
 * Turns old icon files into SVG. The Add button puts chosen .ico and .png files into the inherited
 * check list. OK converts every checked file by wrapping its picture, as PNG data, in an SVG
 * document written next to it under the same name. Files that fail are reported and kept; the
 * converted ones can then be deleted together after one confirmation.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    using CloudAdminAPI.Access;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Converts icons of the old formats (Ico, Png) into SVG files that the program can use as
    /// images: each checked file is written beside itself as name.svg holding the picture. The old
    /// files are removed afterwards only when the user agrees.
    /// </summary>
    public class IconConverter : CheckListDialogBase
    {
        public IconConverter()
            : base(Properties.Resources.IconConverterTitle, Properties.Resources.IconConverterInfo)
        {
            SimpleButton simpleButtonAdd = new SimpleButton { Text = CloudAdminResources.Resources.ButtonAddWithDots };
            simpleButtonAdd.Click += this.SimpleButtonAdd_Click;
            // panelButtons and simpleButtonOK come from the base dialog; this class only adds its
            // own Add button and its OK handler.
            this.panelButtons.Controls.Add(simpleButtonAdd);
            this.simpleButtonOK.Click += this.SimpleButtonOK_Click;
        }

        private void SimpleButtonAdd_Click(object sender, EventArgs e)
        {
            using (XtraOpenFileDialog dialog = new XtraOpenFileDialog())
            {
                dialog.Filter = Properties.Resources.IconConverter_OldIcon + "/" + Properties.Resources.IconConverter_OldName + " (*.ico;*.png)|*.ico;*.png";
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        this.AddEntry(file, file, true);
                    }
                }
            }
        }

        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            List<string> converted = new List<string>();
            // Each file is handled on its own: a failure is reported with the file path as
            // caption, and the loop goes on with the next file.
            foreach (string file in this.GetValues<string>(true))
            {
                try
                {
                    // ChangeExtension swaps only the last extension, so "C:\icons\app.ico" becomes
                    // "C:\icons\app.svg"; an existing SVG of that name is overwritten.
                    File.WriteAllText(Path.ChangeExtension(file, ".svg"), ConvertToSvg(file));
                    converted.Add(file);
                }
                catch (Exception ex)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, file, ex);
                }
            }

            // Only files whose SVG was written are offered for deletion, and the question is not
            // asked when none were.
            if (converted.Count > 0
                && XtraMessageBox.Show(this, Properties.Resources.RemoveOldIcon_Question, Properties.Resources.IconConverterTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (string file in converted)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// An SVG document of the picture's size that embeds the picture as PNG data (an icon
        /// file gives its largest image).
        /// </summary>
        private static string ConvertToSvg(string file)
        {
            // The extension test ignores case, so ".ICO" also takes the icon path and asks for the
            // image nearest 256×256; any other file is loaded as a bitmap.
            Bitmap bitmap = string.Equals(Path.GetExtension(file), ".ico", StringComparison.OrdinalIgnoreCase)
                ? new Icon(file, 256, 256).ToBitmap()
                : new Bitmap(file);
            // The using disposes the bitmap, although it was created before the block.
            using (bitmap)
            using (MemoryStream png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                // Width, height and viewBox all use the bitmap's pixel size, so a 48×48 picture
                // gives an SVG of 48 by 48 units showing it at 1:1; the PNG bytes are inlined as a
                // base64 data URI.
                return string.Format(
                    "<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"{0}\" height=\"{1}\" viewBox=\"0 0 {0} {1}\">" +
                    "<image width=\"{0}\" height=\"{1}\" xlink:href=\"data:image/png;base64,{2}\" /></svg>",
                    bitmap.Width, bitmap.Height, Convert.ToBase64String(png.ToArray()));
            }
        }
    }
}
