/*
 * Holds each level's settings. getInfo returns the entry at SessionManager.CurrentLevel, and Awake
 * activates that entry's level object.
 */
using UnityEngine;
using UnityEngine.Serialization;
public class LevelThings : MonoBehaviour
{
	[Header ("Add Levels")]
	public levels[] LevelData;

	[Header("Test Levels")]
	public bool LevelTest;
	[Range(0,14)]
	public int levelNo;
	void Awake(){

		// Test mode overrides the level chosen in the menu.
		if (LevelTest) {
			SessionManager.CurrentLevel = levelNo;
		}
		getInfo ().level.SetActive (true);

	}
	[System.Serializable]
	public struct levels
	{
		public string Name;
		public GameObject level;

		public bool useTime;
		public float time;

		public bool useObjective;
		public string Objective;

		[Header("Have Cutscene")]
		public  bool HaveCutscene;
		public GameObject Cutscene;
		public float CutsceneTime;
		[Tooltip("Play cutscene OnStart or Last")]
		public bool PlayOnLast;
	}



	/// <summary>
	/// This returns a struct copy, so changing its fields does not alter LevelData.
	/// </summary>
	public levels getInfo(){
		return LevelData[SessionManager.CurrentLevel];
	}
}
