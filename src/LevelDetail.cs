/*
 * Stores per-level tuning values. When the object is enabled, it raises static events for traffic
 * signals and for traffic game-over, each only if its matching flag is set.
 */
using UnityEngine;

public class LevelDetail : MonoBehaviour
{

	public string description;

	[Tooltip ("Time must be in seconds")]
	public float time;

	[Tooltip ("When bus collide with traffic, game will over")]
	public bool gameoverWithTraffic;

	public Transform busStartPos;
	public  Transform destination;

	[Header ("Level Start Cut Scene")]
	public bool haveLvlStartCutScene;
	public float lvlStartCutSceneTime;
	public GameObject lvlStartCutScene;

	[Header ("Level Complete Cut Scene")]
	public bool haveLvlEndCutScene;
	public float lvlEndCutSceneTime;
	public GameObject lvlEndCutScene;

	public int locationGMIndex = -1;

	[Space (10f)]
	//  traffic signal
	public bool trafficSignals = true;
	public float maxSpeed = 50;
	public float happySpeedLimit  = 45;

	public delegate void TrafficSignalEve ();
	/// <summary>
	/// These events are static, so subscribers hear from any LevelDetail instance. The null checks
	/// in OnEnable skip raising an event that has no subscribers.
	/// </summary>
	public static event TrafficSignalEve onTrafficSignalEve;
	public delegate void TrafficGameover ();
	public static event TrafficGameover onTrafficGameover;

	void Start ()
	{
	}

	void OnEnable ()
	{
		if (trafficSignals && onTrafficSignalEve != null) {
			onTrafficSignalEve ();
		}

		if (gameoverWithTraffic && onTrafficGameover != null) {
			onTrafficGameover ();
		}


	}

}
