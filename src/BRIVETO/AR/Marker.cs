/*
 * Holds plain marker data that meets the marker interface without a scene object. The constructor
 * sets the id and pattern file; detection state, width, pattern and the model-view matrix can be
 * read and written, and gameObject is null. Position and Rotation accept values and
 * discard them, so a tracker driving this type moves no transform.
 */
#region

using UnityEngine;

#endregion

namespace BRIVETO.AR
{
    public class Marker : Trackers.IMarker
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
        public string PatternFile { get { return PatternFileName; } set { PatternFileName = value; } }

        public bool ControlCamera { set { controlCamera = value; } }

        /// <summary>
        /// Informa ou obtem o identificador do marcador.
        /// </summary>
        [HideInInspector] public int Id { get { return id; } set { id = value; } }

        /// <summary>
        /// Informa se o marcador está visível ou não.
        /// </summary>
        public bool IsDetected { get { return isDetected; } set { isDetected = value; } }

        /// <summary>
        /// Informa a largura do marcador.
        /// </summary>
        public float Width { get { return MarkerWidth; } set { MarkerWidth = value; } }

        /// <summary>
        /// Matrix model/view para posicionamento do marcador.
        /// </summary>
        [HideInInspector]
        public Matrix4x4 ModelViewMatrix { get { return modelViewMatrix; } set { modelViewMatrix = value; } }

        /// <summary>
        /// A plain marker has no scene object.
        /// </summary>
        public GameObject gameObject { get { return null; } }
        public Vector3 Position { set { } }
        public Quaternion Rotation { set { } }
        #endregion

        #region Constructors
        /// <summary>
        /// Assigns through the properties, so the pattern ends up in the public PatternFileName
        /// field and the id in the private field that Id returns.
        /// </summary>
        public Marker(int markerId, string patternFile)
        {
            this.Id = markerId;
            this.PatternFile = patternFile;
        }
        #endregion

        #region Public fields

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
        bool isDetected = false;

        /// <summary>
        /// Largura do marcador.
        /// </summary>
        public float MarkerWidth;
        #endregion

        #region Private fields
        bool controlCamera;
        /// <summary>
        /// Backs Id; SimpleARController and DummyTracker use this value as a dictionary key, so it
        /// must be unique while the marker is registered.
        /// </summary>
        int id;
        Matrix4x4 modelViewMatrix;
        #endregion
    }
}
