/*
 * Drives the AR scene from console commands instead of a device. It builds the camera and volcano
 * objects, injects the scene references into Manager's private fields, and sends Start to Manager
 * and then to ARSetups. It then prints one status line per command line. Simulated time moves only
 * on wait commands, in 0.02-second steps. Each step runs Manager's FixedUpdate, then its due
 * coroutines, then the tracker's Update.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public static class Player {
	public static void Main () {
		GameObject.scene.Clear ();
		var device = CameraDevice.Instance = new ();
		Time.time = 0;
		Application.quitting = false;
		var mainCamera = new GameObject ("ARCamera");
		var qcar = mainCamera.AddComponent<QCARBehaviour> ();
		var arSetups = mainCamera.AddComponent<ARSetups> ();
		arSetups.focusMode = CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO;
		arSetups.pixelFormat = Image.PIXEL_FORMAT.RGB888;
		var vulcano = new GameObject ("Vulcano");
		var particles = vulcano.AddComponent<ParticleSystem> ();
		var eruptionSound = vulcano.AddComponent<AudioSource> ();
		var manager = new Manager ();
		// Each property name must match a non-public instance field of Manager, or GetField
		// returns null. The sun curve |2t−1| gives 1 at t = 0 and t = 1, and 0 at t = 0.5.
		var fields = new { mainCamera, sunGizmo = new Transform (), sun = new Transform { localPosition = new (0, 10, 0) }, sunMaterial = new Material (),
			sunHeight = new AnimationCurve (t => Math.Abs (2 * t - 1)), windSound = new AudioSource (), timeDisplay = new Text (), timeSlider = new Slider () };
		foreach (var field in fields.GetType ().GetProperties ())
			typeof (Manager).GetField (field.Name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (manager, field.GetValue (fields));
		manager.SendMessage ("Start");
		arSetups.SendMessage ("Start");
		// Starting from an empty line makes the first pass print the state right after Start. The
		// loop ends at end of input or once Application.quitting is set, after that line's status
		// is printed.
		for (var line = ""; line != null && !Application.quitting; line = Console.ReadLine ()) {
			var word = line.Split (' ');
			if (word[0] == "slider") manager.SetSunPos (float.Parse (word[1]));
			if (word[0] == "page") manager.SetCurrentPage (word[1]);
			if (word[0] == "camera") mainCamera.transform.localPosition = new (0, float.Parse (word[1]), 0);
			if (line == "flash") arSetups.SwapFlashLight ();
			if (line == "quit") manager.QuitApp ();
			// Rounds seconds to whole 0.02-second steps, so wait 1.9 gives (int)95.5 = 95 steps.
			for (int steps = word[0] == "wait" ? (int)(float.Parse (word[1]) * 50 + 0.5f) : 0; steps-- > 0;) {
				Time.time += 0.02f;
				manager.SendMessage ("FixedUpdate");
				manager.ResumeCoroutines ();
				qcar.SendMessage ("Update");
			}
			Console.WriteLine ($"time {fields.timeDisplay.text} sun {fields.sun.position.y} {fields.sunGizmo.localRotation.eulerAngles.z} wind {fields.windSound.volume} texture {fields.sunMaterial.mainTextureOffset.x}"
				+ $" eruption {particles.isPlaying} {eruptionSound.isPlaying} flash {device.torch} {device.focusMode} {device.frameFormat}");
		}
	}
}
