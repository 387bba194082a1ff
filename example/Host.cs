using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part on the Unity stand-in: builds a scene of the scripts from commands, one a
/// line, and plays it. Later commands act on the script added last.
/// </summary>
public static class Host {

	static MonoBehaviour script;

	public static void Main () {
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		// Invariant culture makes float.Parse read "0.6" and makes printed numbers use a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		script = null;
		for (string line; (line = input.ReadLine ()) != null;) {
			// RemoveEmptyEntries lets runs of spaces act as one separator.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith ("#"))
				continue;
			try {
				Do (words);
			} catch (Exception e) {
				Console.WriteLine ("cannot do '" + line.Trim () + "': " + e.Message);
			}
		}
	}

	static void Do (string[] words) {
		switch (words[0]) {
		case "add":
			// GetType needs the full type name, including any namespace, and it searches only the
			// assembly that holds LerpChecker.
			Add (typeof(LerpChecker).Assembly.GetType (words[1]) ?? throw new Exception ("no script " + words[1]));
			break;
		case "set":
			Set (words[1], words.Skip (2).ToArray ());
			break;
		case "pref":
			// Every word after the key forms the value, so "pref LEVEL_FAILED_REASON Fuel Ended"
			// stores "Fuel Ended". A value that parses as an int is stored as an int, so "pref
			// SOUND 1" stores 1, not "1". With no value, the key is printed instead, string first,
			// then int, else "(unset)".
			string rest = string.Join (" ", words.Skip (2));
			if (words.Length == 2)
				Console.WriteLine (words[1] + " = " + (PlayerPrefs.GetString (words[1], null) ?? (PlayerPrefs.HasKey (words[1]) ? "" + PlayerPrefs.GetInt (words[1], 0) : "(unset)")));
			else if (int.TryParse (rest, out int value))
				PlayerPrefs.SetInt (words[1], value);
			else
				PlayerPrefs.SetString (words[1], rest);
			break;
		case "load":
			AsyncOperation load = Application.LoadLevelAsync (string.Join (" ", words.Skip (1)));
			while (!load.isDone)
				Engine.Frame (1 / 60f);
			break;
		case "key":
			// The key counts as down only during the next frame, which then clears it. An unknown
			// name throws, and Run reports it.
			Input.keysDown.Add (Enum.Parse<KeyCode> (words[1]));
			break;
		case "touch":
			// Replaces all touches with one: phase, then position x y, then delta x y. The next
			// frame clears it.
			Input.touches = new[] { new Touch {
				phase = Enum.Parse<TouchPhase> (words[1]),
				position = new Vector2 (float.Parse (words[2]), float.Parse (words[3])),
				deltaPosition = new Vector2 (float.Parse (words[4]), float.Parse (words[5]))
			} };
			break;
		// Calls a public method that takes no parameters. An exception thrown inside it arrives
		// wrapped, so Run prints the wrapper's message.
		case "click":
			(script.GetType ().GetMethod (words[1]) ?? throw new Exception ("no method " + words[1])).Invoke (script, null);
			break;
		case "frames":
			// "frames 3 0.1" plays three frames of 0.1 s each. Without a length, each frame is
			// 1/60 s.
			for (int i = int.Parse (words[1]); i > 0; i--)
				Engine.Frame (words.Length > 2 ? float.Parse (words[2]) : 1 / 60f);
			break;
		case "show":
			Show ();
			break;
		default:
			throw new Exception ("no command " + words[0]);
		}
	}

