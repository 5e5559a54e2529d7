/*
 * Holds the settings for recording a screen region to an AVI file. The constructor scales the
 * region by the display scaling factor. CreateAviWriter builds the writer, and CreateVideoStream
 * then adds a stream to that writer using the stored size, quality and codec.
 */
using CommonHelper.Helper;
using SharpAvi.Codecs;
using SharpAvi.Output;
using SharpAvi;

namespace CloudAdminUI.Helper
{
   /// <summary>
   /// A Helper class for RecorderParam
   /// </summary>
   public class RecorderParams
   {
      public RecorderParams(string filename, int FrameRate, FourCC Encoder, int Quality, int x, int y, int width, int height)
      {
         FileName = filename;
         FramesPerSecond = FrameRate;
         Codec = Encoder;
         this.Quality = Quality;

         float scaleRatio = ScreenHelper.GetScalingFactor(); //1,25 1,5 1,75 2

         // At 1.25, a width of 801 becomes 1001.25, which the int cast truncates to 1001.
         if (scaleRatio != 1)
         {
            this.Width = (int)(width * scaleRatio);
            this.Height = (int)(height * scaleRatio);
         }
         else
         {
            this.Height = height;
            this.Width = width;
         }

         // X and Y are always multiplied; at a factor of 1 this leaves them unchanged.
         this.X = (int)(x * scaleRatio);
         this.Y = (int)(y * scaleRatio);
      }

      public int Height { get; private set; }

      public int Width { get; private set; }

      public int X { get; private set; }

      public int Y { get; private set; }

      private string FileName;

      public int FramesPerSecond;

      public int Quality;

      private FourCC Codec;

      public AviWriter CreateAviWriter()
      {
         return new AviWriter(FileName)
         {
            FramesPerSecond = FramesPerSecond,
            EmitIndex1 = true,
         };
      }

      /// <summary>
      /// Uncompressed and Motion JPEG get their own encoders. Any other FourCC goes to the VCM
      /// MPEG-4 stream, which takes its rate from the writer, so pass the writer made by
      /// CreateAviWriter.
      /// </summary>
      public IAviVideoStream CreateVideoStream(AviWriter writer)
      {
         // Select encoder type based on FOURCC of codec
         if (Codec == CodecIds.Uncompressed)
         {
            return writer.AddUncompressedVideoStream(Width, Height);
         }
         else if (Codec == CodecIds.MotionJpeg)
         {
            return writer.AddMJpegWpfVideoStream(Width, Height, Quality);
         }
         else
         {
            return writer.AddMpeg4VcmVideoStream(Width, Height, (double)writer.FramesPerSecond, 0, Quality, Codec, true);
         }
      }
   }
}
