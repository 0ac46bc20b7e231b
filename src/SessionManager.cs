/*
 * Static state shared across scenes and scripts: the level, the current vehicle, the clock, and
 * the start and complete flags.
 */
using UnityEngine;

public class SessionManager : MonoBehaviour {


	public static int CurrentLevel, VehicleNo, TotolVehicleInLevel;
	public static bool GameStart;
	public static int timeI;
	public static bool GameComplete;
	public static int TotalLevels = 13;
}