	/// <summary>
	/// A new object carrying the script and an AudioSource; each public field of a Unity object type
	/// gets a new object named after it, as a scene's Inspector wiring would.
	/// </summary>
	static void Add (Type type) {
		// The AudioSource goes on first, so the script finds it from OnEnable. That OnEnable runs
		// inside AddComponent, before any wired field below is set.
		var owner = new GameObject (type.Name);
		owner.AddComponent<AudioSource> ();
		script = (MonoBehaviour)owner.AddComponent (type);
		foreach (FieldInfo field in Wired ()) {
			// Types that are neither GameObject nor Component are created through their
			// parameterless constructor.
			UnityEngine.Object wired = field.FieldType == typeof(GameObject) ? new GameObject (field.Name)
				: typeof(Component).IsAssignableFrom (field.FieldType) ? new GameObject (field.Name).AddComponent (field.FieldType)
				: (UnityEngine.Object)Activator.CreateInstance (field.FieldType);
			// The field name becomes the object's name, which is what show prints and what
			// "sound:" lines name.
			wired.name = field.Name;
			field.SetValue (script, wired);
		}
	}

	static FieldInfo[] Wired () {
		// GetFields() returns public fields, static ones included. Show lists them in this order.
		return script.GetType ().GetFields ().Where (f => typeof(UnityEngine.Object).IsAssignableFrom (f.FieldType)).ToArray ();
	}

	/// <summary>
	/// Sets a field or property of the script, of a wired object through a dotted path, or of an
	/// engine class (SystemInfo.supportsImageEffects, Time.timeScale).
	/// </summary>
	static void Set (string path, string[] value) {
		// "HealBar.fillAmount" reads the script's HealBar value, then sets fillAmount on it.
		// "Time.timeScale", which is not a script member, turns into the static UnityEngine.Time
		// with a null owner.
		string[] names = path.Split ('.');
		object owner = script;
		Type type = script?.GetType ();
		if (script == null || Member (type, names[0]) == null) {
			type = typeof(GameObject).Assembly.GetType ("UnityEngine." + names[0]) ?? throw new Exception ("no field " + names[0]);
			owner = null;
			names = names.Skip (1).ToArray ();
		}
		for (int i = 0; i < names.Length - 1; i++) {
			MemberInfo step = Member (type, names[i]) ?? throw new Exception ("no field " + names[i]);
			owner = step is FieldInfo stepField ? stepField.GetValue (owner) : ((PropertyInfo)step).GetValue (owner);
			// The runtime type is used, so members of the actual object's class can be reached. A
			// null step throws NullReferenceException.
			type = owner.GetType ();
		}
		MemberInfo member = Member (type, names[^1]) ?? throw new Exception ("no field " + names[^1]);
		var field = member as FieldInfo;
		var property = member as PropertyInfo;
		Type valueType = field != null ? field.FieldType : property.PropertyType;
		// A Color takes four floats, r g b a. Any other type converts only the first word: "set
		// enabled false" gives false.
		object parsed = valueType == typeof(Color)
			? new Color (float.Parse (value[0]), float.Parse (value[1]), float.Parse (value[2]), float.Parse (value[3]))
			: Convert.ChangeType (value[0], valueType);
		if (field != null)
			field.SetValue (owner, parsed);
		else
			property.SetValue (owner, parsed);
	}

	static MemberInfo Member (Type type, string name) {
		// Returns the first public field or property, instance or static, or null when none
		// matches.
		return type.GetMember (name, MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault ();
	}

	static void Show () {
		Console.WriteLine (script.GetType ().Name + " enabled: " + script.enabled + ", active: " + script.gameObject.activeSelf + ", rotation: " + script.transform.eulerAngles);
		foreach (FieldInfo field in Wired ()) {
			object wired = field.GetValue (script);
			// Wired objects of other types print nothing.
			string state = wired is GameObject gameObject ? (gameObject.activeSelf ? "active" : "inactive")
				: wired is Text text ? "text " + text.text
				: wired is Image image ? "fillAmount " + image.fillAmount + ", color " + image.color
				: wired is AudioSource source ? "volume " + source.volume
				: null;
			if (state != null)
				Console.WriteLine (field.Name + ": " + state);
		}
		// These are the labels drawn by OnGUI during the last frame.
		foreach (string label in GUI.labels)
			Console.WriteLine ("label: " + label);
		Console.WriteLine ("scene: " + Application.loadedLevelName + ", time scale: " + Time.timeScale);
	}
}
