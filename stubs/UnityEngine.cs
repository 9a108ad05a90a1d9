// A plain stand-in for the Unity engine, which this machine lacks (a whole engine is not rebuilt):
// only the members that the scripts in src/ and the example host call, named as Unity names them.
// The host builds the scenes, runs the frame loop and swaps in the level that LoadLevel asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;

namespace UnityEngine {

	public class Object {

		public string name;

		// The objects of the loaded scene, in the order they were made.
		internal static List<GameObject> scene = new List<GameObject>();

		// Copies a GameObject with a copy of each component, into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj) {
			scene.Remove(obj as GameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		// Runs the routine to its end at once: a WWW that it yields has already finished.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return scene.FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Transform {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Objects have no parent here, so the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {

		System.Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; } }

		// For the host: the rotation that turns forward to the given direction, with Y up.
		public static Quaternion LookRotation(Vector3 forward) {
			float length = MathF.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / length), 0) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v) {
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf {

		public const float PI = MathF.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Sin(float f) { return MathF.Sin(f); }

		public static float Cos(float f) { return MathF.Cos(f); }
	}

	public struct Ray {

		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Collider collider;
	}

	public class Collider : Component { }

	public class SphereCollider : Collider {

		public float radius = 0.5f;
	}

	public static class Physics {

		// True with the nearest collider of the scene that the ray meets in front of its origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			Vector3 direction = ray.direction * (1 / MathF.Sqrt(Dot(ray.direction, ray.direction)));
			float nearest = float.MaxValue;
			foreach (SphereCollider sphere in Object.FindObjectsOfType<SphereCollider>()) {
				Vector3 toCentre = sphere.transform.position - ray.origin;
				float along = Dot(toCentre, direction);
				// NaN where the ray misses the sphere, so the test below fails.
				float distance = along - MathF.Sqrt(sphere.radius * sphere.radius - Dot(toCentre, toCentre) + along * along);
				if (distance >= 0 && distance < nearest) {
					nearest = distance;
					hitInfo.collider = sphere;
				}
			}
			return hitInfo.collider != null;
		}

		static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static string GetString(string key) {
			return prefs.GetValueOrDefault(key, "");
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}
	}

	public static class Resources {

		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// For the host: puts an asset under a path, as a prefab under a Resources folder would be.
		// An asset is not part of the scene.
		public static void Add(string path, GameObject asset) {
			Object.scene.Remove(asset);
			assets[path] = asset;
		}

		public static Object Load(string path) {
			return assets.GetValueOrDefault(path);
		}
	}

	public static class Debug {

		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {

		// The level last asked for: the host swaps to it after the frame.
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
	}

	public class WWW {

		public string text = "";
		public string error;

		// Downloads before it returns; a failed download leaves text empty and sets error, as Unity's WWW does.
		public WWW(string url) {
			try {
				text = new HttpClient().GetStringAsync(url).Result;
			}
			catch (Exception e) {
				error = url + ": " + e.GetBaseException().Message;
			}
		}
	}

	public class Mesh {

		public int[] triangles;
	}

	public class MeshFilter : Component {

		public Mesh mesh;
	}

	public class Canvas : Behaviour { }

	public class Animator : Behaviour { }
}

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text;
	}

	public class Image : Behaviour { }
}
