/*
 * Satisfies the capture backend interface without a camera: Initialize makes a blank frame (one
 * zero byte per pixel) of the size it is given, so the editor path still hands frames to the
 * tracker, and the control calls only move State. The setters only store their values.
 */
using BRIVETO.AR.Common;
using UnityEngine;

namespace BRIVETO.AR
{
    class DummyCaptureDevice : Captures.ICaptureDevice
    {
        #region ICaptureDevice implementation

        public Frame CurrentFrame { get { return currentFrame; } private set { currentFrame = value; } }
        public Captures.OptimizationModes OptimizationMode { get { return optimizationMode; } set { optimizationMode = value; } }

        public Captures.CaptureStates State { get { return state; } private set { state = value; } }

        public bool ShowBinaryFrames { get { return showBinaryFrames; } set { showBinaryFrames = value; } }

        public bool MirrorImage { get { return mirrorImage; } set { mirrorImage = value; } }

        /// <summary>
        /// The camera index is ignored; the frame is blank, of the given size, over the given texture.
        /// </summary>
        public void Initialize(int cameraIndex, Texture2D texture, int width, int height)
        {
            CurrentFrame = new Frame { Width = width, Height = height, Bytes = new byte[width * height], Texture = texture };
            State = Captures.CaptureStates.Initialized;
        }

        public void Start() { State = Captures.CaptureStates.Running; }
        public void Stop() { State = Captures.CaptureStates.Stopped; }
        public void Pause() { State = Captures.CaptureStates.Paused; }
        public void Resume() { State = Captures.CaptureStates.Running; }

        /// <summary>
        /// Reports whether there is a frame to track.
        /// </summary>
        public bool Update() { return currentFrame != null; }
        #endregion

        #region Private members
        private Frame currentFrame;
        private Captures.OptimizationModes optimizationMode;
        private Captures.CaptureStates state;
        private bool showBinaryFrames;
        private bool mirrorImage;
        #endregion
    }
}
