/*
 * Implements the capture backend interface, holding its settings only in private fields: the
 * setters record the optimization mode, the initialized, updated and mirroring flags, and the
 * getters expose them with the last frame and the capture state; Update reports and clears the
 * updated flag. Initialize just logs a message, and Start, Stop and Pause return at once. Resume calls Start, so resuming follows the same path as a fresh
 * start. Until a frame is set, CurrentFrame is null and State is Stopped.
 */
using System;
using BRIVETO.AR.Common;
using UnityEngine;

namespace BRIVETO.AR.Captures
{
    public class IOSCaptureDevice : ICaptureDevice
    {
        #region ICaptureDevice implementation
        /// <summary>
        /// Obtém o último frame capturado pelo dispositivo.
        /// </summary>
        public Frame CurrentFrame { get { return currentFrame; } private set { currentFrame = value; } }

        /// <summary>
        /// Informa o modo de optimização de captura do frame.
        /// </summary>
        public OptimizationModes OptimizationMode { get { return optimizationMode; } set { optimizationMode = value; } }

        /// <summary>
        /// Informa se a câmera está inicializada.
        /// </summary>
        public bool IsInitialized { set { isInitialized = value; } }
        /// <summary>
        /// With no access modifier this setter is private, so code outside the class cannot mark
        /// the device as updated.
        /// </summary>
        bool IsUpdated { set { isUpdated = value; } }

        /// <summary>
        /// Informa o estado atual da câmera de captura.
        /// </summary>
        public CaptureStates State { get { return state; } private set { state = value; } }

        /// <summary>
        /// Informa se deve ser apresentado em um canvas auxiliar o que está sendo capturado.
        /// </summary>
        public bool ShowBinaryFrames { get { return showBinaryFrames; } set { showBinaryFrames = value; } }

        /// <summary>
        /// Informa se a imagem será espelhada na vertical do plano de captura. 
        /// </summary>
        public bool MirrorImage
        {
            get { return mirrorImage; }
            set { mirrorImage = value; }
        }

        public void Initialize (int cameraIndex, Texture2D texture, int width, int height)
        {
            UnityEngine.Debug.Log("Inicializando dispositivo de captura IOS");
        }

        /// <summary>
        /// Inicia a captura de frames.
        /// </summary>
        public void Start() {
        }

        /// <summary>
        /// Para a captura de frames.
        /// </summary>
        public void Stop() {
        }

        public void Pause() { }

        public void Resume() { Start(); }

        /// <summary>
        /// Reports whether a new frame arrived since the last call, and clears the flag.
        /// </summary>
        public bool Update()
        {
            var updated = isUpdated;
            IsUpdated = false;
            return updated;
        }
        #endregion

        #region Private members
        private IntPtr _IsUpdatedPTR = IntPtr.Zero;
        private Frame currentFrame = null;
        private OptimizationModes optimizationMode;
        private bool isInitialized = false;
        /// <summary>
        /// The state stays Stopped until code inside the class assigns the private State setter.
        /// </summary>
        private CaptureStates state = CaptureStates.Stopped;
        private bool showBinaryFrames = false;
        private bool isUpdated = false;
        private bool mirrorImage = true;
        #endregion
    }
}
