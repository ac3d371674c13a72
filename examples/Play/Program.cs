// The start: a console host that does the Unity player's part for the game. It builds the six levels in
// build order (the objects that carry each level's scripts, and the few that the scripts need but cannot
// make themselves), runs the frames, and reads taps, drags and keys from standard input, a line each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns each line of standard input into frames or messages. Player.Start receives Build as the
/// callback that takes a level index. Run then dispatches every command, and most commands end with
/// at least one Player.Frame so the game's scripts react before the next line is read.
/// </summary>
static class Program
{
	// The level's script object, which the taps go to.
	static GameObject levelScript;

	static void Main()
	{
		// Float parsing in Frames, drag and Add, and the printing in Text, all use '.' as the
		// decimal mark whatever the machine's locale. The tests compare strings such as "(0.25,
		// -1.179, 0)" and depend on that.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Player.Start(Build);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Everything after '#' is dropped, and the rest is split on any whitespace with empty
			// pieces removed. For example, "  wait 1.5   # pause" becomes ["wait", "1.5"]. A blank
			// or note-only line gives an empty array and is skipped, which is why the tests'
			// indented multi-line scripts work.
			string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Only parse, index and cast errors become a "cannot read" line, and the loop goes on.
			// A bare "wait" throws IndexOutOfRangeException, and "tap car2 selectFun 99999999999"
			// overflows int.Parse. Any other exception ends the host.
			try
			{
				if (words.Length > 0)
					Run(words);
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException || e is InvalidCastException)
			{
				Console.WriteLine("cannot read: " + line.Trim());
			}
		}
	}

	/// <summary>
	/// Each case makes the object carrying that level's script, plus the few objects the script
	/// looks for. An index outside 0 to 5 makes nothing and leaves levelScript as it was.
	/// </summary>
	static void Build(int level)
	{
		switch (level)
		{
			case 0:
				levelScript = Make<MainMenu>("MainMenu");
				Make<Logo>("LogoObject");
				Make<BgSoundController>("BgSound");
				// These are four two-node paths on y = -1.2, with x running from 2i-9 to 2i-8, so
				// carPath1 spans -7 to -6 and carPath4 spans -1 to 0. Each iTweenPath registers
				// itself in Awake as it is attached. GetPath matches pathName only when asked, so
				// setting the name afterwards still works.
				for (int i = 1; i <= 4; i++)
				{
					iTweenPath path = new GameObject("carPath" + i).AddComponent<iTweenPath>();
					path.pathName = "carPath" + i;
					path.nodes.Add(new Vector3(2 * i - 9, -1.2f, 0));
					path.nodes.Add(new Vector3(2 * i - 8, -1.2f, 0));
				}
				break;
			case 1:
				levelScript = Make<Select>("Select");
				break;
			case 2:
				levelScript = Make<StoryBoard>("StoryBoard");
				break;
			case 3:
				levelScript = Make<WashingCar1>("WashingCar1");
				Make<CollisionScript>("weldingMac");
				// Three empty children, drop1 to drop3, go under dropObj. All of them sit at the
				// origin, since the parent setter keeps the world position.
				Transform drops = new GameObject("dropObj").transform;
				for (int i = 1; i <= 3; i++)
					new GameObject("drop" + i).transform.parent = drops;
				break;
			case 4:
				levelScript = Make<Decoration>("Decoration");
				// GetComponent finds the Decoration that Make attached. A game script is never
				// added by GetComponent, so this relies on Make having run first.
				levelScript.GetComponent<Decoration>().nice = new tk2dSpriteCollectionData();
				levelScript.GetComponent<Decoration>().nice2 = new tk2dSpriteCollectionData();
				break;
			case 5:
				levelScript = Make<FinalScene>("FinalScene");
				break;
		}
	}

	/// <summary>
	/// Returns the object, not the component. AddComponent first adds any RequireComponent types
	/// the object lacks, and Awake runs as the component is attached.
	/// </summary>
	static GameObject Make<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		return go;
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// Each frame stands for 1/30 s; see Frames.
				for (int i = Frames(words[1]); i > 0; i--)
					Player.Frame();
				break;
			case "tap":
				// The syntax is "tap name [method] [int]", and the method defaults to the name.
				// "tap playBtn" sends playBtn with a null value, while "tap car2 selectFun 2"
				// sends selectFun with a boxed 2.
				Tap(words[1], words.Length > 2 ? words[2] : words[1], words.Length > 3 ? int.Parse(words[3]) : null);
				break;
			case "drag":
				Drag(GameObject.Find(words[1]), new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0), words[4]);
				break;
			case "touch":
				// GameObject.Find makes a blank object for either name if it is absent.
				// GetComponent adds a blank Collider2D when the second object has none, because
				// Collider2D is an engine type.
				Player.Send(GameObject.Find(words[1]), "OnTriggerEnter2D", GameObject.Find(words[2]).GetComponent<Collider2D>());
				Player.Frame();
				break;
			case "key":
				Key(words[1]);
				break;
			case "add":
				Add(words[1], words[2], words.Skip(3).ToArray());
				break;
			case "click":
				// The remaining words are rejoined with single spaces so that button text
				// containing spaces can match. GUILayout.Button compares its text with
				// Player.clicked during the frame that follows.
				Player.clicked = string.Join(" ", words.Skip(1));
				Player.Frame();
				break;
			case "gui":
				foreach (string drawn in Player.gui)
					Console.WriteLine(drawn);
				break;
			case "show":
				Show(words[1]);
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	static int Frames(string seconds)
	{
		// Seconds are converted at 30 frames a second and rounded. For example, 1.5 gives 45
		// frames, 0.1 gives 3, and 0.034 gives 1.02, which rounds to 1. Zero or negative seconds
		// give a count the loops never run.
		return (int)Math.Round(float.Parse(seconds) * 30);
	}

	// A disabled tk2dButton keeps the tap from the game.
	static void Tap(string name, string method, object value)
	{
		// Player.Find does not create a placeholder, so a tap on a missing name simply goes
		// through. Only the object's first tk2dButton is checked, and the name serves only to
		// choose which button to test.
		tk2dButton button = Player.Find(name)?.GetComponents<tk2dButton>().FirstOrDefault();
		if (button != null && !button.enabled)
		{
			Console.WriteLine(name + " is disabled");
			return;
		}
		// The message always goes to the level's script object, never to the named object.
		levelScript.SendMessage(method, value);
		Player.Frame();
	}

	// Presses on the object where it stands, moves to the point and holds it there, then lets go.
	static void Drag(GameObject target, Vector3 to, string seconds)
	{
		// The press happens where the object already stands. That is followed by Frames(seconds)
		// drag frames, all at the target point, then the release, so "drag x 0 0 0.1" takes 3 + 2
		// = 5 frames.
		Mouse(target, "OnMouseDown", target.transform.position);
		for (int i = Frames(seconds); i > 0; i--)
			Mouse(target, "OnMouseDrag", to);
		Mouse(target, "OnMouseUp", to);
	}

	static void Mouse(GameObject target, string message, Vector3 at)
	{
		// The position is set before the message is sent so the handler can read it.
		// Camera.ScreenToWorldPoint returns its argument unchanged, so screen and world
		// coordinates agree.
		Input.mousePosition = at;
		Player.Send(target, message, null);
		Player.Frame();
	}

	static void Key(string name)
	{
		// The name must match a KeyCode member, for example "Escape". The key counts as held for
		// exactly one frame.
		if (!Enum.TryParse(name, out KeyCode key))
		{
			Console.WriteLine("unknown key " + name);
			return;
		}
		Input.held = key;
		Player.Frame();
		Input.held = KeyCode.None;
	}

	// Adds a game script and sets its public fields, as the editor would.
	static void Add(string name, string scriptName, string[] settings)
	{
		// The script type is looked up by its full name in the assembly that holds MainMenu, and
		// it must derive from MonoBehaviour.
		Type script = typeof(MainMenu).Assembly.GetType(scriptName);
		if (script == null || !script.IsSubclassOf(typeof(MonoBehaviour)))
		{
			Console.WriteLine("unknown script " + scriptName);
			return;
		}
		// An absent name gets a fresh object, so "add arrow ArrowEffect" works on an empty level.
		// Awake runs before any of the settings below are applied.
		Component added = GameObject.Find(name).AddComponent(script);
		// Each setting is split at its first '=' only, so a value may itself contain '='. A
		// setting without '=' throws at setting[1]. That is reported as "cannot read", but the
		// script stays added along with the fields set before it.
		foreach (string[] setting in settings.Select(setting => setting.Split('=', 2)))
		{
			FieldInfo field = script.GetField(setting[0]);
			if (field == null)
				Console.WriteLine("unknown field " + setting[0]);
			else
				field.SetValue(added, field.FieldType == typeof(GameObject) ? GameObject.Find(setting[1]) : Convert.ChangeType(setting[1], field.FieldType));
		}
	}

	static void Show(string name)
	{
		// Player.Find is used so that a missing object prints "no name" instead of being created
		// by the look-up.
		GameObject go = Player.Find(name);
		if (go == null)
		{
			Console.WriteLine("no " + name);
			return;
		}
		// The tests find these lines by the "name: " prefix and compare their leading part.
		string state = name + ": position " + Text(go.transform.position) + " rotation " + Text(go.transform.eulerAngles) + " scale " + Text(go.transform.localScale);
		foreach (tk2dSprite sprite in go.GetComponents<tk2dSprite>())
			state += (sprite.SpriteName == null ? "" : " sprite \"" + sprite.SpriteName + "\"") + " alpha " + Text(sprite.color.a) + " order " + sprite.SortingOrder;
		foreach (tk2dSpriteAnimator animator in go.GetComponents<tk2dSpriteAnimator>().Where(animator => animator.playing))
			state += " animating" + (animator.clip == null ? "" : " " + animator.clip);
		if (go.GetComponents<AudioSource>().Any(sound => sound.isPlaying))
			state += " sound playing";
		if (go.GetComponents<ParticleSystem>().Any(particles => particles.isPlaying))
			state += " particles playing";
		MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>();
		if (scripts.Length > 0)
			state += " scripts " + string.Join(", ", scripts.Select(script => script.GetType().Name + (script.enabled ? "" : " (disabled)")));
		Console.WriteLine(state);
	}

	static string Text(Vector3 v)
	{
		return "(" + Text(v.x) + ", " + Text(v.y) + ", " + Text(v.z) + ")";
	}

	static string Text(float value)
	{
		// The value is rounded to three decimals. Adding 0f turns -0 into 0, so "-0" never prints.
		// "0.###" drops trailing zeros: -1.17941 prints as -1.179, 1.99999 as 2, and 1.0 as 1.
		return ((float)Math.Round(value, 3) + 0f).ToString("0.###");
	}
}
