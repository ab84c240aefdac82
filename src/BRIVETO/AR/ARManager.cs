using System;
using System.Collections.Generic;
using BRIVETO.AR.Captures;
using BRIVETO.AR.Trackers;
using BRIVETO.AR.Common;
using UnityEngine;

namespace BRIVETO.AR
{
    public class ARManager : IDisposable
    {
        #region Singleton
        private static ARManager _instance;

        /// <summary>
        /// Obtém ou cria a instância desta classe.
        /// </summary>
        public static ARManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ARManager();
                return _instance;
            }
        }

        private ARManager()
        {
            // Inicia os componentes básicos
            captureDevice = new CaptureDevice();

            UnityEngine.Debug.Log("ARCORE: Gerenciador criado");
        }
        #endregion

        #region ARTracker properties

        /// <summary>
        /// Informa o arquivo XML de calibração da câmera.
        /// </summary>
        public string CameraCalibrationFile
        {
            set { cameraCalibrationFile = value; tracker.CameraCalibrationFile = value; }
        }

        /// <summary>
        /// Informa a mínima confiança para deteção de uma imagem.
        /// </summary>
        public float MinConfidence
        {
            set { minimumConfidence = value; tracker.MinConfidence = value; }
        }

        /// <summary>
        /// Informa o valor inicial de threshold para detecção de marcadores.
        /// </summary>
        public int Threshold
        {
            set { threshold = value; tracker.Threshold = value; }
        }
        #endregion

        #region CaptureDevice properties

        /// <summary>
        /// Informa o modo de optimização que o dispositivo de captura deve operar.
        /// </summary>
        public OptimizationModes OptimizationMode
        {
            set { optimizationMode = value; captureDevice.OptimizationMode = value; }
        }

        /// <summary>
        /// Atribui o modo de aspecto do dispositivo de captura.
        /// </summary>
        public AspectRatioModes AspectRatioMode
        {
            set { aspectRatioMode = value; captureDevice.AspectRatioMode = value; }
        }

        /// <summary>
        /// Informa se o frame capturado pelo dispositivo deve ser também exibido.
        /// </summary>
        public bool ShowBinaryFrames
        {
            set { showBinaryFrames = value; captureDevice.ShowBinaryFrames = value; }
        }

        /// <summary>
        /// Informa a largura desejada para leitura de frames.
        /// </summary>
        public int FrameWidth
        {
            get { return frameWidth; }
            set { frameWidth = value; }
        }

        /// <summary>
        /// Informa a altura desejada para leitura de frames.
        /// </summary>
        public int FrameHeight
        {
            get { return frameHeight; }
            set { frameHeight = value; }
        }

        /// <summary>
        /// Informa o index da câmera a ser utilizada; outro index reabre a câmera no próximo Update.
        /// </summary>
        public int CameraIndex
        {
            get { return cameraIndex; }
            set { cameraIndex = value; cameraInitialized = false; }
        }

        /// <summary>
        /// Informa se a imagem do frame convertido em textura deve ser espelhada.
        /// </summary>
        public bool MirrorImage
        {
            get { return mirrorImage; }
            set { mirrorImage = value; captureDevice.MirrorImage = value; }
        }
        #endregion

        #region Public methods

        public void SetCamera(Camera camera)
        {
            this.camera = camera;
            captureDevice.SetCamera(camera);
        }

        public void SetCameraControllerMarker(IMarker marker)
        {
            cameraControllerMarker = marker;
        }

        public void SetTracker(ITracker tracker)
        {
            this.tracker = tracker;
            trackerInitialized = false;

#if !UNITY_IOS
            // Inicialize tracker
            tracker.Initialize(FrameWidth, FrameHeight);

            // Adiciona marcadores em cache
            foreach (var m in markers)
                tracker.AddMarker(m);
#endif
        }

        public void SetCaptureDevice(ICaptureDevice capture)
        {
            // Remove dispositivo atual
            captureDevice.SetCaptureDevice(null);

            // Atribui um novo
            captureDevice.SetCaptureDevice(capture);
        }

        /// <summary>
        /// Lê um frame e atualiza os marcadores detectados.
        /// Este método deve ser chamado a cada frame.
        /// </summary>
        public void Update()
        {
            // Inicia câmera
            if (!cameraInitialized)
            {
                cameraInitialized = true;
                captureDevice.InitializeCamera(cameraIndex, frameWidth, frameHeight);
                captureDevice.Start();
            }

            // Atualiza frame
            captureDevice.Update();

            if (!captureDevice.CurrentFrame.IsValid)
                return;

#if !UNITY_IOS
            if (isMaskSet)
                ApplyMask(captureDevice.CurrentFrame);

            // Atualiza tracker
            tracker.Threshold = threshold;
            tracker.Update(captureDevice.CurrentFrame);
#endif
        }

        /// <summary>
        /// Adiciona um marcador a ser rasteado.
        /// </summary>
        public void AddMarker(IMarker marker)
        {
            if (tracker != null)
                tracker.AddMarker(marker);

            markers.Add(marker);
        }

        /// <summary>
        /// Remove um marcador do rastreamento.
        /// </summary>
        public void RemoveMarker(IMarker marker)
        {
            if (tracker != null)
                tracker.RemoveMarker(marker);

            markers.Remove(marker);
        }

        public void ClearAllMarkers() {
            foreach (var marker in markers.ToArray())
            {
                if (cameraControllerMarker == null || marker.Id != cameraControllerMarker.Id)
                {
                    this.RemoveMarker(marker);
                    GameObject.Destroy(marker.gameObject);
                }
            }
        }

        /// <summary>
        /// Para de capturar um frame da câmera.
        /// </summary>
        public void Stop()
        {
            if (tracker != null)
                tracker.Stop();

            captureDevice.Stop();
        }

        public void Stop(bool closeCamera)
        {
            captureDevice.Stop();
        }

        public void Pause() { captureDevice.Pause(); }
        public void Resume() { captureDevice.Resume(); }

        public void SetMask(Rect rect)
        {
            mask = rect;
            isMaskSet = true;
        }

        public void ClearMask()
        {
            isMaskSet = false;
        }

        private void ApplyMask(Frame frame)
        {
            int width = frame.Width;
            int height = frame.Height;
            byte[] pixels = frame.Bytes;

            // Redesenha o frame no debug frame utilizando a máscara definida
            int x = (int)mask.x, y = (int)mask.y;
            int xm = (int)mask.xMax, ym = (int)mask.yMax;

            for (int i = 0; i < height; i++)
                for (int j = 0; j < width; j++)
                    if (i < y || i > ym || j < x || j > xm)
                    {
                        int p = (width * i) + j;
                        pixels[p] = 0;
                    }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
#if UNITY_EDITOR
            UnityEngine.Debug.Log("Finalizando....");
#endif

            if (!disposed)
            {
                if (disposing)
                {
                    if (tracker != null)
                        tracker.Stop();
                    captureDevice.Stop();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
        #endregion

        #region Private members

        // Câmera de visualização (realidade virtual)
        private Camera camera;

        // Marker que controla o movimento da câmera
        private IMarker cameraControllerMarker;

        // Lista de marcadores rastreados
        private readonly List<IMarker> markers = new List<IMarker>();

        // Detector de marcadores
#if UNITY_EDITOR
        private ITracker tracker = new DummyTracker();
#else
        private ITracker tracker;
#endif

        private CaptureDevice captureDevice;

        private bool cameraInitialized = false;
        private bool trackerInitialized = false;

        private bool disposed = false;

        // Configurações básicas
        private int threshold;
        private float minimumConfidence;

        // Máscara 
        private bool isMaskSet = false;
        private Rect mask;

        private string cameraCalibrationFile;
        private OptimizationModes optimizationMode;
        private AspectRatioModes aspectRatioMode;
        private bool showBinaryFrames;
        private int frameWidth;
        private int frameHeight;
        private int cameraIndex;
        private bool mirrorImage;
        #endregion
    }
}
