/*
 * Applies inspector-chosen AR camera settings. Start registers a callback with the first
 * QCARBehaviour found. On its first trackables update, that callback sets the torch and focus
 * mode, and the frame format unless it is UNKNOWN_FORMAT, then never repeats.
 */
using Vuforia;
using UnityEngine;

public class ARSetups : MonoBehaviour {
	[Tooltip("Set flashlight on start?")]
	public bool flashLight = false;
	[Tooltip("What kind focus mode?")]
	public CameraDevice.FocusMode focusMode;
	[Tooltip("What is pixel format the AR camera?")]
	public Image.PIXEL_FORMAT pixelFormat;


	void Start () {
		QCARBehaviour qcarBehaviour = (QCARBehaviour)FindObjectOfType (typeof(QCARBehaviour));



		if (qcarBehaviour) {
			qcarBehaviour.RegisterTrackablesUpdatedCallback (OnTrackablesUpdated);

		}

	}

	public void SwapFlashLight ()
	{
		// Toggling the field keeps it in step with the torch, so each call alternates.
		flashLight = !flashLight;
		CameraDevice.Instance.SetFlashTorchMode (flashLight);
	}


	private bool isSetuped = false;
	private void OnTrackablesUpdated ()
	{
		if (!isSetuped) {
			CameraDevice.Instance.SetFlashTorchMode (flashLight);
			CameraDevice.Instance.SetFocusMode (focusMode);
			if (pixelFormat != Image.PIXEL_FORMAT.UNKNOWN_FORMAT) {
				CameraDevice.Instance.SetFrameFormat (pixelFormat, true);
			}
			isSetuped = true;
		}
	}
}
