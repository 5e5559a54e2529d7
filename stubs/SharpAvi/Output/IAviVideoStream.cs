// Stands in for SharpAvi's IAviVideoStream: a video stream of an AviWriter that takes frames.
namespace SharpAvi.Output
{
    public interface IAviVideoStream
    {
        /// <summary>
        /// Writes one frame of 32-bit pixels, rows top to bottom.
        /// </summary>
        void WriteFrame(bool isKeyFrame, byte[] frameData, int startIndex, int count);
    }
}
