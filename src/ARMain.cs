/*
 * Ties the AR stack to the Unity object lifecycle: destroying this object disposes the AR manager,
 * and an app pause or resume pauses or resumes capture, but only while the markers manager reports
 * that it is running.
 */
using JALDETO;
using BRIVETO.AR;
using UnityEngine;

public class ARMain : MonoBehaviour
{
    private void OnDestroy()
    {
        Debug.Log("Desinicializando toolkit e threads");

        // Stop all threads
        ARManager.Instance.Dispose();
    }

    // OnApplicationQuit is not called if the player process is terminated by force.
    // https://docs.unity3d.com/ScriptReference/MonoBehaviour.OnApplicationQuit.html
    private void OnApplicationPause(bool pause)
    {
        // called on the iOS device pause button or Android HOME button
        if (pause)
        {
            if (ARMarkersManager.Instance.IsRunning)
                ARManager.Instance.Pause();
        }
        else
        {
            if (ARMarkersManager.Instance.IsRunning)
                ARManager.Instance.Resume();
        }
    }
}
