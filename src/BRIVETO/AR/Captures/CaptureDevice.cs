/*
 * Wraps a platform capture backend and draws its frames as a background behind the virtual scene.
 * Setting the optimization mode lazily builds a textured quad on a reserved layer, plus a second
 * camera that renders only that layer. Each Update polls the backend. When camera initialization
 * or an aspect change has marked the state dirty, Update also rescales the quad to the texture's
 * ratio and restores the main camera's viewport. SetCaptureDevice must come before Start, Update
 * or the other forwarding calls, because they all go straight to the backend.
 */
using BRIVETO.AR.Common;
using BRIVETO.AR.Trackers;
using UnityEngine;
using JALDETO;
using JALDETO.Debug;

namespace BRIVETO.AR.Captures
{
    /// <summary>
    /// Dispositivo de captura.
    /// O sucesso na captura do frame depende do *Plugin* IDevice apropriado bem como do *AssemblyIndexer* correto.
    /// Em plataformas mobile que utilizam o ARBindings o valor do *AssemblyIndexer* deve ser *Dynamic*.
    /// </summary>
    class CaptureDevice
    {
        #region Default Scene layers

        /// <summary>
        /// Layer 31 is reserved for the background quad; the background camera's culling mask
        /// selects only this layer, so it sees the quad and nothing else.
        /// </summary>
        private const int BackgroundLayer = 31;
        #endregion

        #region Singleton

        private static CaptureDevice _instance;

        /// <summary>
        /// Informa se o sistema está sujo... Isto pode acontecer quando um dispositivo é inicializado,
        /// o frame é ajustado, etc.
        /// </summary>
        public bool IsDirty { set { isDirty = value; } }

        /// <summary>
        /// Informa o modo de optimização que o dispositivo de captura deve operar.
        /// </summary>
        public OptimizationModes OptimizationMode
        {
            // Setting the mode runs Initialize first, so the quad and the background camera are
            // built the first time any mode is assigned; later assignments only forward the mode.
            set { Initialize(); captureDevice.OptimizationMode = value; }
        }

        /// <summary>
        /// Atribui o modo de aspecto do dispositivo de captura.
        /// </summary>
        public AspectRatioModes AspectRatioMode { set { aspectRatioMode = value; isDirty = true; } }

        /// <summary>
        /// Informa se o frame capturado pelo dispositivo deve ser também exibido.
        /// </summary>
        public bool ShowBinaryFrames { set { showBinaryFrames = value; } }

        /// <summary>
        /// Informa o Threshold do frame.
        /// </summary>
        public int Threshold { set { threshold = value; } }

        /// <summary>
        /// Último frame capturado pelo dispositivo.
        /// </summary>
        public Frame CurrentFrame { get { return captureDevice.CurrentFrame; } }

        /// <summary>
        /// Informa se a imagem do frame convertido em textura deve ser espelhada.
        /// </summary>
        public bool MirrorImage {
            set { mirrorImage = value; }
        }

        /// <summary>
        /// Obtém ou cria a instância desta classe.
        /// </summary>
        public CaptureDevice() { }
        #endregion

        #region Public methods

        public void SetCamera(Camera camera)
        {
            this.camera = camera;
        }

        public void SetCaptureDevice(ICaptureDevice capturer)
        {
            captureDevice = capturer;
        }

        /// <summary>
        /// Creates the shared cameraTexture at the given size and hands it to the backend for the
        /// given camera index, then marks the state dirty so the next Update refits the quad to the texture.
        /// </summary>
        public void InitializeCamera(int cameraIndex, int width, int height)
        {
            UnityEngine.Debug.Log("Inicializando câmera: " + cameraIndex + " " + width + ":" + height);
            cameraTexture = new Texture2D(width, height);
            backgroundImage.GetComponent<Renderer>().material.mainTexture = cameraTexture;
            captureDevice.Initialize(cameraIndex, cameraTexture, width, height);
            isDirty = true;
        }

        public void Start()
        {
            captureDevice.Start();
        }

        public void Stop()
        {
            captureDevice.Stop();
        }

        public void Pause()
        {
            captureDevice.Pause();
        }

        public void Resume()
        {
            captureDevice.Resume();
        }

