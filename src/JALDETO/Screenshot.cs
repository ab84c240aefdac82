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

        /// <summary>
        /// The screen as last read, for the share screen to show.
        /// </summary>
        public Texture2D Texture { get { return texture; } }

        private Screenshot() 
        {
            textureWidth = Screen.width;
            textureHeight = Screen.height;
            texture = new Texture2D(textureWidth, textureHeight);
            texture.name = "Screenshot";
            encoder = new JpegEncoder(textureWidth, textureHeight);
        }

        static Screenshot instance = null;

        public static Screenshot Instance
        {
            get
            {
                if (instance == null)
                    instance = new Screenshot();
                return instance;
            }
        }

        /// <summary>
        /// Reads the screen into the texture and keeps it as JPEG bytes in ImageData.
        /// </summary>
        public void TakeScreenShot()
        {
            texture.ReadPixels(new Rect(0, 0, textureWidth, textureHeight), 0, 0);
            texture.Apply();
            ImageData = encoder.Encode(texture.GetPixels32());
        }

    }
}
