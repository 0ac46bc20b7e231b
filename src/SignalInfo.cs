/*
 * Shows at most one of three light objects for a given SignalLightType. It deactivates all three
 * and then activates the match. SignalController also uses this enum.
 */
using UnityEngine;

public class SignalInfo : MonoBehaviour
{

	public GameObject red;
	public GameObject yellow;
	public GameObject green;

	// Use this for initialization
	void Start ()
	{

	}

	public enum SignalLightType
	{
		RED,
		YELLOW,
		GREEN
	}

	public void onLight (SignalLightType sType)
	{
		red.SetActive (false);
		yellow.SetActive (false);
		green.SetActive (false);

		switch (sType) {

		case SignalLightType.RED:
			red.SetActive (true);
			break;

		case SignalLightType.YELLOW:
			yellow.SetActive (true);
			break;

		case SignalLightType.GREEN:
			green.SetActive (true);
			break;
		}
	}
}
