using System.IO;

using BitMiracle.LibJpeg.Classic;

namespace JALDETO
{
    public class JpegEncoder
    {
        /// <summary>
        /// The image is held one row per array so rows can be passed to the LibJpeg scanline
        /// writer.
        /// </summary>
        private byte[][] image_data;
        private jpeg_error_mgr errorManager;
        private jpeg_compress_struct cinfo;
        private MemoryStream output;
        /// <summary>
        /// The encoded bytes taken from the output stream.
        /// </summary>
        private byte[] outputData;
        private int width, height, length, stride;

        public JpegEncoder(int width, int height)
        {
        }
    }
}
