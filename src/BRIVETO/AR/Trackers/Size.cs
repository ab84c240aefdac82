namespace BRIVETO.AR.Trackers
{
    /// <summary>
    /// Width and height of a frame, in pixels.
    /// </summary>
    struct Size
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }
}
