/*
 * Wraps PlayerPrefs reads and writes for level progress, vehicle unlocks, vehicle selection, cash
 * and rating. A missing key reads as 0.
 */
using UnityEngine;

public class PlayerPrefz : MonoBehaviour {
	


	public static int GetTotalUnlockedLevels(){
		return PlayerPrefs.GetInt (Constants.CUNLOCKEDLEVELS, 0);
	}
	public static void SetUnlockNextLevel(){
		// The count is capped by SessionManager.TotalLevels, so with 13 levels it stops at 13.
		if (SessionManager.TotalLevels > GetTotalUnlockedLevels ()) {
			PlayerPrefs.SetInt (Constants.CUNLOCKEDLEVELS, GetTotalUnlockedLevels () + 1);
		}
	}
	public static void SetUnlockAllLevel(){
		// Sets the count to TotalLevels + 1, one past the cap that SetUnlockNextLevel keeps.
		PlayerPrefs.SetInt (Constants.CUNLOCKEDLEVELS, SessionManager.TotalLevels + 1);
	}

	public static int  GetUnlockedVehicle(int VehicleNo){
		// The key is the prefix plus the vehicle number, giving one key per vehicle; 1 means
		// unlocked.
		return PlayerPrefs.GetInt (Constants.CUNLOCKEDVEHICLES + VehicleNo, 0);
	}

	public static void SetUnlockedVehicles(int VehicleNo){

		PlayerPrefs.SetInt (Constants.CUNLOCKEDVEHICLES + VehicleNo, 1);

	}
	public static int GetTotalCash(){
		return PlayerPrefs.GetInt (Constants.CTOTALCASH, 0);
	}

	public static void AddIntoTotalCash(int CashAmount){
		PlayerPrefs.SetInt (Constants.CTOTALCASH, GetTotalCash () + CashAmount);
	}

	public static int GetSelectedVehicle(){
		return PlayerPrefs.GetInt (Constants.CCURRENTVEHICLE, 0);
	}

	public static void SetSelectedVehicle(int vehicleNo){

		PlayerPrefs.SetInt (Constants.CCURRENTVEHICLE, vehicleNo);
	}

	public static int getRateUs ()
	{
		return PlayerPrefs.GetInt (Constants.CRATEUS, 0);
	}

	public static void setRateUs ()
	{
		PlayerPrefs.SetInt (Constants.CRATEUS, 1);
	}

	public static void deductTotalCash(int CashAmount){
		// No lower bound is applied, so the stored balance can go negative.
		PlayerPrefs.SetInt (Constants.CTOTALCASH, GetTotalCash () - CashAmount);
	}
}
