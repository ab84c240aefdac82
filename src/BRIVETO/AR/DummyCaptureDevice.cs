/*
 * Satisfies the capture backend interface without capturing: every control call returns at once
 * and the setters only store their values. As a result, CurrentFrame keeps its default null and
 * State keeps its default enum value.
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
        /// The camera index, texture and size it receives are ignored.
        /// </summary>
        public void Initialize(int cameraIndex, Texture2D texture, int width, int height)
        {

        }

        public void Start() { }
        public void Stop() { }
        public void Pause() { }
        public void Resume() { }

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
