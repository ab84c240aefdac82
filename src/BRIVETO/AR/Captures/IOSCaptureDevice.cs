/*
 * Implements the capture backend interface over the native iOS camera: the setters record the
 * optimization mode, the initialized, updated and mirroring flags. Initialize opens the camera with
 * the preset nearest the frame width, hands it ARToolKit's update callback (the native side tracks
 * each frame itself), and describes the frame by the native frame size. Start, Stop and Pause drive
 * the native capture and the State. Resume calls Start, so resuming follows the same path as a
 * fresh start. Update reports and clears the native updated flag. Until Initialize, CurrentFrame
 * is null and State is Stopped.
 */
using System;
using System.Runtime.InteropServices;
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

            NativeIOSCamera.initializeCamera(width <= 192 ? IPhoneCameraPreset.Low : width <= 480 ? IPhoneCameraPreset.Medium : IPhoneCameraPreset.High);
            NativeIOSCamera.setUpdateCallback(Trackers.NativeARToolKit.getUpdateCallback());
            isUpdatedFlagAddress = NativeIOSCamera.getIsUpdatedFlagAddress();

            // Tamanho real do frame: dois inteiros (largura, altura)
            var size = NativeIOSCamera.getFrameSize();
            CurrentFrame = new Frame { Width = Marshal.ReadInt32(size), Height = Marshal.ReadInt32(size, sizeof(int)), Texture = texture };
            IsInitialized = true;
            State = CaptureStates.Initialized;
        }

        /// <summary>
        /// Inicia a captura de frames.
        /// </summary>
        public void Start() {
            NativeIOSCamera.startCapture();
            State = CaptureStates.Running;
        }

        /// <summary>
        /// Para a captura de frames.
        /// </summary>
        public void Stop() {
            NativeIOSCamera.stopCapture();
            NativeIOSCamera.cleanupCamera();
            State = CaptureStates.Stopped;
        }

        public void Pause() { NativeIOSCamera.pauseCapture(); State = CaptureStates.Paused; }

        public void Resume() { Start(); }

        /// <summary>
        /// Reports whether a new frame arrived since the last call, and clears the flag.
        /// </summary>
        public bool Update()
        {
            // A flag nativa (um byte) marca um novo frame
            if (Marshal.ReadByte(isUpdatedFlagAddress) != 0)
            {
                IsUpdated = true;
                Marshal.WriteByte(isUpdatedFlagAddress, 0);
            }

            var updated = isUpdated;
            IsUpdated = false;
            return updated;
        }
        #endregion

        #region Private members
        private IntPtr isUpdatedFlagAddress = IntPtr.Zero;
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
