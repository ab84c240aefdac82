/*
 * Compresses RGB screen captures to JPEG with LibJpeg.Classic. The constructor fixes the size and
 * allocates the row buffers and the compressor once. Each Encode fills the rows, writes a new JPEG
 * into a new memory stream and returns its bytes.
 */
using System.IO;

using BitMiracle.LibJpeg.Classic;

namespace JALDETO
{
    public class JpegEncoder
    {
        private byte[][] image_data;
        private jpeg_error_mgr errorManager;
        private jpeg_compress_struct cinfo;
        private MemoryStream output;
        private byte[] outputData;
        private int width, height, length, stride;

        public JpegEncoder(int width, int height)
        {
            this.width = width;
            this.height = height;
            stride = width * 3;
            length = stride * height;

            image_data = new byte[height][];
            for (int row = 0; row < height; row++)
                image_data[row] = new byte[stride];

            errorManager = new jpeg_error_mgr();
            cinfo = new jpeg_compress_struct(errorManager);
            cinfo.Image_width = width;
            cinfo.Image_height = height;
            cinfo.Input_components = 3;
            cinfo.In_color_space = J_COLOR_SPACE.JCS_RGB;
            cinfo.jpeg_set_defaults();
        }

        /// <summary>
        /// Encodes the pixels of a texture (rows from the bottom up, as Unity gives them) and
        /// returns the JPEG bytes.
        /// </summary>
        public byte[] Encode(UnityEngine.Color32[] pixels)
        {
            for (int row = 0; row < height; row++)
            {
                byte[] line = image_data[height - 1 - row];
                for (int x = 0; x < width; x++)
                {
                    UnityEngine.Color32 pixel = pixels[row * width + x];
                    line[x * 3] = pixel.r;
                    line[x * 3 + 1] = pixel.g;
                    line[x * 3 + 2] = pixel.b;
                }
            }

            // The capacity is set to the raw size, width × height × 3, as a first guess at the
            // compressed size.
            output = new MemoryStream(length);
            cinfo.jpeg_stdio_dest(output);
            cinfo.jpeg_start_compress(true);
            cinfo.jpeg_write_scanlines(image_data, height);
            cinfo.jpeg_finish_compress();
            outputData = output.ToArray();
            return outputData;
        }
    }
}
