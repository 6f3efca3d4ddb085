// Stand-in for the Unity engine, which cannot be had here: not Unity, only the members the game's
// scripts call, plus Player, a plain frame loop that a host drives. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		
		/// <summary>
		/// Takes only a GameObject, copies its parts shallowly and leaves the copy active; Unity's
		/// Instantiate takes any Object, copies the whole hierarchy with its active state and
		/// points references inside it at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = prefab.transform.localScale;
			foreach(Component part in prefab.parts.Skip(1))
			{
				Component c = (Component)part.MemberwiseClone();
				c.gameObject = copy;
				if(c is Renderer r) { r.material = (Material)r.material.MemberwiseClone(); }
				copy.parts.Add(c);
			}
			Player.scene.Add(copy);
			return copy;
		}
		
		public static void Destroy(Object obj, float t = 0) {
			Player.doomed.Add(((GameObject)obj, Player.time + t));
		}
	}
	
	public class GameObject : Object {
		internal List<Component> parts = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}
		
		public Transform transform { get { return (Transform)parts[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		
		public T GetComponent<T>() where T : Component { return parts.OfType<T>().FirstOrDefault(); }
		
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			parts.Add(c);
			return c;
		}
		
		public void SetActive(bool value) { activeSelf = value; }
		
		public static GameObject Find(string name) {
			return Player.scene.Find(g => g.activeSelf && g.name == name);
		}
		
		/// <summary>
		/// A message no script handles is skipped silently; Unity by default logs an error when
		/// there is no receiver.
		/// </summary>
		public void SendMessage(string method) {
			foreach(MonoBehaviour b in parts.OfType<MonoBehaviour>().ToArray())
			{
				b.Call(method);
			}
		}
	}
	
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}
	
	public class MonoBehaviour : Component {
		internal bool started;
		
		public void StartCoroutine(IEnumerator routine) { Player.Resume(this, routine); }
		
		internal void Call(string method) {
			GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, null);
		}
	}
	
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}
	
	public class Renderer : Component {
		public Material material = new Material();
	}
	
	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}
	
	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// Stays true until Stop is called; in Unity it turns false when a clip that does not loop
		/// ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
	
	public class TextMesh : Component {
		public string text;
	}
	
	public class Texture : Object { }
	
	public class AudioClip : Object { }
	
	public struct Vector3 {
		public float x, y, z;
		
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		
		public static float Distance(Vector3 a, Vector3 b) {
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}
	
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}
	
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	
	public static class Time {
		public static float deltaTime { get; internal set; }
	}
	
	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
	
	public static class Application {
		public static void LoadLevel(int index) {
			Player.scene.Clear();
			Player.routines.Clear();
			Player.doomed.Clear();
			Player.levels[index]();
		}
	}
	
	/// <summary>
	/// The player loop, the part a host drives: levels it registers, frames and clicks.
	/// </summary>
	public static class Player {
		public static List<Action> levels = new List<Action>();
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		internal static List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
		internal static double time;
		
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if(routine.MoveNext())
			{
				// Any yield other than WaitForSeconds is due at once, so a routine started in
				// Update resumes within the same Frame; Unity resumes yield null on the next
				// frame.
				routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}
		
		static void StartScripts() {
			foreach(GameObject g in scene.ToArray())
			{
				foreach(MonoBehaviour b in g.parts.OfType<MonoBehaviour>().Where(b => g.activeSelf && !b.started).ToArray())
				{
					b.started = true;
					b.Call("Start");
				}
			}
		}
		
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			StartScripts();
			foreach(GameObject g in scene.ToArray())
			{
				if(g.activeSelf) { g.SendMessage("Update"); }
			}
			foreach(var r in routines.Where(r => r.at <= time + 1e-4).ToArray())
			{
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			foreach(var d in doomed.Where(d => d.at <= time + 1e-4).ToArray())
			{
				doomed.Remove(d);
				scene.Remove(d.obj);
				routines.RemoveAll(r => r.owner.gameObject == d.obj);
			}
		}
		
		/// <summary>
		/// Mouse down and up on the active object of that name; false when there is none.
		/// </summary>
		public static bool Click(string name) {
			StartScripts();
			GameObject g = GameObject.Find(name);
			if(g == null) { return false; }
			g.SendMessage("OnMouseDown");
			g.SendMessage("OnMouseUp");
			return true;
		}
	}
}
