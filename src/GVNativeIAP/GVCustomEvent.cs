/*
 * Serializable UnityEvent types so the Inspector can bind IAP handlers, the restore one passing an
 * IAPRestoreIDs.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GVNativeIAP
{
	[System.Serializable]
	public class GVIAPCustomEventButton : UnityEvent
	{
	}

	[System.Serializable]
	public class GVIAPCustomEventRestore : UnityEvent<IAPRestoreIDs>
	{
	}
}
