// Stands in for SharpAvi's CodecIds: the FourCC codes of the video codecs the recorder offers.
namespace SharpAvi
{
    public static class CodecIds
    {
        public static readonly FourCC Uncompressed = new FourCC(0u);
        public static readonly FourCC MotionJpeg = new FourCC("MJPG");
        public static readonly FourCC MicrosoftMpeg4V2 = new FourCC("MP42");
        public static readonly FourCC MicrosoftMpeg4V3 = new FourCC("MP43");
        public static readonly FourCC DivX = new FourCC("DIVX");
        public static readonly FourCC Xvid = new FourCC("XVID");
        public static readonly FourCC X264 = new FourCC("X264");
    }
}
