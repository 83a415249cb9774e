/*
 * Drives a day-cycle scene. Start maps the clock time to a 0–1 sun value, sets the slider and
 * calls SetSunPos, which tilts the sun gizmo, lowers the sun along a curve and shows the time.
 * FixedUpdate scrolls the sun texture and scales wind volume by camera height. It starts a delayed
 * eruption when the page is "52" or debug is on, and stops it otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{

	[SerializeField] GameObject
		mainCamera;
	[SerializeField] float
		latitudeDegree = 90f;

	/// Sun

	[SerializeField] Transform
		sunGizmo;
	[SerializeField] Transform
		sun;
	[SerializeField] Material
		sunMaterial;
	[SerializeField] AnimationCurve
		sunHeight;
	[SerializeField] AudioSource
		windSound;
	[SerializeField] Text
		timeDisplay;
	[SerializeField] Slider
		timeSlider;
	[SerializeField] bool
		debugVulcano = false;


	float
		sunMaxHeight;
	float
		sunRot = 0.5f;

	string
		currentPage = string.Empty;

	/// Vulcan
	ParticleSystem vulcanoEruptionParticle;
	AudioSource vulcanoEruptionSound;

	[SerializeField] float vulcanDelay = 2;


	bool vulcanScene = false;

	void Start ()
	{	
		sunMaxHeight = sun.localPosition.y;

		if (System.DateTime.Now.Hour >= 6 && System.DateTime.Now.Hour < 18)
			sunRot = ((System.DateTime.Now.Hour - 6) * 60 + System.DateTime.Now.Minute) / 720f;

		timeSlider.value = sunRot;

		SetSunPos (sunRot);
        

       
		vulcanoEruptionParticle = GameObject.Find ("Vulcano").GetComponentInChildren <ParticleSystem> ();
		vulcanoEruptionSound = GameObject.Find ("Vulcano").GetComponentInChildren<AudioSource> ();
	}

	public void QuitApp ()
	{
		Application.Quit ();
	}

	public void SetCurrentPage (string name)
	{
		currentPage = name;
	}

	public void SetSunPos (float value)
	{
		// Rotation
		sunGizmo.localRotation = Quaternion.Euler (-latitudeDegree, 0, value * 180 - 90);
		// Height
		sun.localPosition = new Vector3 (0, (1 - sunHeight.Evaluate (value)) * sunMaxHeight, 0);

		// Inverse of Start's mapping: a value of 0.5 gives t = 720 minutes, shown as 12:00.
		float t = value * 720 + 360;
		timeDisplay.text = ((int)(t / 60)).ToString ("00") + ":" + ((int)(t % 60f)).ToString ("00");


	}

	IEnumerator StartVulcano ()
	{
		yield return new WaitForSeconds (vulcanDelay);
		vulcanoEruptionParticle.Play ();
		vulcanoEruptionSound.Play ();
	}

	void StopVulcano ()
	{
		StopAllCoroutines ();
		vulcanoEruptionParticle.Stop ();
		vulcanoEruptionSound.Stop ();
	}

	void FixedUpdate ()
	{

		sunMaterial.mainTextureOffset = new Vector2 (Mathf.Repeat (Time.time / 50, 1), 0);

		windSound.volume = Mathf.Clamp (mainCamera.transform.position.y / sunMaxHeight, 0, 1);

		if (currentPage == "52"||debugVulcano) {
			// The flag starts the coroutine once per entry rather than every fixed step.
			if (!vulcanScene) {
				StartCoroutine (StartVulcano ());
				vulcanScene = true;
			}
		} else {
			StopVulcano ();
			vulcanScene = false;
		}
	}
}