        /// <summary>
        /// Atualiza textura do plano com frame recebido.
        /// </summary>
        public void Update()
        {
            captureDevice.Update();

            // The refit reads the texture's actual width and height rather than the requested
            // size, and FixAspectRatio clears the flag, so this runs once per change.
            if (isDirty)
                FixAspectRatio(cameraTexture.width, cameraTexture.height, aspectRatioMode);
        }

        /// <summary>
        /// Garante a inicialização da classe (singleton).
        /// </summary>
        private void Initialize()
        {
            if (backgroundImage != null)
                return;

            // Background image
            backgroundImage = GameObject.CreatePrimitive(PrimitiveType.Quad);
            backgroundImage.name = "BackgroundImage";

            // Garante que o objeto estará perto da câmera
            backgroundImage.transform.Rotate(90, 0, 0);

            // Shader especial para exibir somente texturas RGB
            var shader = Shader.Find("Unlit/RGBTexture");
            var material = new Material(shader);
            backgroundImage.GetComponent<Renderer>().material = material;

            // Inicia textura
            backgroundImage.GetComponent<Renderer>().material.mainTexture = cameraTexture;

            // Separa as camadas da cena para permitir o uso de duas cameras
            // 1. Prevenirá que a câmera virtual copie o background
            // 2. Prevenirá que a câmera de  background desenhe elementos da cena virtual
            backgroundImage.layer = BackgroundLayer;

            // Cria a câmera para capturar a imagem do background
            backgroundCamera = new GameObject("Background Camera");
            backgroundCamera.AddComponent<Camera>();

            var cam = backgroundCamera.GetComponent<Camera>();
            // The culling mask is a bit set over the 32 layers; 1 << 31 sets only bit 31, so this
            // camera draws the background quad alone.
            cam.cullingMask = 1 << BackgroundLayer;

            // Menor prioridade: desenhada antes da câmera principal, atrás da cena virtual
            cam.depth = -999;

            // A camera de background deve ser posicionada acima da camera principal
            backgroundCamera.transform.position = new Vector3(0, 3, 0);
            // Placed three units above the origin and aimed straight down; because the view
            // direction is vertical, Vector3.left serves as the up vector and sets how the image
            // is turned on screen.
            backgroundCamera.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, 0), Vector3.left);
        }

        /// <summary>
        /// Ajusta a textura/frame do dispositivo no plano de textura
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="texture"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void ScaleTexture(GameObject gameObject, Texture2D texture, int width, int height)
        {
            // The float cast avoids integer division: a 640 by 480 texture gives 1.333 rather than
            // 1, so the quad is stretched to 1.333 by 1.
            float targetRatio = width / (float)height;

            gameObject.transform.localScale = new Vector3(targetRatio, 1, 1);
            gameObject.GetComponent<Renderer>().material.mainTexture = texture;
        }

        private void FixAspectRatio(int width, int height, AspectRatioModes aspectMode)
        {
            ScaleTexture(backgroundImage, cameraTexture, width, height);

            // The main camera's viewport is saved once, on the first refit, and is reused as the
            // restore point for every later refit.
            if (isOriginalRectSet == false)
            {
                // Salva o rect original da câmera porque iremos alterar temporariamente
                isOriginalRectSet = true;
                originalRect = camera.rect;
            }

            // Only MaintainAspectRatio restores the saved viewport; other modes leave the camera
            // rect as it currently is.
            if (aspectMode == AspectRatioModes.MaintainAspectRatio)
            {
                // Restaura o rect original da câmera
                camera.rect = originalRect;
            }

            isDirty = false;
        }
        #endregion

        #region Private members

        private Camera camera;
        private GameObject backgroundImage;
        /// <summary>
        /// This texture is shared by the backend (passed in InitializeCamera) and the background
        /// material, and its size drives the aspect refit.
        /// </summary>
        private Texture2D cameraTexture;
        private GameObject backgroundCamera;
        private ICaptureDevice captureDevice;

        private bool isOriginalRectSet;
        private Rect originalRect;
        private bool isDirty;
        private AspectRatioModes aspectRatioMode = AspectRatioModes.MaintainAspectRatio;
        private bool showBinaryFrames = false;
        private int threshold;
        private bool mirrorImage = true;
        #endregion
    }
}
