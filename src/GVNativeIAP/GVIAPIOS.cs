using UnityEngine;
using System.Runtime.InteropServices;

namespace GVNativeIAP
{
	public class GVIAPIOS 
	{
    	#if UNITY_IOS
        [DllImport("__Internal")]
        private static extern void restorePurchase();

        [DllImport("__Internal")]
        private static extern void purchaseProduct(string productId);
        #endif 

        /*
        Restoring all purchases(Consumable or Non consumable Purchases )
        */
        public static void restorePurchases()
        {
#if UNITY_IOS
            restorePurchase();
#endif
        }

        /*
        Only for iOS 
        */
        public static void purchaseThisProduct(string productId)
        {
#if UNITY_IOS
            purchaseProduct(productId);
#endif
        }
    }
}
