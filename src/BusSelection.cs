/*
 * Keeps the most recently awoken instance and returns the child object whose index matches the
 * stored selected-vehicle number.
 */
using UnityEngine;

public class BusSelection : MonoBehaviour {

    public static BusSelection Instance;

    void Awake () {
        Instance = this;
    }

    public GameObject ChangeVehicle()
    {
        int current_index = PlayerPrefz.GetSelectedVehicle();
        return transform.GetChild(current_index).transform.gameObject;

    }
	
}
