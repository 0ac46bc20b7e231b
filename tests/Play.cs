/*
 * Gives the tests one shared way to reset the simulated engine, seed saved prefs, send text
 * commands to the host and read back scene state and console output. Start must run first in every
 * test. It creates the writer that Do and Log read, and it replaces the static ad, analytics and
 * billing state. This static state is shared, which is why the assembly turns off parallel test
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh on the given saved prefs and types the player's commands.
/// </summary>
static class Play
{
	/// <summary>
	/// Console output of the current run. Start replaces it, so text from an earlier test is never
	/// read.
	/// </summary>
	static StringWriter output;

	public static void Start (params (string key, int value)[] prefs)
	{
		Engine.Reset ();
		// Prefs are cleared and seeded before Host.Start, so the launch reads the given values.
		PlayerPrefs.DeleteAll ();
		foreach (var (key, value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		SessionManager.CurrentLevel = 0;
		GVAdsManager.instance = new GVAdsManager ();
		GVAnalyticsManager.instance = new GVAnalyticsManager ();
		Billing.answersPaid = false;
		output = new StringWriter ();
		Console.SetOut (output);
		Host.Start ();
	}

	/// <summary>
	/// What the commands printed.
	/// </summary>
	public static string Do (params string[] lines)
	{
		// Recording the length before the commands lets Do return only what they printed, not the
		// whole log.
		int from = output.GetStringBuilder ().Length;
		foreach (string line in lines) {
			Host.Execute (line);
		}
		return output.ToString ().Substring (from);
	}

	public static string Log => output.ToString ();

	/// <summary>
	/// Lines are trimmed so a trailing carriage return does not block a match. Matching is exact,
	/// so "[Ads] interstitial shown at Pause" does not count as "[Ads] interstitial shown".
	/// </summary>
	public static int Count (this string log, string line) => log.Split ('\n').Count (l => l.Trim () == line);

	public static GameObject Obj (string name) => Engine.Find (name);

	/// <summary>
	/// activeInHierarchy treats an object as hidden when any of its parents is inactive.
	/// </summary>
	public static bool Shown (string name) => Obj (name).activeInHierarchy;

	public static T Get<T> (string name) => Obj (name).GetComponent<T> ();

	public static string Text (string name) => Get<Text> (name).text;

	public static int Cash => PlayerPrefz.GetTotalCash ();
}
