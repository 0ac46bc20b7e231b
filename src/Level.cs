/*
 * Owns the scene's vehicles, start points and parking spots, and tracks the driven one through
 * SessionManager.VehicleNo. Awake stages every entry after the first as parked and uncontrollable
 * and resets the session flags. SetCurrentCar then activates the current entry. GamePlayManager
 * calls it at start, and PlayerThings calls it after each parking.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	public static Level instance;
	[Header ("Level Parking and Starting Positions")]
	public CarsData[] levelthing;
	public GameObject ParkingSprite;

	[Header ("Truck Stands")]
	public bool useUpperStands;
	public GameObject UpperStand;


	void Awake ()
	{
		instance = this;
		// Level indices 3, 6, 9 and 12 keep their configured first vehicle. Every other level uses
		// the bus chosen in the garage.
		if (SessionManager.CurrentLevel == 3 || SessionManager.CurrentLevel == 6 || SessionManager.CurrentLevel == 9 || SessionManager.CurrentLevel == 12) {

		} else {
			levelthing [0].Vehicle = BusSelection.Instance.ChangeVehicle ();	
		}
		// Index 0 is skipped here because SetCurrentCar positions it.
		for (int i = 1; i < levelthing.Length; i++) {
			print (levelthing.Length);
			levelthing [i].Vehicle.transform.position = levelthing [i].StartingPoint.transform.position;
			levelthing [i].Vehicle.transform.rotation = levelthing [i].StartingPoint.transform.rotation;
			levelthing [i].Vehicle.SetActive (true);
			levelthing [i].Vehicle.GetComponent<RCC_CarControllerV3> ().canControl = false;
			levelthing [i].Parking.SetActive (false);
		}
		SessionManager.VehicleNo = 0;
		SessionManager.GameStart = false;
		SessionManager.timeI = 0;
		SessionManager.GameComplete = false;
	}

	public CarsData getlevelThings ()
	{

		return levelthing [SessionManager.VehicleNo];
	}
	[System.Serializable]
	public struct CarsData
	{
		public string Name;
		public GameObject Vehicle;
		public GameObject StartingPoint;
		public GameObject Parking;
	}

	public RCC_CarControllerV3 SetCurrentCar ()
	{
		getlevelThings ().Parking.SetActive (true);
		getlevelThings ().Vehicle.SetActive (true);
		getlevelThings ().Vehicle.transform.position = getlevelThings ().StartingPoint.transform.position;
		getlevelThings ().Vehicle.transform.rotation = getlevelThings ().StartingPoint.transform.rotation;
		// The single parking marker follows the current entry's spot.
		ParkingSprite.transform.position = getlevelThings ().Parking.transform.position;
		return getlevelThings ().Vehicle.GetComponent<RCC_CarControllerV3> ();
	}

	void Start ()
	{
		if (useUpperStands) {
			UpperStand.SetActive (false);
		}
		// PlayerThings compares this count with VehicleNo + 1 to decide whether another vehicle
		// follows.
		SessionManager.TotolVehicleInLevel = levelthing.Length;
	}
}
