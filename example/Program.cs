// Plays the engine's part: builds the scene, then does what each typed line asks.
using System.Linq;
using System.Reflection;
using UnityEngine;

Scene scene = new Scene ();
System.Console.WriteLine (scene.Show ());
string line;
// ReadLine gives null at the end of input, which ends the loop; each line is echoed before its
// answer.
while ((line = System.Console.ReadLine ()) != null) {
	System.Console.WriteLine ("> " + line);
	System.Console.WriteLine (scene.Do (line));
}

public class Scene {
	MainMenuUI menu;
	GameObject vehicle, obstacle, cam;
	Transform turning;
	/// <summary>
	/// The objects made by the last LoadLevel, which the next load destroys; empty until the first
	/// load.
	/// </summary>
	GameObject[] level = { };

	public Scene () {
		// All is static, so it is cleared first to keep a new Scene free of objects from an
		// earlier one.
		GameObject.All.Clear ();
		menu = new GameObject ("Menu").AddComponent<MainMenuUI> ();
		menu.mainMenu = new GameObject ("main menu");
		menu.levelSelection = new GameObject ("level selection");
		menu.exitDial = new GameObject ("exit dialog");
		menu.rateUsDial = new GameObject ("rate-us dialog");
		menu.HelpScreen = new GameObject ("help screen");
		// GameTests expects the daily reminder to carry one of these two texts.
		new GameObject ("Notifications").AddComponent<NotificationScript> ().Notifications = new [] { "The road is blocked!", "Come and clear it." };
		LoadLevel ();
	}

	// As when a scene loads: Awake and Start go to every new object, then a frame runs.
	void LoadLevel () {
		foreach (GameObject g in level) {
			GameObject.Destroy (g);
		}
		// On the first load, before is 0, so level takes every object, including the menu and
		// notification ones, and they get Awake and Start too; later loads take only the objects
		// made below.
		int before = level.Length == 0 ? 0 : GameObject.All.Count;
		new GameObject ("GameLogic").AddComponent<GameLogic> ();
		new GameObject ("Fader").AddComponent<Fader> ();
		cam = new GameObject ("Camera");
		cam.AddComponent<RCCCamManager> ();
		cam.AddComponent<RCCCarCamera> ();
		obstacle = new GameObject ("Obstacle");
		obstacle.AddComponent<Rigidbody> ();
		RoadClean road = obstacle.AddComponent<RoadClean> ();
		road.rccCam = cam;
		// Each point sits at (n, 20, -30), e.g. (5, 20, -30) for level 5.
		road.level3Cam = CameraPoint (3);
		road.level5Cam = CameraPoint (5);
		road.level6Cam = CameraPoint (6);
		vehicle = new GameObject ("Vehicle");
		vehicle.AddComponent<Rigidbody> ();
		vehicle.AddComponent<PlayerTaskManager> ();
		turning = new GameObject ("Turning").AddComponent<Rotation> ().transform;
		new GameObject ("DummyHurdle");
		foreach (string tag in new [] { "Road", "Terrain", "Receive", "Finish" }) {
			// One tagged object with a Collider per tag, so that Do can find it by tag for
			// collide, leave and trigger lines.
			new GameObject (tag) { tag = tag }.AddComponent<Collider> ();
		}
		level = GameObject.All.Skip (before).ToArray ();
		foreach (string message in new [] { "Awake", "Start" }) {
			foreach (GameObject g in level) {
				g.SendMessage (message);
			}
		}
		MonoBehaviour.Step (0.1f);
	}

	Transform CameraPoint (int levelNumber) {
		Transform point = new GameObject ("Level " + levelNumber + " camera").transform;
		point.position = new Vector3 (levelNumber, 20, -30);
		return point;
	}

	// Does one line, runs one frame, and tells what a player would see.
	public string Do (string line) {
		// The trailing space makes Split give at least two words, so words[1] exists even for
		// one-word lines: "Play" gives "Play" and "", and "wait 3" gives "wait", "3" and "".
		string[] words = (line + " ").Split (' ');
		GameObject other = GameObject.All.Find (g => g.tag == words[1]);
		if (line == "escape") {
			// The key counts as held only for the frame run below, because it is set back to None
			// after that frame.
			Input.held = KeyCode.Escape;
		} else if (words[0] == "wait" && int.TryParse (words[1], out int n)) {
			// Ten 0.1 s frames per second asked for; "wait 3" runs 30 frames, and the frame after
			// the branches makes 31.
			for (int i = 0; i < n * 10; i++) {
				MonoBehaviour.Step (0.1f);
			}
		} else if (words[0] == "level" && int.TryParse (words[1], out n)) {
			// Set before LoadLevel so that it is in place when the new objects get Awake and
			// Start.
			Preferences.Instance.Level = n;
			LoadLevel ();
		} else if ((words[0] == "collide" || words[0] == "leave") && other != null) {
			obstacle.SendMessage (words[0] == "collide" ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = other });
		} else if (words[0] == "trigger" && other != null) {
			vehicle.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
		} else if (typeof (MainMenuUI).GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is MethodInfo button) {
			button.Invoke (menu, null);
		} else {
			// Unknown lines return at once, so no frame runs.
			return "Not known: " + line;
		}
		MonoBehaviour.Step (0.1f);
		Input.held = KeyCode.None;
		return Show ();
	}

	public string Show () {
		Preferences p = Preferences.Instance;
		GameManager gm = GameManager.Instance;
		GameObject[] panels = { menu.mainMenu, menu.levelSelection, menu.exitDial, menu.rateUsDial, menu.HelpScreen };
		// Only active panels are listed, in array order; the car camera reads "on" if either
		// camera component is enabled.
		return "Shown: " + string.Join (", ", panels.Where (g => g.activeSelf).Select (g => g.name))
			+ $"\nLevel {p.Level}, LevelUnlock {p.LevelUnlock}, RateUs {p.RateUs}, isRate {p.isRate}, RemoveAds {p.RemoveAds}"
			+ $"\nisActive {gm.isActive}, isPlaced {gm.isPlaced}, isClean {gm.isClean}, isLevelComplete {gm.isLevelComplete}; fader {Fader.Instance.alpha:0.0}"
			+ $"\nobstacle mass {obstacle.GetComponent<Rigidbody> ().mass}; vehicle {vehicle.GetComponent<Rigidbody> ().constraints}"
			+ $"\ncamera at {cam.transform.position}, car camera {(cam.GetComponent<RCCCamManager> ().enabled || cam.GetComponent<RCCCarCamera> ().enabled ? "on" : "off")}; DummyHurdle {(GameObject.Find ("DummyHurdle") != null ? "there" : "gone")}; turned {turning.rotation.eulerAngles.y:0.00}";
	}
}
