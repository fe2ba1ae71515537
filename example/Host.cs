// The host: it plays the game's scenes on the engine stand-in, feeds the player's input one action a
// line, runs frames and shows the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Returned alone when a verb lacks its arguments, and after the line itself when the verb is
	/// unknown.
	/// </summary>
	public const string help =
@"click <name>        click the button on the object of that name
type <name> <text>  type a text into the named input field
key <key>           press a key (T, U, Space...) for one frame
mouse <x> <y>       move the mouse to that point of the screen (one frame)
press | release     press or release the mouse button (one frame)
tap <name>          tap the screen where the main camera shows the named object (one frame)
wait <seconds>      run the frames of that many seconds
play <scene>        play a scene directly, as the editor's Play button does
show                the scene, its active buttons, texts and input fields
inspect <name>      an object's transform and its components' public fields
account yes|none    whether the device has a sign-in account
network on|off      whether the device has a network
invitation <id> [auto]  a Play Games invitation arrives (auto: to be accepted at once)
opponents leave     the opponents leave the running race";

	/// <summary>A new world whose PlayerPrefs live in prefsPath, at the first menu.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Scenes.Register();
		Engine.Play(Scenes.first);
	}

	/// <summary>
	/// The first word is the verb and the rest its arguments; for "type Nome hello world", words[0]
	/// is Nome and the text is "hello world", inner spaces kept. Each call returns the text to
	/// print, empty when there is nothing to report.
	/// </summary>
	public static string Run(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (verb)
		{
			case "": return "";
			case "click": return Click(rest);
			case "type": return words.Length == 0 ? help : Type(words[0], rest.Substring(words[0].Length).Trim());
			case "key": return Key(rest);
			// mouse and wait go through float.Parse, which throws FormatException on text that is
			// not a number.
			case "mouse": return words.Length < 2 ? help : Mouse(Number(words[0]), Number(words[1]));
			case "tap": return Tap(rest);
			case "press": Engine.mouseButton = true; Engine.Frame(); return "";
			case "release": Engine.mouseButton = false; Engine.Frame(); return "";
			case "wait": Engine.Wait(Number(rest)); return "";
			case "play": Engine.Play(rest); return "";
			case "show": return Show();
			case "inspect": return Inspect(rest);
			// Any word other than none, or off for network, turns the setting on.
			case "account": Engine.hasAccount = rest != "none"; return "";
			case "network": Engine.network = rest != "off"; return "";
			case "invitation":
				if (words.Length == 0) return help;
				return PlayGamesPlatform.Instance.ReceiveInvitation(words[0], words.Length > 1 && words[1] == "auto") ? "" : "No invitation handler is registered with Play Games";
			case "opponents": return PlayGamesPlatform.Instance.RealTime.OpponentsLeave() ? "" : "No race is running";
			default: return "Unknown line: " + line + Environment.NewLine + help;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The button's onClick runs in the next frame, when it is active and interactable.
	/// Of several active buttons of one name, "name#2" is the second.</summary>
	public static string Click(string name)
	{
		// Splits off a #n suffix: "Salvar#2" gives name Salvar and nth 2. A leading # (hash 0) or
		// a suffix that is not a number leaves the whole text as the name, and nth is set back to
		// 1 because a failed TryParse sets it to 0.
		int hash = name.LastIndexOf('#'), nth = 1;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
		else nth = 1;
		Button button = null;
		foreach (Button each in All<Button>())
		{
			// Counts down over the active buttons of that name in sceneObjects order; an nth of 0
			// or less never reaches 0, so nothing is found.
			if (each.name == name && each.gameObject.activeInHierarchy && --nth == 0) button = each;
		}
		if (button == null) return "No active button named " + name;
		if (!button.interactable) return name + " is not interactable";
		// Hands Invoke to Engine.Frame rather than calling it here.
		Engine.Frame(button.onClick.Invoke);
		return "";
	}

	public static string Type(string name, string text)
	{
		InputField field = Active<InputField>(name);
		if (field == null) return "No active input field named " + name;
		field.text = text;
		return "";
	}

	public static string Key(string key)
	{
		// Case-insensitive, so space and Space both give KeyCode.Space.
		if (!Enum.TryParse(key, true, out KeyCode code)) return "No key named " + key;
		Engine.keysDown.Add(code);
		Engine.Frame();
		return "";
	}

	public static string Mouse(float x, float y)
	{
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.Frame();
		return "";
	}

	public static string Tap(string name)
	{
		// Named takes the first object of that name, active or not, and only that one is tested
		// for activity.
		GameObject target = Named(name);
		if (target == null || !target.activeInHierarchy) return "Nothing active named " + name;
		if (Camera.main == null) return "No main camera";
		// The button is down for just this one frame; it is released afterwards without running
		// another.
		Engine.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Engine.mouseButton = true;
		Engine.Frame();
		Engine.mouseButton = false;
		return "";
	}

	static GameObject Named(string name)
	{
		foreach (GameObject each in Engine.sceneObjects)
		{
			if (each.name == name) return each;
		}
		return null;
	}

	static T Active<T>(string name) where T : Component
	{
		foreach (T c in All<T>())
		{
			if (c.name == name && c.gameObject.activeInHierarchy) return c;
		}
		return null;
	}

	/// <summary>
	/// GetComponent gives at most one component of the type per object, in sceneObjects order,
	/// inactive objects included; callers filter by activity.
	/// </summary>
	static List<T> All<T>()
	{
		var found = new List<T>();
		foreach (GameObject g in Engine.sceneObjects)
		{
			T c = g.GetComponent<T>();
			if (c != null) found.Add(c);
		}
		return found;
	}

	public static string Show()
	{
		var text = new StringBuilder("Scene: " + Application.loadedLevelName + " (" + UnityEngine.Screen.orientation + ")" + Environment.NewLine + "Buttons:");
		var seen = new Dictionary<string, int>();
		foreach (Button b in All<Button>())
		{
			if (!b.gameObject.activeInHierarchy) continue;
			// Numbers repeated active names the way Click reads them, so the second active Salvar
			// is listed as Salvar#2 and can be clicked by that name.
			seen[b.name] = seen.TryGetValue(b.name, out int n) ? n + 1 : 1;
			Sprite picture = Picture(b.transform);
			text.Append(" [" + b.name + (seen[b.name] > 1 ? "#" + seen[b.name] : "") + (picture != null ? " " + picture.name : "") + (b.interactable ? "]" : " (not interactable)]"));
		}
		foreach (Text t in All<Text>())
		{
			if (t.gameObject.activeInHierarchy) text.Append(Environment.NewLine + "  " + t.name + ": " + t.text);
		}
		foreach (InputField f in All<InputField>())
		{
			if (f.gameObject.activeInHierarchy) text.Append(Environment.NewLine + "  " + f.name + " (input): " + f.text);
		}
		return text.ToString();
	}

	/// <summary>The first picture on the button or its children, which the player sees.</summary>
	static Sprite Picture(Transform t)
	{
		// Depth first: the object's own sprite when its Image has one and it is active, else each
		// child in order; null when none has one.
		Image image = t.GetComponent<Image>();
		if (image != null && image.sprite != null && t.gameObject.activeInHierarchy) return image.sprite;
		for (int i = 0; i < t.childCount; i++)
		{
			Sprite found = Picture(t.GetChild(i));
			if (found != null) return found;
		}
		return null;
	}

	public static string Inspect(string name)
	{
		GameObject g = Named(name);
		if (g == null) return "Nothing named " + name;
		Transform t = g.transform;
		// Three states: active; active itself but under an inactive parent; or switched off
		// itself.
		var text = new StringBuilder(name + (g.activeInHierarchy ? " (active)" : g.activeSelf ? " (hidden by a parent)" : " (inactive)")
			+ " tag " + g.tag + ", layer " + g.layer + ", parent " + (t.parent == null ? "none" : t.parent.name)
			+ Environment.NewLine + "  position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale);
		foreach (Component c in g.GetComponents<Component>())
		{
			if (c is Transform) continue;
			text.Append(Environment.NewLine + "  " + c.GetType().Name + ":");
			// Only public instance fields, read by reflection; properties are not listed.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				text.Append(" " + f.Name + "=" + Describe(f.GetValue(c)) + ";");
			}
		}
		return text.ToString();
	}

	static string Describe(object value)
	{
		// Order matters: Material is a UnityEngine.Object, so it is tested first, and string is
		// IEnumerable, so without its own test it would print as a list of characters.
		if (value is Material m) return m.name + "(" + Describe(m.mainTexture) + ", " + m.color + ")";
		// Unity's bool conversion is false both for null and for destroyed objects, and both print
		// as none.
		if (value is UnityEngine.Object o) return o ? o.name : "none";
		if (value is string s) return "\"" + s + "\"";
		if (value is IEnumerable list)
		{
			var parts = new List<string>();
			foreach (object e in list) parts.Add(Describe(e));
			return "[" + string.Join(", ", parts) + "]";
		}
		return value == null ? "none" : value.ToString();
	}
}
