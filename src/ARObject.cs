/*
 * Links a scene object to an AR controller: Initialize stores the controller and registers this
 * object's ARMarkerBehaviour component with it as a tracked marker.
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

    private void Start()
    {
    }

    private void Update()
    {
    }
    #endregion
}
