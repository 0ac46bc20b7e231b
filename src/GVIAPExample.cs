/*
 * Example receiver for purchase and restore events: each handler writes a result message into
 * responseText, and the restore handler shows the IAPRestoreIDs summary built by its ToString.
 */
using GVNativeIAP;
using UnityEngine;
using UnityEngine.UI;

public class GVIAPExample : MonoBehaviour
{
	public Text responseText;
	// Use this for initialization
	int first = 5 ;
	int second  = 10;
	void Start ()
	{
	}

	public void callThisEventResponse(IAPRestoreIDs obj)
	{
		responseText.text = obj.ToString();
	}

	public void itemPurchaseSuccess()
	{
		responseText.text  = "Item Purchase Successfully";
	}
	public void itemPurchaseFail()
	{
		responseText.text  = "Fail To Purchase Item";
	}
}
