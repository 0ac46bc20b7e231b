/*
 * Cycles a traffic light through red, yellow and green on timers by setting each lamp material's
 * emission colour. When tmpTime runs out, Update does three things in order. It reloads tmpTime
 * with the duration of the phase after activeLight, lights activeLight's lamp, and then advances
 * activeLight.
 */
using UnityEngine;

public class SignalController : MonoBehaviour
{
	public float redLightTime = 20f;
	public float yellowLightTime = 2f;
	public float greenLightTime = 10f;
	public Material redMat;
	public Color redMatColorOn;
	public Color redMatColorOff;
	public Material yellowMat;
	public Color yellowMatColorOn;
	public Color yellowMatColorOff;
	public Material greenMat;
	public Color greenMatColorOn;
	public Color greenMatColorOff;

	/// <summary>
	/// Seconds left before the next switch.
	/// </summary>
	private float tmpTime;
	private SignalInfo.SignalLightType activeLight;

	// Use this for initialization
	void Start ()
	{
		tmpTime = redLightTime;
		activeLight = SignalInfo.SignalLightType.RED;
	}

	// Update is called once per frame
	void Update ()
	{
		// Starting red at 20, after 20 seconds tmpTime becomes 2, the red lamp is lit, and
		// activeLight becomes YELLOW.
		tmpTime -= Time.deltaTime;
		if (tmpTime <= 0) {
			switch (activeLight) {
			case SignalInfo.SignalLightType.RED:
				tmpTime = yellowLightTime;
				break;
			case SignalInfo.SignalLightType.YELLOW:
				tmpTime = greenLightTime;
				break;
			case SignalInfo.SignalLightType.GREEN:
				tmpTime = redLightTime;
				break;
			default:
				break;
			}
			changeLightState (activeLight);
			changeLightVar ();
		}
	}

	void changeLightVar ()
	{
		switch (activeLight) {
		case SignalInfo.SignalLightType.RED:
			activeLight = SignalInfo.SignalLightType.YELLOW;
			break;
		case SignalInfo.SignalLightType.YELLOW:
			activeLight = SignalInfo.SignalLightType.GREEN;
			break;
		case SignalInfo.SignalLightType.GREEN:
			activeLight = SignalInfo.SignalLightType.RED;
			break;
		default:
			break;
		}
	}

	void changeLightState (SignalInfo.SignalLightType cLType)
	{
		// All three lamps are dimmed first, so at most one glows afterwards.
		redMat.SetColor ("_EmissionColor", redMatColorOff);
		yellowMat.SetColor ("_EmissionColor", yellowMatColorOff);
		greenMat.SetColor ("_EmissionColor", greenMatColorOff);

		switch (cLType) {
		case SignalInfo.SignalLightType.RED:
			redMat.SetColor ("_EmissionColor", redMatColorOn);
			break;
		case SignalInfo.SignalLightType.YELLOW:
			yellowMat.SetColor ("_EmissionColor", yellowMatColorOn);
			break;
		case SignalInfo.SignalLightType.GREEN:
			greenMat.SetColor ("_EmissionColor", greenMatColorOn);
			break;
		default:
			break;
		}
	}
}
