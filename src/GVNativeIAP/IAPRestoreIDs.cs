/*
 * Serializable restore result holding product ids, a count and a status that starts at -1 until
 * set; ToString flattens all three into one line, and a null productIds leaves it ending at
 * "productIds: ".
 */
using UnityEngine;
using System;

namespace GVNativeIAP
{
	[Serializable]
	public class IAPRestoreIDs
	{
		public string[] productIds;
		public int count;
		public int status = -1;
		public override string ToString()
		{
			string toCheck = string.Empty;
			toCheck += "status: " + status;
			toCheck += " count: " + count;
			toCheck += " productIds: ";

			if (productIds != null)
			{
				for (int i = 0; i < productIds.Length; i++)
				{
					toCheck += " [" + i + "] " + productIds[i] + " : ";
				}
			}
			return toCheck;
		}
	}
}
