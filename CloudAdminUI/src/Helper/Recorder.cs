using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SharpAvi.Output;

namespace CloudAdminUI.Helper
{
   /// <summary>
   /// Records the screen area of the RecorderParams into its AVI file, at its frame rate, on a
   /// background thread until it is disposed; Dispose finishes the file.
   /// </summary>
   public class Recorder : IDisposable
   {
      private readonly RecorderParams m_Params;
      private readonly AviWriter m_Writer;
      private readonly IAviVideoStream m_VideoStream;
      private readonly Thread m_ScreenThread;
      private readonly ManualResetEvent m_StopThread = new ManualResetEvent(false);

      public Recorder(RecorderParams parameters)
      {
         m_Params = parameters;
         m_Writer = parameters.CreateAviWriter();
         m_VideoStream = parameters.CreateVideoStream(m_Writer);

         m_ScreenThread = new Thread(this.RecordScreen) { Name = typeof(Recorder).Name + ".RecordScreen", IsBackground = true };
         m_ScreenThread.Start();
      }

      public void Dispose()
      {
         m_StopThread.Set();
         m_ScreenThread.Join();
         m_Writer.Close();
         m_StopThread.Dispose();
      }

      /// <summary>
      /// One frame per frame interval; a frame that took longer than the interval is followed
      /// at once by the next.
      /// </summary>
      private void RecordScreen()
      {
         TimeSpan frameInterval = TimeSpan.FromSeconds(1 / (double)m_Params.FramesPerSecond);
         byte[] buffer = new byte[m_Params.Width * m_Params.Height * 4];
         TimeSpan timeTillNextFrame = TimeSpan.Zero;

         while (!m_StopThread.WaitOne(timeTillNextFrame))
         {
            DateTime timestamp = DateTime.Now;
            this.Screenshot(buffer);
            m_VideoStream.WriteFrame(true, buffer, 0, buffer.Length);

            timeTillNextFrame = timestamp + frameInterval - DateTime.Now;
            if (timeTillNextFrame < TimeSpan.Zero)
            {
               timeTillNextFrame = TimeSpan.Zero;
            }
         }
      }

      /// <summary>
      /// Copies the screen area as 32-bit pixels into the buffer.
      /// </summary>
      private void Screenshot(byte[] buffer)
      {
         using (Bitmap bitmap = new Bitmap(m_Params.Width, m_Params.Height, PixelFormat.Format32bppRgb))
         {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
               // only the part on the screen is copied (X11 refuses a region beyond it)
               Rectangle shown = Rectangle.Intersect(new Rectangle(m_Params.X, m_Params.Y, m_Params.Width, m_Params.Height), SystemInformation.VirtualScreen);
               if (!shown.IsEmpty)
                  graphics.CopyFromScreen(shown.X, shown.Y, shown.X - m_Params.X, shown.Y - m_Params.Y, shown.Size, CopyPixelOperation.SourceCopy);
            }

            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, m_Params.Width, m_Params.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            bitmap.UnlockBits(bits);
         }
      }
   }
}
