// Stand-in for the car-controller plug-in: it holds what it is given; no vehicle physics (the
// host's move command puts a vehicle where the player drives it).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}

public class RCC_SceneManager : MonoBehaviour
{
	public static RCC_SceneManager Instance;
	public RCC_CarControllerV3 activePlayerVehicle;

	void Awake ()
	{
		Instance = this;
	}

	public void RegisterPlayer (RCC_CarControllerV3 playerVehicle, bool isControllable)
	{
		activePlayerVehicle = playerVehicle;
		playerVehicle.canControl = isControllable;
	}
}

/// <summary>
/// Follows playerCar, and the scene's registered player once there is one.
/// </summary>
public class RCC_Camera : MonoBehaviour
{
	public RCC_CarControllerV3 playerCar;

	void Update ()
	{
		if (RCC_SceneManager.Instance && RCC_SceneManager.Instance.activePlayerVehicle) {
			playerCar = RCC_SceneManager.Instance.activePlayerVehicle;
		}
		if (playerCar) {
			transform.position = playerCar.transform.position;
		}
	}
}
