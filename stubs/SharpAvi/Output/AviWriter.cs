// Stands in for SharpAvi's AviWriter: writes a RIFF 'AVI ' file (hdrl with one strl per video
// stream, movi with the frames, idx1 when EmitIndex1 is set). The header is written before the
// first frame and written again with the final counts and sizes on Close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SharpAvi.Output
{
    public class AviWriter
    {
        private const int HeaderListSizePerStream = 8 + 4 + (8 + 56) + (8 + 40);

        private readonly FileStream m_File;
        private readonly BinaryWriter m_Writer;
        private readonly List<AviVideoStream> m_Streams = new List<AviVideoStream>();
        private readonly List<IndexEntry> m_Index = new List<IndexEntry>();
        private long m_MoviListPosition = -1;
        private int m_MaxChunkSize;

        public AviWriter(string fileName)
        {
            m_File = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
            m_Writer = new BinaryWriter(m_File);
            FramesPerSecond = 1;
        }

        /// <summary>
        /// This is an int in this stub, so a fractional rate such as 29.97 cannot be given, while
        /// SharpAvi's AviWriter takes a decimal.
        /// </summary>
        public int FramesPerSecond { get; set; }

        public bool EmitIndex1 { get; set; }

        /// <summary>
        /// Nothing in this stub stops a stream being added after the first frame is written, while
        /// SharpAvi's AviWriter throws in that case.
        /// </summary>
        internal IAviVideoStream AddVideoStream(int width, int height, short bitsPerPixel, FourCC codec, Func<byte[], int, int, byte[]> encode)
        {
            AviVideoStream stream = new AviVideoStream(this, m_Streams.Count, width, height, bitsPerPixel, codec, encode);
            m_Streams.Add(stream);
            return stream;
        }

        internal void WriteChunk(AviVideoStream stream, byte[] data, bool isKeyFrame)
        {
            if (m_MoviListPosition < 0)
            {
                WriteHeader();
            }
            m_Index.Add(new IndexEntry
            {
                ChunkId = stream.ChunkId,
                IsKeyFrame = isKeyFrame,
                Offset = (int)(m_File.Position - (m_MoviListPosition + 8)),
                Size = data.Length
            });
            m_Writer.Write(stream.ChunkId.Value);
            m_Writer.Write(data.Length);
            m_Writer.Write(data);
            if (data.Length % 2 == 1)
            {
                m_Writer.Write((byte)0);
            }
            m_MaxChunkSize = Math.Max(m_MaxChunkSize, data.Length);
            stream.FrameCount++;
            stream.MaxChunkSize = Math.Max(stream.MaxChunkSize, data.Length);
        }

        /// <summary>
        /// Finishes the file: writes the index and the final header, and closes it.
        /// </summary>
        public void Close()
        {
            if (m_MoviListPosition < 0)
            {
                WriteHeader();
            }
            long moviEnd = m_File.Position;
            if (EmitIndex1)
            {
                WriteFourCC("idx1");
                m_Writer.Write(m_Index.Count * 16);
                foreach (IndexEntry entry in m_Index)
                {
                    m_Writer.Write(entry.ChunkId.Value);
                    m_Writer.Write(entry.IsKeyFrame ? 0x10 : 0);
                    m_Writer.Write(entry.Offset);
                    m_Writer.Write(entry.Size);
                }
            }
            long fileEnd = m_File.Position;
            m_File.Position = 0;
            WriteHeader(fileEnd, moviEnd);
            m_Writer.Close();
        }

        private void WriteHeader()
        {
            WriteHeader(0, 0);
            m_MoviListPosition = m_File.Position - 12;
        }

        /// <summary>
        /// This stub puts all frames into one RIFF list with 32-bit sizes and offsets and no
        /// OpenDML index, while SharpAvi's AviWriter writes OpenDML indexes and continues large
        /// files in further RIFF lists.
        /// </summary>
        private void WriteHeader(long fileEnd, long moviEnd)
        {
            AviVideoStream first = m_Streams.Count > 0 ? m_Streams[0] : null;
            int headerListSize = 4 + (8 + 56) + m_Streams.Count * HeaderListSizePerStream;

            WriteFourCC("RIFF");
            m_Writer.Write((int)Math.Max(fileEnd - 8, 0));
            WriteFourCC("AVI ");

            WriteFourCC("LIST");
            m_Writer.Write(headerListSize);
            WriteFourCC("hdrl");

            WriteFourCC("avih");
            m_Writer.Write(56);
            m_Writer.Write(1000000 / FramesPerSecond);
            m_Writer.Write(m_MaxChunkSize * FramesPerSecond);
            m_Writer.Write(0);
            m_Writer.Write(EmitIndex1 ? 0x10 : 0);
            m_Writer.Write(first != null ? first.FrameCount : 0);
            m_Writer.Write(0);
            m_Writer.Write(m_Streams.Count);
            m_Writer.Write(m_MaxChunkSize);
            m_Writer.Write(first != null ? first.Width : 0);
            m_Writer.Write(first != null ? first.Height : 0);
            m_Writer.Write(new byte[16]);

            foreach (AviVideoStream stream in m_Streams)
            {
                WriteFourCC("LIST");
                m_Writer.Write(HeaderListSizePerStream - 8);
                WriteFourCC("strl");

                WriteFourCC("strh");
                m_Writer.Write(56);
                WriteFourCC("vids");
                m_Writer.Write(stream.Codec.Value);
                m_Writer.Write(0);
                m_Writer.Write((short)0);
                m_Writer.Write((short)0);
                m_Writer.Write(0);
                m_Writer.Write(1);
                m_Writer.Write(FramesPerSecond);
                m_Writer.Write(0);
                m_Writer.Write(stream.FrameCount);
                m_Writer.Write(stream.MaxChunkSize);
                m_Writer.Write(-1);
                m_Writer.Write(0);
                m_Writer.Write((short)0);
                m_Writer.Write((short)0);
                m_Writer.Write((short)stream.Width);
                m_Writer.Write((short)stream.Height);

                WriteFourCC("strf");
                m_Writer.Write(40);
                m_Writer.Write(40);
                m_Writer.Write(stream.Width);
                m_Writer.Write(stream.Height);
                m_Writer.Write((short)1);
                m_Writer.Write(stream.BitsPerPixel);
                m_Writer.Write(stream.Codec.Value);
                m_Writer.Write(stream.Width * stream.Height * stream.BitsPerPixel / 8);
                m_Writer.Write(new byte[16]);
            }

            WriteFourCC("LIST");
            m_Writer.Write((int)Math.Max(moviEnd - (m_MoviListPosition + 8), 4));
            WriteFourCC("movi");
        }

        private void WriteFourCC(string value)
        {
            m_Writer.Write(Encoding.ASCII.GetBytes(value));
        }

        private class IndexEntry
        {
            public FourCC ChunkId;
            public bool IsKeyFrame;
            public int Offset;
            public int Size;
        }
    }
}
