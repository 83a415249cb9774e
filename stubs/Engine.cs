// Plain stand-ins for the Unity engine and the Vuforia SDK.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public class TooltipAttribute (string tooltip) : Attribute { }
	public class Object {
		public static List<Object> scene = [];
		public Object () => scene.Add (this);
		public static Object FindObjectOfType (Type type) => scene.Find (type.IsInstanceOfType);
		public static implicit operator bool (Object o) => o is not null;
	}
	public class GameObject (string name) : Object {
		public string name = name;
		public Transform transform = new ();
		List<Object> components = [];
		/// <summary>
		/// Throws when no object has the name, whereas Unity's GameObject.Find returns null.
		/// </summary>
		public static GameObject Find (string name) => scene.OfType<GameObject> ().First (o => o.name == name);
		public T AddComponent<T> () where T : Object, new () { T c = new (); components.Add (c); return c; }
		public T GetComponentInChildren<T> () => components.OfType<T> ().First ();
	}
	public class MonoBehaviour : Object {
		List<IEnumerator> coroutines = [];
		/// <summary>
		/// Only non-public instance methods are found, and a missing one throws; Unity's
		/// SendMessage also reaches public methods and by default only logs an error when no
		/// receiver exists.
		/// </summary>
		public void SendMessage (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (this, null);
		public void StartCoroutine (IEnumerator routine) { if (routine.MoveNext ()) coroutines.Add (routine); }
		public void StopAllCoroutines () => coroutines.Clear ();
		public void ResumeCoroutines () => coroutines.RemoveAll (c => Time.time >= ((WaitForSeconds)c.Current).until && !c.MoveNext ());
	}
	public class WaitForSeconds (float seconds) { public float until = Time.time + seconds; }
	/// <summary>
	/// position just returns localPosition, while Unity's gives the world position including
	/// parents.
	/// </summary>
	public class Transform { public Vector3 localPosition; public Quaternion localRotation; public Vector3 position => localPosition; }
	public class Material { public Vector2 mainTextureOffset; }
	public class AnimationCurve (Func<float, float> curve) { public float Evaluate (float time) => curve (time); }
	public class Playable : Object { public bool isPlaying; public void Play () => isPlaying = true; public void Stop () => isPlaying = false; }
	public class AudioSource : Playable { public float volume; }
	public class ParticleSystem : Playable { }
	public record struct Vector2 (float x, float y);
	public record struct Vector3 (float x, float y, float z);
	public record struct Quaternion (Vector3 eulerAngles) { public static Quaternion Euler (float x, float y, float z) => new (new (x, y, z)); }
	public static class Mathf {
		public static float Repeat (float t, float length) => t - MathF.Floor (t / length) * length;
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}
	public static class Time { public static float time; }
	public static class Application { public static bool quitting; public static void Quit () => quitting = true; }
}
namespace UnityEngine.UI {
	public class Text { public string text; }
	public class Slider { public float value; }
}
namespace Vuforia {
	public class CameraDevice {
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO }
		public static CameraDevice Instance = new ();
		public bool torch; public FocusMode focusMode; public Image.PIXEL_FORMAT frameFormat;
		public void SetFlashTorchMode (bool on) => torch = on;
		public void SetFocusMode (FocusMode mode) => focusMode = mode;
		public void SetFrameFormat (Image.PIXEL_FORMAT format, bool enabled) => frameFormat = format;
	}
	public class Image { public enum PIXEL_FORMAT { UNKNOWN_FORMAT, RGB888 } }
	public class QCARBehaviour : UnityEngine.MonoBehaviour {
		Action trackablesUpdated;
		public void RegisterTrackablesUpdatedCallback (Action callback) => trackablesUpdated += callback;
		void Update () => trackablesUpdated?.Invoke ();
	}
}
