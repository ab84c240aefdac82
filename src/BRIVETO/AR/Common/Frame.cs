/*
 * Carries one captured image: width, height and bytes can be read, while the native pointer,
 * colors and texture can only be written.
 */
using System;
using UnityEngine;

namespace BRIVETO.AR.Common
{
    public class Frame
    {
        #region Public properties
        public IntPtr Ref { set { _dataPtr = value; } }
        public Color[] Colors { set { colors = value; } }
        /// <summary>
        /// ARManager.ApplyMask indexes this buffer as one byte per pixel, row by row, at width *
        /// row + column.
        /// </summary>
        public byte[] Bytes { get { return bytes; } set { bytes = value; } }
        public int Width { get { return width; } set { width = value; } }
        public int Height { get { return height; } set { height = value; } }
        public Texture2D Texture { set { texture = value; } }
        #endregion

        #region Private members

        private IntPtr _dataPtr;

        private Color[] colors;
        private byte[] bytes;
        private int width;
        private int height;
        private Texture2D texture;
        #endregion
    }
}
