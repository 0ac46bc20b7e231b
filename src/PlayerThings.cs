/*
 * Times how long the player vehicle stays in a parking trigger and fills the parking image by
 * stayTime / parkingwait. Once FixedUpdate sees more than parkingwait seconds, the next trigger
 * stay does one of two things. It either hands control to the next vehicle in Level or sets
 * GameComplete for GamePlayManager. With three vehicles, parking 0 switches to 1, parking 1
 * switches to 2, and parking 2 completes the level.
 */
using UnityEngine;

public class PlayerThings : MonoBehaviour
{


	float stayTime;
	void OnTriggerStay (Collider Col)
	{
		if (Constants.tagParking == Col.gameObject.tag) {
			stayTime += Time.deltaTime;
			GamePlayManager.Instance.ParkingImageFilling (stayTime / parkingwait);
			if (BusParked) {

				if (SessionManager.TotolVehicleInLevel > SessionManager.VehicleNo + 1) {

					Level.instance.getlevelThings ().Vehicle.GetComponent<RCC_CarControllerV3> ().canControl = false;
					Level.instance.getlevelThings ().Parking.GetComponent<bl_MiniMapItem> ().HideItem ();
					Level.instance.getlevelThings ().Parking.SetActive (false);
					SessionManager.VehicleNo++;
					RCC_SceneManager.Instance.RegisterPlayer (Level.instance.SetCurrentCar (), true);

					GamePlayManager.Instance.MiniMapController.SetTarget (Level.instance.getlevelThings ().Vehicle);
					print ("Player Car Changed");
					// The upper stand appears from the third vehicle on.
					if (SessionManager.VehicleNo > 1 && Level.instance.useUpperStands) {
						Level.instance.UpperStand.SetActive (true);
					}
					GamePlayManager.Instance.ParkingImageReset ();
					stayTime = 0;
					BusParked = false;
				} else {
					SessionManager.GameComplete = true;
				}
			}
		}
	}
	/// <summary>
	/// Leaving any trigger restarts the parking progress.
	/// </summary>
	void OnTriggerExit(){
		stayTime = 0;
		GamePlayManager.Instance.ParkingImageReset ();
	}

	bool BusParked;
	float parkingwait = 3f;
	void FixedUpdate(){
		
		
		if (stayTime > parkingwait) {
			BusParked = true;
		}
	}
}
