/*
 * Holds the inspector settings for tracking and capture on a camera object: threshold, minimum
 * confidence, calibration file, aspect mode, frame size, camera index, mirroring, optimization
 * mode and debug display. The defaults give a 640 by 480 capture from camera 0, threshold 100,
 * confidence 0.75, mirrored frames and the FAST optimization mode. The names match the setters on
 * ARManager, which forwards most of these values to its tracker or capture device. Awake hands
 * them to ARManager.Instance with the platform's capture device and tracker (the editor's dummies,
 * or the iOS camera and ARToolKit), and Update runs the manager each frame.
 */
using BRIVETO.AR;
using BRIVETO.AR.Captures;
using BRIVETO.AR.Trackers;
using UnityEngine;
using JALDETO;

/// <summary>
/// RequireComponent makes Unity add a Camera when this script is attached, and it blocks removing
/// that Camera while the script remains.
/// </summary>
[RequireComponent(typeof(Camera))]
public class ARTrackerBehaviour : MonoBehaviour
{
    #region Inspector fields
    /// <summary>
    /// Gerenciador de rastreamento.
    /// </summary>
    public ARManager manager;

    /// <summary>
    /// Opcional: Atribui o GameObject que será utilizado como marker para controle da camera.
    /// </summary>
    public GameObject CameraControllerMarker;

    /// <summary>
    /// Valor do threshold para detecção de dos marcadores.
    /// </summary>
    public int Threshold = 100;

    /// <summary>
    /// Mínima confiança para detecção dos marcadores.
    /// </summary>
    public float MinConfidence = .75f;

    /// <summary>
    /// Arquivo de calibração da câmera.
    /// </summary>
    public string CameraCalibrationFile;

    /// <summary>
    /// Modo de aspecto do frame adquirido pelo dispositivo de captura.
    /// </summary>
    public AspectRatioModes AspectRatioMode = AspectRatioModes.MaintainAspectRatio;

    /// <summary>
    /// Largura do frame de captura.
    /// </summary>
    public int FrameWidth = 640;

    /// <summary>
    /// Altura do frame de captura.
    /// </summary>
    public int FrameHeight = 480;

    /// <summary>
    /// Identificador da câmera a ser utilizada.
    /// </summary>
    public int CameraIndex = 0;

    /// <summary>
    /// Informa se o frame debug deve ser visualizado.
    /// </summary>
    public bool ShowBinaryFrames;

    /// <summary>
    /// Informa se a imagem do frame capturado deve ser espelhada.
    /// </summary>
    public bool MirrorImage = true;

    /// <summary>
    /// Modo de otimização do algoritmo de rastreamento.
    /// Isto afetará a taxa de frames por segundo (FPS).
    /// </summary>
    public OptimizationModes OptimizationMode = OptimizationModes.FAST;

    /// <summary>
    /// Informa se as informações de debug devem aparecer no canto superior esquerdo da tela.
    /// </summary>
    public bool ShowDebugGUI = false;
    #endregion

    #region Unity events
    private void Awake()
    {
        manager = ARManager.Instance;

        // Tamanho do frame antes do tracker, que é inicializado com ele
        manager.FrameWidth = FrameWidth;
        manager.FrameHeight = FrameHeight;
        manager.CameraIndex = CameraIndex;

#if UNITY_EDITOR
        var tracker = new DummyTracker();
        tracker.InitializeWithRandomShaking();
        manager.SetCaptureDevice(new DummyCaptureDevice());
        manager.SetTracker(tracker);
#elif UNITY_IOS
        manager.SetCaptureDevice(new IOSCaptureDevice());
        manager.SetTracker(new ARToolKitTracker());
#endif

        manager.SetCamera(GetComponent<Camera>());
        manager.Threshold = Threshold;
        manager.MinConfidence = MinConfidence;
        manager.CameraCalibrationFile = CameraCalibrationFile;
        manager.AspectRatioMode = AspectRatioMode;
        manager.MirrorImage = MirrorImage;
        manager.OptimizationMode = OptimizationMode;
        manager.ShowBinaryFrames = ShowBinaryFrames;

        if (CameraControllerMarker != null)
            manager.SetCameraControllerMarker(CameraControllerMarker.GetComponent<ARMarkerBehaviour>());
    }

    private void OnGUI()
    {
        if (!ShowDebugGUI)
            return;

        GUI.Label(new Rect(10, 10, 300, 20), "Threshold: " + Threshold);
        GUI.Label(new Rect(10, 30, 300, 20), "Confidence: " + MinConfidence);
        GUI.Label(new Rect(10, 50, 300, 20), "Frame: " + FrameWidth + "x" + FrameHeight);
    }

    private void Update()
    {
        manager.Update();
    }

    private void OnDestroy()
    {
        // Stop all threads
        manager.Dispose();
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (ARMarkersManager.Instance.IsRunning)
                manager.Pause();
        }
        else
        {
            if (ARMarkersManager.Instance.IsRunning)
                manager.Resume();
        }
    }
    #endregion
}
