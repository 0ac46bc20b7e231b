using UnityEngine;

namespace GVNativeIAP
{
	public class GVIAPButton : MonoBehaviour
	{
		public string productId;
		public GVIAPCustomEventButton purchaseSuccess = new GVIAPCustomEventButton ();
		public GVIAPCustomEventButton purchaseFailed = new GVIAPCustomEventButton ();

		/*
		Asks the store for productId, then raises the success or the failure event
		*/
		public void purchaseProduct ()
		{
#if UNITY_IOS
			GVIAPIOS.purchaseThisProduct (productId);
#else
			if (Billing.Purchase (productId)) {
				purchaseSuccess.Invoke ();
			} else {
				purchaseFailed.Invoke ();
			}
#endif
		}
	}
}
