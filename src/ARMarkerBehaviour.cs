/*
 * Makes a GameObject act as a trackable marker: a tracker writes detection state and pose through
 * the IMarker properties. Setting detection activates or deactivates the GameObject and enables or
 * disables the scripts under it, so its content appears and runs only while the marker is seen.
 * Position and Rotation go straight to the transform, while the model-view matrix is only stored
 * and read back. The pattern file name, width and id live in fields that the inspector or code
 * can set.
 */
using BRIVETO.AR.Trackers;
using UnityEngine;

public class ARMarkerBehaviour : MonoBehaviour, IMarker
{
    #region IMarker implementation

    /// <summary>
    /// Informa o a ser utilizado para detecção do marcador.
    /// 
    /// Imagens possíveis:
    /// - patt.hiro (Hiro marker)
    /// - patt.sample1 (Simple Black and White Marker)
    /// - patt.sample2 (Simple Red and Green Marker)
    /// - patt.kanji (Kanji Marker)
    /// Os arquivos devem estar localizados na pasta *Data* do projeto.
    /// </summary>
    public string PatternFile
    {
        // The value lands in the public inspector field
        // PatternFileName, so both routes share one storage.
        get { return PatternFileName; }
        set { PatternFileName = value; }
    }

    /// <summary>
    /// Informa ou obtem o identificador do marcador.
    /// </summary>
    [HideInInspector]
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// Informa se o marcador está visível ou não.
    /// </summary>
    public bool IsDetected
    {
        get { return isDetected; }
        set
        {
            isDetected = value;
            // Deactivating the GameObject also stops Unity from calling its scripts' Update while
            // it is hidden; setting true reactivates it and enables the scripts that Awake disabled.
            gameObject.SetActive(value);
            SetVisibilityRecursively(value);
        }
    }

    /// <summary>
    /// Informa a largura do marcador.
    /// </summary>
    public float Width
    {
        get { return MarkerWidth; }
        set { MarkerWidth = value; }
    }

    /// <summary>
    /// Matrix model/view para posicionamento do marcador.
    /// </summary>
    [HideInInspector]
    public Matrix4x4 ModelViewMatrix { get { return modelViewMatrix; } set { modelViewMatrix = value; } }

    public Vector3 Position { set { transform.position = value; } }

    public Quaternion Rotation { set { transform.rotation = value; } }
    #endregion

    #region Inspector fields

    /// <summary>
    /// Arquivo do padrão do marcador a ser detectado.
    /// 
    /// O arquivo deve estar localizado da pasta *Data* do seu projeto.
    /// 
    /// Imagens possíveis:
    /// - patt.hiro (Hiro marker)
    /// - patt.sample1 (Simple Black and White Marker)
    /// - patt.sample2 (Simple Red and Green Marker)
    /// - patt.kanji (Kanji Marker)
    /// </summary>
    public string PatternFileName;

    /// <summary>
    /// Indica que o objeto é detectado.
    /// </summary>
    private bool isDetected = false;

    /// <summary>
    /// Largura do marcador.
    /// </summary>
    public float MarkerWidth;
    #endregion

    #region Private members

    /// <summary>
    /// Toggle visibility of object recursively.
    /// https://stackoverflow.com/questions/28090213/toggle-visibility-of-object-and-all-its-children
    /// </summary>
    /// <param name="enabled"></param>
    private void SetVisibilityRecursively(bool enabled)
    {
        // The true argument includes inactive children, so scripts under a hidden object are
        // reached as well.
        MonoBehaviour[] monos = GetComponentsInChildren<MonoBehaviour>(true);
        foreach (var mono in monos)
        {
            mono.enabled = enabled;
        }
    }

    /// <summary>
    /// Runs before Start: the object starts deactivated with every script under it disabled, so
    /// nothing shows until a tracker reports a detection.
    /// </summary>
    private void Awake()
    {
        // Começa invisível
        IsDetected = false;
        SetVisibilityRecursively(IsDetected);
    }
    #endregion

    #region Private members
    private int id;
    private Matrix4x4 modelViewMatrix;
    #endregion
}
