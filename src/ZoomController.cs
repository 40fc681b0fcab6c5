/*
 * Switches the main orthographic camera between an aim view and the normal view, using a
 * two-finger drag or the Z key. It shares state through static flags and gameController fields. A
 * one-second Invoke delay sets touchaim, which limits how quickly the view can toggle. Each frame
 * the camera eases toward its target, and aim is forced off during pause, winning mode, or when
 * every counter reaches zero.
 */
using UnityEngine;

public class ZoomController : MonoBehaviour {

	private bool doubleTouched;
	/// <summary>
	/// aim selects the target view. touchaim follows aim one second later and gates the next
	/// toggle. aimNonDelete marks that a two-finger gesture is in progress.
	/// </summary>
	public static bool aim, aimNonDelete=false, touchaim;
	public Camera GUICamera;
	public GameObject helpPopup;

	Touch touch;
	TouchPhase[] touchPhase;
	int[] taps;
	int tap = 0;
	// Use this for initialization
	void Start () {
		touchaim = false;
		aim = false;
	}

	public Vector3 AimPosition;
	public float camOrSize = 7f;
	// Update is called once per frame
	void Update () {
		
		// The gesture counts only in frames where both fingers report Moved. It can fire on many
		// frames in a row, so the touchaim gate below keeps one drag from flipping aim back and
		// forth.
		if (Input.touchCount == 2) {
		
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						if (Input.GetTouch (1).phase == TouchPhase.Moved) {
								doubleTouched = true; aimNonDelete = true;
								// Entering aim needs touchaim false and exiting needs it true, so
								// either switch is blocked for about one second after the previous
								// one.
								if (!aim && !touchaim && !gameController.winningMode && !gameController.pausemode) {
										aim = true;
										Invoke ("TouchAimTrue", 1f);
										if (helpPopup != null) {
												helpPopup.animation.Play ("help_out");
										}
								} else if (aim && touchaim && !gameController.winningMode && !gameController.pausemode
										  ) {
										aim = false;
										Invoke ("TouchAimFalse", 1f);
										if (helpPopup != null) {
												helpPopup.animation.Play ("help_in");
												helpPopup.animation.PlayQueued ("help_idle");
										}
								}
						}
				}
		}

		// The Z key runs the same toggle as the gesture, which makes it testable without touch
		// input.
		if (Input.GetKeyDown (KeyCode.Z)) {
						if (!aim && !touchaim && !gameController.winningMode && !gameController.pausemode) {
								aim = true;
								Invoke ("TouchAimTrue", 1f);
								if (helpPopup != null) {
										helpPopup.animation.Play ("help_out");
								}
						} else if (aim && touchaim && !gameController.winningMode && !gameController.pausemode
							  ) {
								aim = false;
								Invoke ("TouchAimFalse", 1f);
								if (helpPopup != null) {
										helpPopup.animation.Play ("help_in");
										helpPopup.animation.PlayQueued ("help_idle");
								}
						}
				}
		// aimNonDelete stays true until 0.1 s after the first finger lifts or is cancelled.
		if (doubleTouched) {
						if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
								Invoke ("NonDelete", .1f);
								doubleTouched = false;
						}
				}
		// Lerp with t = deltaTime*3 covers a fixed share of the remaining distance each frame. At
		// deltaTime 0.02, t is 0.06, so zooming from 4.3 toward 7 first reaches 4.3 + 2.7*0.06 =
		// 4.462 and then slows as it approaches 7.
		if(aim)
		{
			Camera.main.orthographicSize=Mathf.Lerp(Camera.main.orthographicSize, camOrSize, Time.deltaTime*3f);
			gameController.aimmode=true;
			Camera.main.transform.position=new Vector3(Mathf.Lerp(Camera.main.transform.position.x, AimPosition.x, Time.deltaTime*3f), Mathf.Lerp(Camera.main.transform.position.y, AimPosition.y, Time.deltaTime*3f), Camera.main.transform.position.z);
		}
		else if(!aim)
		{
				
			// Out of aim, size 4.3 and the GUICamera's x and y are the rest view. z is never
			// changed.
			Camera.main.orthographicSize=Mathf.Lerp(Camera.main.orthographicSize, 4.3f, Time.deltaTime*3f);
			gameController.aimmode=false;
			Camera.main.transform.position=new Vector3(Mathf.Lerp(Camera.main.transform.position.x, GUICamera.transform.position.x, Time.deltaTime*3f), Mathf.Lerp(Camera.main.transform.position.y, GUICamera.transform.position.y, Time.deltaTime*3f), Camera.main.transform.position.z);

		
		}

		// && binds tighter than ||, so pausemode alone cancels aim. Otherwise aim is cancelled
		// only when all six counts are zero and aim is on.
		if(gameController.pausemode || gameController.winningCount==0 && gameController.birdCount==0 && gameController.bunnyCount==0 && gameController.catCount==0 && gameController.dogCount==0 && gameController.frogCount==0 && aim)
		{
			gameController.aimmode=false;
			aim=false;
			touchaim=false;
			CancelInvoke("TouchAimTrue");
		}
		if(gameController.winningMode && aim)
		{
			aim=false;
			gameController.aimmode=false;
			touchaim=false;
			CancelInvoke("TouchAimTrue");
		}
	}
	/// <summary>
	/// Called one second after entering aim by Invoke. Cancelling it stops a pending re-arm.
	/// </summary>
	void TouchAimTrue(){


				touchaim = true;
		}
	void TouchAimFalse(){
				touchaim = false;
		}
	void NonDelete(){
				aimNonDelete = false;
		}

}
