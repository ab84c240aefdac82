/*
 * Names three auto-updater phases: Started, Running and Ended.
 */
using UnityEngine;

using BitMiracle.LibJpeg;



public enum AutoUpdaterState
{
	Started,
	Running,
	Ended
}
