/*
 * Holds the PlayerPrefs key names that PlayerPrefz uses, the tag PlayerThings checks to find
 * parking zones, and the key names for the music and sound mute settings.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
	#region PlayerPrefz
	public static string CTOTALLEVELS = "CTOTALLEVELS";
	public static string CTOTALVEHICLES = "CTOTALVEHICLES";
	public static string CTOTALCASH = "CTOTALCASH";

	public static string CUNLOCKEDLEVELS = "CUNLOCKEDLEVELS";
	/// <summary>
	/// This is used as a prefix: PlayerPrefz appends a vehicle number to form one key per vehicle.
	/// </summary>
	public static string CUNLOCKEDVEHICLES = "CUNLOCKEDVEHICLES";
	public static string CCURRENTVEHICLE = "CCURRENTVEHICLE";
	public static string CRATEUS = "CRATEUS";
	#endregion
	public static string tagParking = "tagParking";
	#region Music Sound Management
	public const string
	kKEYISMUSICMUTE = "Music",
	kKEYISSOUNDMUTE = "sound";

	#endregion
}
