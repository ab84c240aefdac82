using UnityEngine;

namespace JALDETO
{    
    /// <summary>
    /// Holds a texture, its size, a JPEG encoder and the resulting ImageData bytes. It has a
    /// private constructor and a single static instance.
    /// </summary>
    class Screenshot
    {
		Texture2D texture = null;
		int textureWidth = 0;
        int textureHeight = 0;
        bool TakeSnapshot = false;
        float TakeSnapshotTimer = 0.0f;
        /// <summary>
        /// Only this class can set ImageData, and other code reads it.
        /// </summary>
        public byte[] ImageData { private set; get; }
		JpegEncoder encoder = null;
		byte[] imageBuffer;

        private Screenshot() 
        {
        }

        static Screenshot _Instance = null;

        public void TakeScreenShot()
        {
        }

    }
}
