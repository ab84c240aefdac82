/*
 * Carries one captured image: width, height, bytes and the native pointer can be read, while colors
 * and texture can only be written. It is valid once it has a size and pixels.
 */
using System;
using UnityEngine;

namespace BRIVETO.AR.Common
{
    public class Frame
    {
        #region Public properties
        public IntPtr Ref { set { _dataPtr = value; } }
        public IntPtr Pointer { get { return _dataPtr; } }
        /// <summary>
        /// A frame is valid once it has a size and its pixels (bytes or a native pointer).
        /// </summary>
        public bool IsValid { get { return width > 0 && height > 0 && (bytes != null || _dataPtr != IntPtr.Zero); } }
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
