// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI and UnityScript.Lang): only the
// members the game's scripts call, plus what example/ needs to play the engine's part. Nothing
// is drawn and there is no physics; PlayerLoop.Frame plays one frame of the scene's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		// Every object of the scene, shown or hidden, in the order it was made.
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			all.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in types) AddComponent(type);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Component AddComponent (Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return all.Find(g => g.activeSelf && g.name == name);
		}

		public void SendMessage (string methodName, params object[] args)
		{
			// If no script has the method, nothing happens and nothing is printed; Unity by
			// default logs an error for a message that has no receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Call(methodName, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		class Routine {
			public IEnumerator steps;
			public float wait;
		}

		bool started;
		List<Routine> routines = new List<Routine>();

		// Calls a script's own method by name, as Unity does for Start, Update and messages; an
		// exception is printed and the frame goes on.
		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (method != null) method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.InnerException ?? e);
			}
		}

		internal void Begin ()
		{
			if (started) return;
			started = true;
			// Scripts written from UnityScript keep their set-up in Main.
			Call("Main");
			Call("Start");
		}

		internal void Tick ()
		{
			Routine[] waiting = routines.ToArray();
			Call("Update");
			// Here FixedUpdate runs once a frame, straight after Update, with the same deltaTime;
			// Unity runs it on its own fixed timestep, zero or more times a frame.
			Call("FixedUpdate");
			foreach (Routine routine in waiting)
			{
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0 && !Step(routine)) routines.Remove(routine);
			}
		}

		// Runs a coroutine up to its next yield; false once it has ended.
		static bool Step (Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			return true;
		}

		public void StartCoroutine (IEnumerator steps)
		{
			Routine routine = new Routine { steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		/// <summary>
		/// Only a GameObject can be passed here, since a Component fails the cast, whereas Unity's
		/// Destroy also removes a single component.
		/// </summary>
		public static void Destroy (Object target)
		{
			// A destroyed object leaves the scene: it is hidden for good and Find no longer sees it.
			((GameObject) target).SetActive(false);
		}
	}

	public static class PlayerLoop {

		// Plays one frame of the given seconds: set-up of new scripts, then Update, FixedUpdate
		// and their coroutines, for each enabled script on an active object.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] scripts = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();
			foreach (MonoBehaviour script in scripts) script.Begin();
			foreach (MonoBehaviour script in scripts) script.Tick();
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// localPosition is the same field as position in this stub, which has no parents; in Unity
		/// it is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Rotate (Vector3 angles)
		{
			// The angles are simply added to eulerAngles; Unity's Rotate turns by a rotation in
			// local space, so its eulerAngles need not be a plain sum.
			eulerAngles = eulerAngles + angles;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Collision {
	}

	public class Camera : Behaviour {
	}

	public struct RaycastHit {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		// Nothing is heard; the sound is printed.
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Console.WriteLine(gameObject.name + " plays sound " + clip.name);
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public int layer;
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		// The clip last faded in; nothing is animated.
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clipName]
		{
			get
			{
				// Any clip name gets a new state here, whereas Unity's indexer gives null for a
				// clip the Animation does not hold.
				if (!states.ContainsKey(clipName)) states[clipName] = new AnimationState();
				return states[clipName];
			}
		}

		public void CrossFade (string clipName)
		{
			playing = clipName;
		}
	}

	public class GUIElement : Behaviour {
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : GUIElement {
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition)
		{
			// Only pixelInset is tested here; Unity's HitTest also takes the object's place on the
			// screen into account.
			return pixelInset.Contains(screenPosition);
		}
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	public static class Input {
		// Set by the example for one frame: the touches on the screen and the key pressed down.
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf {

		public static int Min (int a, int b)
		{
			return Math.Min(a, b);
		}

		public static float Floor (float f)
		{
			return (float) Math.Floor(f);
		}

		public static int FloorToInt (float f)
		{
			return (int) Math.Floor(f);
		}
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed at 1280 by 720 here, where Unity reports the actual screen or window
		/// size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug {

		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application {
		// Set by Quit; the example stops playing.
		public static bool hasQuit;

		public static void OpenURL (string url)
		{
			Console.WriteLine("Opening " + url);
		}

		public static void Quit ()
		{
			hasQuit = true;
		}
	}

	public static class QualitySettings {
		static int level;

		public static void SetQualityLevel (int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		public static int GetQualityLevel ()
		{
			return level;
		}
	}

	public static class PlayerPrefs {
		// Saved values outlast the run in this file of the working folder, one "key<tab>value" a line.
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) values[line.Split('\t')[0]] = line.Split('\t')[1];
				return values;
			}
		}

		static void Set (string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		static string Get (string key)
		{
			string value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			int value;
			int.TryParse(Get(key), out value);
			return value;
		}

		public static float GetFloat (string key)
		{
			float value;
			float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat (string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteAll ()
		{
			Values.Clear();
			File.Delete(file);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityScript.Lang {

	public class Array {
		List<object> items = new List<object>();

		public void Add (object item)
		{
			items.Add(item);
		}

		// Concatenated, the array reads as its entries in order.
		public override string ToString ()
		{
			return string.Concat(items);
		}
	}
}
