// The host example: what the Unity player does. It makes the first scene's managers, builds the
// MainMenu and Gameplay scenes as they would be saved, runs the frames and takes the player's
// clicks as typed commands, one a line, until the input ends (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Execute (line);
		}
		Engine.Quit ();
	}

	public static void Start ()
	{
		Engine.RegisterScene ("MainMenu", MainMenuScene.Build);
		Engine.RegisterScene ("Gameplay", GameplayScene.Build);
		Engine.Build (FirstScene.Build);
		SceneManager.LoadScene ("MainMenu");
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void Execute (string line)
	{
		string[] w = line.Split (' ', 4, StringSplitOptions.RemoveEmptyEntries);
		string Arg (int i) => i < w.Length ? w [i] : null;
		GameObject o = Engine.Find (Arg (1) ?? "");
		try {
			switch (Arg (0)) {
			case null:
				return;
			case "prefs":
				foreach (var kv in Engine.Prefs) {
					Console.WriteLine (kv.Key + " = " + kv.Value);
				}
				return;
			case "wait":
				Engine.Run (float.Parse (Arg (1), CultureInfo.InvariantCulture));
				return;
			case "key":
				Engine.PressKey (Enum.Parse<KeyCode> (Arg (1)));
				return;
			case "click" when o != null:
				Click (o, Arg (2), w.Length > 3 ? w [3] : null);
				return;
			case "move" when o != null && Engine.Find (Arg (2) ?? "") != null:
				o.transform.position = Engine.Find (Arg (2)).transform.position;
				Engine.Frame ();
				return;
			case "show" when o != null:
				Show (o);
				return;
			case "click":
			case "move":
			case "show":
				Console.WriteLine ("no such object: " + line);
				return;
			}
			Console.WriteLine ("no such command: " + line);
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is JsonException) {
			Console.WriteLine ("bad value: " + line);
		}
	}

	/// <summary>
	/// A button's inspector call: the public method of that name on the object or one of its
	/// components, the value converted to the parameter's type; then one frame runs.
	/// </summary>
	static void Click (GameObject o, string method, string value)
	{
		int count = value == null ? 0 : 1;
		foreach (object target in Engine.ComponentsOf (o).Prepend<object> (o)) {
			MethodInfo m = target.GetType ().GetMethods ().FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == count);
			if (m != null) {
				Type type = count == 0 ? null : m.GetParameters () [0].ParameterType;
				object arg = type == null ? null : type.IsEnum ? Enum.Parse (type, value) : type.IsPrimitive || type == typeof (string) ? Convert.ChangeType (value, type, CultureInfo.InvariantCulture)
					: JsonSerializer.Deserialize (value, type, new JsonSerializerOptions { IncludeFields = true });
				try {
					m.Invoke (target, arg == null ? null : new [] { arg });
				} catch (TargetInvocationException e) {
					Debug.LogError (e.InnerException);
				}
				Engine.Frame ();
				return;
			}
		}
		Console.WriteLine ("no such method: " + o.name + " " + method + (value == null ? "" : " <value>"));
	}

	static void Show (GameObject o)
	{
		var s = new StringBuilder (o.name + ": " + (o.activeInHierarchy ? "shown" : o.activeSelf ? "parent hidden" : "hidden") + " at " + o.transform.position);
		foreach (Component c in Engine.ComponentsOf (o)) {
			switch (c) {
			case Text t:
				s.Append (", text \"" + t.text + "\"");
				break;
			case Image i:
				s.Append (", fill " + i.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture) + (i.sprite == null ? "" : ", sprite " + i.sprite.name));
				break;
			case Button b:
				s.Append (", interactable " + b.interactable);
				break;
			case AudioSource a:
				s.Append (", clip " + a.clip?.name + (a.isPlaying ? " playing" : " stopped"));
				break;
			}
			foreach (FieldInfo f in c.GetType ().GetFields ().Where (f => f.FieldType == typeof (Material) || f.FieldType == typeof (Material[]))) {
				foreach (Material m in f.GetValue (c) as Material[] ?? new [] { (Material)f.GetValue (c) }) {
					s.Append (", material " + m.name + " colour " + m.color + " texture " + m.mainTexture?.name + " emission " + m.GetColor ("_EmissionColor"));
				}
			}
		}
		Console.WriteLine (s);
	}
}

/// <summary>
/// Makes objects as a saved scene holds them: named, placed under their parent, active or not.
/// </summary>
static class Make
{
	public static GameObject Obj (string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
	{
		var o = new GameObject (name);
		o.transform.SetParent (parent?.transform);
		o.transform.localPosition = new Vector3 (x, 0, z);
		o.SetActive (active);
		return o;
	}

	public static Text Text (string name, GameObject parent, string text = "")
	{
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}
}
