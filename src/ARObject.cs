/*
 * Links a scene object to an AR controller: Initialize stores the controller and registers this
 * object's ARMarkerBehaviour component with it as a tracked marker. Start does so, with MarkerID
 * as the marker's id, with the filtering controller or else the simple one.
 */
using BRIVETO.AR;
using UnityEngine;

public class ARObject : MonoBehaviour
{
    #region Inspector fields

    /// <summary>
    /// Identificador único do objeto.
    /// </summary>
    public int MarkerID;
    #endregion

    #region Private members

    private IARController controller;

    private void Initialize(IARController controller)
    {
        this.controller = controller;
        controller.AddMarker(gameObject.GetComponent<ARMarkerBehaviour>());
    }

    /// <summary>
    /// The marker takes this object's id and is registered with the game's controller.
    /// </summary>
    private void Start()
    {
        gameObject.GetComponent<ARMarkerBehaviour>().Id = MarkerID;
        Initialize((IARController)FilteringARController.Instance ?? SimpleARController.Instance);
    }

    private void Update()
    {
    }
    #endregion
}
