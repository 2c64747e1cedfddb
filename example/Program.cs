// The start: does the engine's part. It builds the scenes and the window prefabs, creates the
// GameManager, then runs the frames and passes on the typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	const string Help = "commands: frames N | key NAME | send OBJECT MESSAGE [true|false|TEXT] | tilt X | show OBJECT";

	/// <summary>
	/// Sets the position after parenting, as a world position rather than an offset: Mount1 at (10,
	/// 4, -8) under the bus at (10, 0, 0) stays at world (10, 4, -8).
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, Vector3 at = default(Vector3), string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = at;
		return g;
	}

	/// <summary>
	/// Returns only the new component; callers reach its object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Loops and plays with no clip, so SoundManager.StopLoopedSound, which stops only sources that
	/// loop and play, finds it.
	/// </summary>
	static void Looped(GameObject g) {
		AudioSource source = g.AddComponent<AudioSource>();
		source.loop = source.isPlaying = true;
	}

	/// <summary>
	/// Makes a root with one child button holding T; setup gets the button and the root to wire
	/// their fields.
	/// </summary>
	static GameObject Window<T>(string name, string button, Action<T, GameObject> setup) where T : Component {
		GameObject window = Obj(name);
		setup(Add<T>(button, window), window);
		return window;
	}

	/// <summary>
	/// Builds one level scene; n scales the crowd to 3·n people.
	/// </summary>
	static void Level(int n) {
		GameObject bike = Obj("Bike", tag: "BIKE");
		bike.AddComponent<BikeControl>();
		Looped(bike);
		GameObject cam = Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		BikeCamera bikeCamera = cam.AddComponent<BikeCamera>();
		bikeCamera.target = bike.transform;
		bikeCamera.cameraSwitchView = new[] { Obj("View1", bike, new Vector3(0, 2, 1)).transform, Obj("View2", bike, new Vector3(2, 1, -1)).transform };
		cam.AddComponent<MotionBlur>();
		Looped(cam);
		cam.AddComponent<SmoothFollow>();

		GameObject bus = Obj("Vehicle", null, new Vector3(10, 0, 0), "VEHICLE");
		Vehicle vehicle = bus.AddComponent<Vehicle>();
		vehicle.cameraTransform1 = Obj("Mount1", bus, new Vector3(10, 4, -8)).transform;
		vehicle.cameraTransform2 = Obj("Mount2", bus, new Vector3(10, 3, 2)).transform;
		vehicle.cameraTransform3 = Obj("Mount3", bus, new Vector3(11, 6, 0)).transform;
		vehicle.cameraTarget = Obj("CameraTarget", bus, new Vector3(10, 1, 0)).transform;
		Obj("BusGate", bus, new Vector3(12, 0, 0));
		// Puts them in a row at x 12 and z = 1 + i: level 1 gives Person1 to Person3 at z 2 to 4.
		for (int i = 1; i <= 3 * n; i++) {
			GameObject person = Obj("Person" + i, null, new Vector3(12, 0, 1 + i));
			person.AddComponent<MovePerson>();
			person.AddComponent<Animation>();
		}

		Add<UILabel>("Timer").gameObject.AddComponent<Timer>();
		Add<UILabel>("LevelCount").gameObject.AddComponent<levelCount>();
		Add<UILabel>("Speed").gameObject.AddComponent<KilometerCount>();
		GameObject[] controls = new[] { "Up", "Down", "Left", "Right", "Boost", "Camera" }
			.Select(name => { var b = Add<ButtonControl>(name); b.buttonType = name.ToLower(); return b.gameObject; }).ToArray();
		ButtonSound sound = Add<ButtonSound>("Sound");
		sound.spriteOn = Add<UISprite>("SoundOn", sound.gameObject);
		sound.spriteOff = Add<UISprite>("SoundOff", sound.gameObject);
		Add<ButtonSwitchCamera>("SwitchCamera");

		GameObject window = Obj("WindowControl");
		WindowControl control = window.AddComponent<WindowControl>();
		control.buttons = controls;
		// This is index-aligned with controls: only Left and Right (entries 2 and 3) are true.
		control.buttonTypeIsTilt = new[] { false, false, true, true, false, false };
		foreach (string name in new[] { "Tilt", "Buttons" }) {
			ButtonControlType type = Add<ButtonControlType>(name, window);
			type.parentWindow = window;
			type.buttonType = name.ToLower();
		}
	}

	// Resets the engine, registers the scenes and prefabs and creates the GameManager.
	public static void Setup() {
		// Reset also clears Host.scenes, so registering must come after it.
		Host.Reset();
		Host.scenes["Loading"] = () => Obj("Loading", tag: "LOADING");
		Host.scenes["MainMenu"] = () => {
			GameObject tractor = Obj("rotatingTractor");
			foreach (string part in new[] { "body", "Whl RL", "Whl RR", "Whl FL", "Whl FR" }) Add<Renderer>(part, tractor);
		};
		Host.scenes["Level001"] = () => Level(1);
		Host.scenes["Level002"] = () => Level(2);

		// Awake for anything added inside Build waits until the action ends, so the fields set by
		// the setup delegates and GameManager.prefabs are in place first.
		Host.Build(() => {
			var prefabs = new Prefabs();
			// It is built first because the main menu's Play button names it as nextWindow; it has
			// no Prefabs field.
			GameObject selection = Window<ButtonNextLevel>("WindowLevelSelection", "Start", (b, w) => w.AddComponent<WindowLevelSelection>());
			prefabs.windowMainMenu = Window<ButtonNext>("WindowMainMenu", "Play", (b, w) => { b.parentWindow = w; b.nextWindow = selection; });
			prefabs.windowPreClose = Window<ButtonNext>("WindowPreClose", "Resume", (b, w) => {
				b.parentWindow = w;
				Add<ButtonRateMe>("Rate", w).parentWindow = w;
			});
			prefabs.windowVictory = Window<ButtonNextLevel>("WindowVictory", "Next", (b, w) => w.AddComponent<WindowVictory>());
			prefabs.windowEndGame = Window<ButtonNextLevel>("WindowEndGame", "Menu", (b, w) => { });
			prefabs.windowFailure = Window<ButtonNextLevel>("WindowFailure", "Retry", (b, w) => w.AddComponent<WindowFailure>());
			prefabs.popUpRateMe = Window<ButtonRateMe>("PopUpRateMe", "RateMe", (b, w) => {
				b.parentWindow = w;
				b.spriteTextOne = Add<UISprite>("TextOne", b.gameObject);
				b.spriteTextTwo = Add<UISprite>("TextTwo", b.gameObject);
			});
			// Host.Prefab takes these out of Host.objects and the pending Awake list, so they stay
			// out of play until instantiated.
			foreach (GameObject prefab in new[] { selection, prefabs.windowMainMenu, prefabs.windowPreClose, prefabs.windowVictory,
					prefabs.windowEndGame, prefabs.windowFailure, prefabs.popUpRateMe }) Host.Prefab(prefab);
			new GameObject("GameManager").AddComponent<GameManager>().prefabs = prefabs;
		});
	}

	/// <summary>
	/// Words are split on single spaces; a missing word or a bad number throws, and Main prints the
	/// error.
	/// </summary>
	public static void Run(string line) {
		string[] w = line.Trim().Split(' ');
		switch (w[0]) {
			case "frames":
				for (int i = int.Parse(w[1]); i > 0; i--) Host.Frame();
				break;
			case "key":
				// The key is down for this one frame; NAME must match a KeyCode member exactly.
				Host.Frame((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "send":
				// No fourth word sends null; "true" or "false", in any letter case, sends a bool;
				// any other word is sent as a string, and later words are dropped. Find sees only
				// active objects.
				object arg = w.Length < 4 ? null : bool.TryParse(w[3], out bool b) ? b : (object)w[3];
				(GameObject.Find(w[1]) ?? throw new ArgumentException("no active object " + w[1])).SendMessage(w[2], arg);
				break;
			case "tilt":
				// Only x is set, parsed with the invariant culture; it holds until the next tilt.
				Input.acceleration = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 0, 0);
				break;
			case "show":
				// Takes the rest of the line after "show ", so Main Camera works; inactive objects
				// are found, prefabs are not, and no match throws.
				Show(Host.objects.First(g => g.name == line.Trim().Substring(5)));
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	/// <summary>
	/// Skip(1) drops the Transform, which is always component 0; array fields print joined by
	/// spaces.
	/// </summary>
	static void Show(GameObject g) {
		Transform t = g.transform;
		Console.WriteLine("{0}: active {1}, position {2}, rotation {3}, parent {4}", g.name, g.activeInHierarchy, t.position, t.rotation, t.parent);
		foreach (Component c in g.GetComponents(typeof(Component)).Skip(1)) {
			// Leaves out gameObject and name but keeps Behaviour's enabled.
			var fields = c.GetType().GetFields().Where(f => !f.IsStatic && f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object)).Select(f => f.Name + "=" + (f.GetValue(c) is Array a ? string.Join(" ", a.Cast<object>()) : f.GetValue(c)));
			Console.WriteLine("  {0}: {1}", c.GetType().Name, string.Join(", ", fields));
		}
	}

	/// <summary>
	/// Prints the status after each command: the top state's type ("-" while there is no state
	/// manager), the time scale, the active root windows and pop-ups, and the labels.
	/// </summary>
	static void Print() {
		StateManager states = GameManager.Instance.stateManager;
		var windows = Host.objects.Where(g => g.transform.parent == null && g.activeInHierarchy && (g.name.StartsWith("Window") || g.name.StartsWith("PopUp")));
		var labels = UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Select(l => l + " \"" + ((UILabel)l).text + "\"");
		Console.WriteLine("[{0}] timeScale {1}; windows: {2}; labels: {3}", states == null ? "-" : states.GetCurrentState().GetType().Name,
			Time.timeScale, string.Join(", ", windows), string.Join(", ", labels));
	}

	/// <summary>
	/// Each line runs, then the status prints even if the command failed.
	/// </summary>
	public static void Main() {
		Setup();
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			Print();
		}
	}
}
