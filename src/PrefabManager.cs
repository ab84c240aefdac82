/*
 * Holds prefab references assigned in the Inspector and publishes the scene's component through
 * the static Instance, set in Awake; other code instantiates from these fields, as Pause does with
 * FlamePrefab.
 */
using UnityEngine;

internal class PrefabManager : MonoBehaviour {
	public GameObject BallPrefab = null;
	public GameObject GoalkeeperPrefab = null;
	public GameObject EasyDefenderPrefab = null;
	public GameObject ChallengingDefenderPrefab = null;
	public GameObject ExtremeDefenderPrefab = null;
	public GameObject PlayerPrefab = null;
	public GameObject GoalPrefab = null;
	public GameObject DanceMainCharacter = null;
	public GameObject DanceEasyOpponent = null;
	public GameObject DanceChallengingOpponent = null;
	public GameObject DanceExtremeOpponent = null;
	public GameObject FlamePrefab = null;
	public GameObject BallFramePrefab = null;
	public GameObject ChipsPrefab = null;
	public GameObject SparksPrefab = null;
	public GameObject FacebookAndroidEventListener = null;
	public GameObject FacebookAndroidManager = null;
	public GameObject FacebookIphoneEventListener = null;
	public GameObject FacebookIphoneManager = null;
	
	// singleton
	static PrefabManager instance = null;
	/// <summary>
	/// Null until Awake; if two exist, the last to wake is kept.
	/// </summary>
	public static PrefabManager Instance { get { return instance; } }
	
	void Awake()
	{
		instance = this;
	}
}
