// The example host: a console program that plays the Unity engine's and the Cardboard viewer's part
// for the scripts in src/. It builds each scene in code, as Unity would load it, runs the frame
// loop, and reads typed commands (look N, trigger, wait K), printing the scene after each one.
// Start: dotnet run --project example [-- ALERTS_URL]
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host {

	// RetrieveAlertsData's url in the Alerts scene, as the Inspector would set it.
	public static string url = "http://127.0.0.1:8000/alerts.csv";

	public static string scene;

	static string[] scenes = { "StartMenu", "Alerts", "StarMenu", "LiveAlerts" };

	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	// The prefab that CreateAlertObjects_Simple loads; its art is left blank.
	static Host() {
		GameObject supernova = new GameObject("Supernova");
		supernova.tag = "AlertObject";
		supernova.AddComponent<SphereCollider>();
		supernova.AddComponent<ObjectDetails>();
		Resources.Add("GameObjects/AlertObjects/Supernova", supernova);
	}

	public static void Main(string[] args) {
		if (args.Length > 0) {
			url = args[0];
		}
		Load("StartMenu");
		Print();
		string command;
		while ((command = System.Console.ReadLine()) != null) {
			string[] words = command.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			GameObject[] objects = Object.FindObjectsOfType<GameObject>();
			int number;
			if (words.Length != 2 || !int.TryParse(words[1], out number)) {
				number = -1;
			}
			if (words[0] == "look" && number >= 0 && number < objects.Length) {
				Look(objects[number]);
			}
			else if (words.Length == 1 && words[0] == "trigger") {
				Trigger();
			}
			else if (words[0] == "wait" && number >= 0) {
				for (int k = number; k > 0; k--) {
					Frame();
				}
			}
			else {
				System.Console.WriteLine("Commands: look N, trigger, wait K");
			}
			Print();
		}
	}

	// Clears the scene, builds the named one and runs its first frame.
	public static void Load(string name) {
		foreach (GameObject old in Object.FindObjectsOfType<GameObject>()) {
			Object.Destroy(old);
		}
		scene = Application.loadedLevelName = name;
		GameObject camera = Make("Main Camera", 0, 0, 0, 0);
		camera.tag = "MainCamera";
		if (name == "StartMenu") {
			StartButtonScript start = Make("Start", -4, 0, 10, 1.5f).AddComponent<StartButtonScript>();
			start.nextLevelName = "Alerts";
			start.objectLabel = Make("StartLabel", -4, -2.5f, 10, 0);
			StartButtonScript stars = Make("Stars", 0, 0, 10, 1.5f).AddComponent<StartButtonScript>();
			stars.nextLevelName = "StarMenu";
			stars.objectLabel = Make("StarsLabel", 0, -2.5f, 10, 0);
			HelpButtonScript help = Make("Help", 4, 0, 10, 1.5f).AddComponent<HelpButtonScript>();
			help.objectLabel = Make("HelpLabel", 4, -2.5f, 10, 0);
			help.helpCanvas = Make("HelpCanvas", 0, 4, 10, 0).AddComponent<Canvas>();
			start.transform.localScale = stars.transform.localScale = help.transform.localScale = new Vector3(3, 3, 0);
		}
		else if (name == "Alerts") {
			camera.AddComponent<RetrieveAlertsData>().url = url;
			Make("Yes", -3, 0, 10, 1.5f);
			Make("No", 3, 0, 10, 1.5f);
		}
		else if (name == "StarMenu") {
			camera.AddComponent<StarMenuLinks>();
			Make("LiveAlerts", -3, 0, 10, 1.5f);
			Make("StartMenu", 3, 0, 10, 1.5f);
		}
		else {
			Make("Player", 0, 0, 0, 0);
			camera.AddComponent<GaiaObjects>();
			Make("AlertObjectNameText", 0, -2, 5, 0).AddComponent<Text>();
			Make("AlertObjectType", 0, -2.5f, 5, 0).AddComponent<Text>();
			Make("AlertObjectComments", 0, -3, 5, 0).AddComponent<Text>();
			Make("AlertCommentsBox", 0, -2.5f, 5, 0).AddComponent<Image>();
			Make("AlertObjects", 0, 0, 0, 0).AddComponent<CreateAlertObjects_Simple>();
			GameObject sky = Make("Sky", 0, 0, 0, 0);
			sky.AddComponent<MeshFilter>().mesh = new Mesh { triangles = new[] { 0, 1, 2, 0, 2, 3 } };
			sky.AddComponent<Inverter>();
			GameObject menu = Make("Menu", 0, -5, 5, 1);
			menu.AddComponent<MainMenuButtonScript>();
			menu.transform.localScale = new Vector3(2, 2, 0);
		}
		Frame();
	}

	static GameObject Make(string name, float x, float y, float z, float colliderRadius) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		if (colliderRadius > 0) {
			made.AddComponent<SphereCollider>().radius = colliderRadius;
		}
		return made;
	}

	// One frame: Start once on each behaviour that has not started, then Update on each, both
	// private and called by name, as Unity does. Then the trigger is released and a level that
	// was asked for is loaded.
	public static void Frame() {
		MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in behaviours) {
			if (started.Add(behaviour)) {
				Call(behaviour, "Start");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours) {
			Call(behaviour, "Update");
		}
		Cardboard.SDK.Triggered = false;
		if (Application.loadedLevelName == scene) {
			return;
		}
		if (scenes.Contains(Application.loadedLevelName)) {
			Load(Application.loadedLevelName);
		}
		else {
			System.Console.WriteLine("Level '" + Application.loadedLevelName + "' is not in the build");
			Application.loadedLevelName = scene;
		}
	}

	static void Call(MonoBehaviour behaviour, string method) {
		MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (found != null) {
			found.Invoke(behaviour, null);
		}
	}

	// Turns the Main Camera toward the target, as the viewer's gaze does, and runs a frame.
	public static void Look(GameObject target) {
		Transform camera = GameObject.Find("Main Camera").transform;
		camera.rotation = Quaternion.LookRotation(target.transform.position - camera.position);
		Frame();
	}

	// Pulls the viewer's trigger for one frame.
	public static void Trigger() {
		Cardboard.SDK.Triggered = true;
		Frame();
	}

	static void Print() {
		System.Console.WriteLine("Scene " + scene + ":");
		GameObject[] objects = Object.FindObjectsOfType<GameObject>();
		for (int i = 0; i < objects.Length; i++) {
			GameObject shown = objects[i];
			string line = i + " " + shown.name + " at " + shown.transform.position + " scale " + shown.transform.localScale;
			if (shown.GetComponent<Text>() != null) {
				line += " text \"" + shown.GetComponent<Text>().text + "\"";
			}
			Behaviour panel = shown.GetComponent<Canvas>() ?? (Behaviour)shown.GetComponent<Image>();
			if (panel != null) {
				line += panel.enabled ? " enabled" : " disabled";
			}
			if (shown.GetComponent<MeshFilter>() != null) {
				line += " triangles " + string.Join(",", shown.GetComponent<MeshFilter>().mesh.triangles);
			}
			System.Console.WriteLine(line);
		}
	}
}
