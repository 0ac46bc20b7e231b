// Stand-in for the store's billing service behind GVIAPButton: every purchase answers unpaid and
// prints so. Only a test's own call may make it answer paid.
using System;

public static class Billing
{
	internal static bool answersPaid;

	public static bool Purchase (string productId)
	{
		Console.WriteLine ("[Billing] " + productId + ": " + (answersPaid ? "paid" : "unpaid"));
		return answersPaid;
	}
}
