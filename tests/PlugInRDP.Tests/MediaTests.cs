/*
 * Takes a screenshot and records a short video of a connected RDP session by calling the
 * connection tab's toolbar handlers directly. The save dialog's shown-handler captures the
 * screenshot path. The screenshot must match the session control in size, and the video file must
 * start with an AVI header. The save dialog left open after recording is checked for the video's
 * path and then closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>A screenshot and a video of an RDP session, from the connection window.</summary>
    public class MediaTests
    {
        [Fact]
        public void AScreenshotIsSavedAndAVideoRecorded()
        {
            using (Server server = new Server())
            {
                Rdp.Open("rdp-media", desktop =>
                {
                    BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", server.Port);
                    Rdp.DoubleClick(desktop, web.ItemId);
                    ConnectionControl tab = (ConnectionControl)Assert.Single(Rdp.Documents(web.ItemId));
                    Rdp.Connected(tab);
                    Control client = (Control)tab.ClientControl;

                    string screenshot = null;
                    // Registered before the screenshot click, because that click shows the save
                    // dialog. The handler records the path and then closes the dialog.
                    MainWindow.WhenShown<ScreenshotVideoSaveDialog>(dialog =>
                    {
                        screenshot = dialog.ScreenshotVideoPath;
                        dialog.Close();
                    });
                    MainWindow.Call(tab, "barButtonItemScreenshot_ItemClick", null, null);
                    // The saved image has the same pixel size as the session's client control, so
                    // the whole session area was captured.
                    using (Image image = Image.FromFile(screenshot))
                        Assert.Equal(client.Size, image.Size);

                    MainWindow.Call(tab, "barButtonItemRecord_ItemClick", null, null);
                    // The test waits for the tab to report that it is recording, then keeps
                    // recording for about half a second so that the file has content before the
                    // second click stops it.
                    Rdp.WaitFor(() => MainWindow.Field<bool>(tab, "m_IsRecording"));
                    DateTime end = DateTime.Now.AddMilliseconds(500);
                    Rdp.WaitFor(() => DateTime.Now > end);
                    MainWindow.Call(tab, "barButtonItemRecord_ItemClick", null, null);
                    string video = MainWindow.Field<string>(tab, "filePath");
                    // A RIFF file starts with "RIFF", then a four-byte size, then the form type at
                    // offset 8, which is "AVI " for video.
                    byte[] header = new byte[12];
                    using (FileStream file = File.OpenRead(video))
                        file.Read(header, 0, header.Length);
                    Assert.Equal("RIFF", Encoding.ASCII.GetString(header, 0, 4));
                    Assert.Equal("AVI ", Encoding.ASCII.GetString(header, 8, 4));
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ScreenshotVideoSaveDialog)
                        {
                            Assert.Equal(video, ((ScreenshotVideoSaveDialog)form).ScreenshotVideoPath);
                            // The close is posted with BeginInvoke, so Application.OpenForms is
                            // not changed while the loop is still going through it.
                            form.BeginInvoke((Action)form.Close);
                        }
                    }
                });
            }
        }
    }
}
