// Stands in for SharpAvi's video stream: encodes each frame and hands it to its AviWriter.
using System;

namespace SharpAvi.Output
{
    internal class AviVideoStream : IAviVideoStream
    {
        private readonly AviWriter m_Writer;
        private readonly Func<byte[], int, int, byte[]> m_Encode;

        public AviVideoStream(AviWriter writer, int index, int width, int height, short bitsPerPixel, FourCC codec, Func<byte[], int, int, byte[]> encode)
        {
            m_Writer = writer;
            m_Encode = encode;
            Width = width;
            Height = height;
            BitsPerPixel = bitsPerPixel;
            Codec = codec;
            // Uncompressed frames are "NNdb" chunks, compressed ones "NNdc".
            ChunkId = new FourCC(index.ToString("00") + (codec == CodecIds.Uncompressed ? "db" : "dc"));
        }

        /// <summary>
        /// Width, Height, BitsPerPixel and Codec are fixed at construction in this stub, while
        /// SharpAvi lets them be set until writing starts.
        /// </summary>
        public int Width { get; }

        public int Height { get; }

        public short BitsPerPixel { get; }

        public FourCC Codec { get; }

        public FourCC ChunkId { get; }

        public int FrameCount { get; set; }

        public int MaxChunkSize { get; set; }

        public void WriteFrame(bool isKeyFrame, byte[] frameData, int startIndex, int count)
        {
            m_Writer.WriteChunk(this, m_Encode(frameData, startIndex, count), isKeyFrame);
        }
    }
}
