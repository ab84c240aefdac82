/*
 * Game settings set in the editor, reached through the static Instance that Awake sets;
 * NumberOfShotsPerGame sizes the football HUD's row of balls.
 */
using UnityEngine;

public class Preferences : MonoBehaviour
{
	public enum Targeting
	{
		CameraTargeting,
		MarkerTargeting
	};
	
	#region Editor visible fields
	public Targeting EditorTargetingMethod = Targeting.MarkerTargeting;
	private static Preferences instance = null;
	public static Preferences Instance { get { return instance; } }
	public int NumberOfShotsPerGame = 10;
	public bool UseCameraFilter = false;
	public float PlaybackSpeed_fraction = 1.0f;
	public float FontScalingFactor = 0.0f;
	#endregion
	
	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
	}
}
