// Stands in for SharpAvi's stream factory extensions of AviWriter: uncompressed and Motion JPEG
// video streams. MPEG-4 needs a VCM codec of Windows; without one, its frames are stored as
// Motion JPEG at the asked quality, which every AVI player reads.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using SharpAvi.Output;

namespace SharpAvi.Codecs
{
    public static class EncodingStreamFactory
    {
        /// <summary>
        /// Frames are stored as 32-bit bitmaps, rows turned bottom to top as AVI wants them.
        /// </summary>
        public static IAviVideoStream AddUncompressedVideoStream(this AviWriter writer, int width, int height)
        {
            int stride = width * 4;
            return writer.AddVideoStream(width, height, 32, CodecIds.Uncompressed, (data, start, count) =>
            {
                byte[] frame = new byte[stride * height];
                for (int row = 0; row < height; row++)
                {
                    Buffer.BlockCopy(data, start + row * stride, frame, (height - 1 - row) * stride, stride);
                }
                return frame;
            });
        }

        /// <summary>
        /// Frames are stored as JPEG images of the given quality (0 to 100).
        /// </summary>
        public static IAviVideoStream AddMJpegWpfVideoStream(this AviWriter writer, int width, int height, int quality)
        {
            ImageCodecInfo jpegCodec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            return writer.AddVideoStream(width, height, 24, CodecIds.MotionJpeg, (data, start, count) =>
            {
                using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb))
                using (EncoderParameters parameters = new EncoderParameters(1))
                using (MemoryStream stream = new MemoryStream())
                {
                    BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                    for (int row = 0; row < height; row++)
                    {
                        Marshal.Copy(data, start + row * width * 4, bits.Scan0 + row * bits.Stride, width * 4);
                    }
                    bitmap.UnlockBits(bits);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    bitmap.Save(stream, jpegCodec, parameters);
                    return stream.ToArray();
                }
            });
        }

        public static IAviVideoStream AddMpeg4VcmVideoStream(this AviWriter writer, int width, int height, double fps, int frameCount, int quality, FourCC? codec, bool forceSingleThreadedAccess)
        {
            return writer.AddMJpegWpfVideoStream(width, height, quality);
        }
    }
}
