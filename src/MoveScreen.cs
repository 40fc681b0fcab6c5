/*
 * Runs a touch-driven level scene: dragging one finger pans the target object, a flick leaves
 * rotation that eases out, and short taps are raycast into the scene and acted on by the name of
 * the object hit. A hit can destroy pieces, toggle sound, open store pages or drive the pause, win
 * and rate popups. Update reads keys and taps and fades this object's AudioSource, while
 * FixedUpdate adds up drag time, records fling velocity and clamps the target inside a configured
 * box. TapSelect treats a touch as a tap only while that drag time stays under 0.2 s. Progress and
 * scores are kept in the aliased PlayerPrefs under "level", "allscore" and "level<scene>score",
 * and RestLevel or NextLevel save completion for scenes named "1" to "80". Much of the behaviour
 * is shared through static flags on gameController, ZoomController and this class, which survive
 * scene loads and are therefore reset explicitly.
 */
using System;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MoveScreen : MonoBehaviour
{
	public GameObject adPopup;
	public GameObject award;
	public GameObject musicTransform;
	public GameObject musicFind;
	public GameObject targetItem;
	public GameObject bgTheme;
	public GameObject bgThemeDepth;
	public Camera GUICamera;
	public GameObject ambient;
	public AudioClip fruitBreak;
	/// <summary>
	/// True once a drag has moved the target during the current one-finger touch. It is cleared
	/// when a touch begins and checked at release to decide whether to record fling velocity.
	/// </summary>
	private bool wasRotating = false;
	/// <summary>
	/// Scales both drag panning (world units per pixel of touch movement) and the fling rotation
	/// about the world y axis. With 0.5, a 10-pixel drag moves the target 5 units.
	/// </summary>
	public float rotationRate = 0.5f;
	private float scrollVelocity = 0f;
	private float timeTouchPhaseEnded;
	/// <summary>
	/// Fling speeds in pixels per second, captured at release and eased to zero in FixedUpdate. X
	/// drives rotation about the world y axis and Y drives rotation about the world x axis.
	/// </summary>
	private float rotateVelocityX = 0f;
	private float rotateVelocityY = 0f;
	/// <summary>
	/// Prefab spawned in place of a tapped "delete" object, at that object's position and rotation;
	/// staticMeshDist plays the same part for "staticdelete".
	/// </summary>
	public GameObject dynamicMesh1;
	public GameObject staticMeshDist;
	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Seconds over which the horizontal scroll inertia eases out.
	/// </summary>
	private float inertiaDuration = 0.5f;
	/// <summary>
	/// Seconds the fling rotation takes to ease to zero after release.
	/// </summary>
	private float itemInertiaDuration = 1f;
	/// <summary>
	/// Starts at the default 0 and is inverted in Start, which gives a mask with every bit set.
	/// </summary>
	private int layerMask;
	/// <summary>
	/// Seconds of physics-step time spent dragging during the current touch. TapSelect rejects a
	/// release as a tap once this reaches 0.2, and TouchNull zeroes it 0.1 s after release.
	/// </summary>
	private float touchingTime = 0f;
	/// <summary>
	/// Gates drag panning. When false, a one-finger move neither moves the target nor adds to
	/// touchingTime, so every release stays eligible as a tap.
	/// </summary>
	public bool moveEnabled;
	/// <summary>
	/// Time.time of the last release that followed a drag; rotation inertia measures its progress
	/// from this moment.
	/// </summary>
	private float itemTimeTouchPhaseEnded = 0.5f;
	/// <summary>
	/// Bounds applied to the target's world x and y at the end of every FixedUpdate. Each Minus
	/// limit must not exceed its counterpart: the lower clamp runs second, so it wins if the two
	/// cross.
	/// </summary>
	public float CameraXlimit;
	public float CameraYlimit;
	public float CameraMinusXlimit;
	public float CameraMinusYlimit;
	public GameObject popupLoading;
	public GameObject popupWinner;
	public GameObject popupHigh;
	public GameObject marketPopup;
	public GameObject pausePopup;
	public GameObject helpPopup;
	public GameObject ratePopup;
	/// <summary>
	/// Object whose renderer marks sound as off; it is shown while the stored "sound" is not 0 and
	/// hidden while it is 0.
	/// </summary>
	public GameObject sound_disable;
	/// <summary>
	/// Scene name loaded by PreviousLevel after the "quit" button is tapped.
	/// </summary>
	public string prevLevel;
	/// <summary>
	/// How far the score beat the stored best for this scene; the next, later, rate and restart
	/// handlers add it to gameController.allscore. It is assigned only when the score beats the
	/// best, so otherwise it keeps its earlier value, which is 0 on a fresh instance.
	/// </summary>
	private int masofascore;
	/// <summary>
	/// Per-frame copy of gameController.score made in Update. Handlers subtract the stored best
	/// from it, and the next Update overwrites the result.
	/// </summary>
	private int score;
	public GameObject tutorial;
	/// <summary>
	/// Music prefab spawned by the sound toggle when sound is switched on and no music is running.
	/// </summary>
	public GameObject gameMusic;
	/// <summary>
	/// Fade flags for this object's AudioSource. Update steps the volume once per frame while a
	/// flag is set and clears the flag when the volume reaches 0 or 0.6.
	/// </summary>
	private bool volumingdown;
	private bool volumingup;
	/// <summary>
	/// Tap counter shared through the static. Each tap raises it and schedules TouchCountToZero 0.2
	/// s later. The earliest pending reset clears it, so it only goes above 1 when taps land within
	/// 0.2 s of one another.
	/// </summary>
	public static int count;
	public Transform bombParticle;
	public Transform particleDestroy;
	public float deleteRadius;
	public float radius;
	public float power;
	/// <summary>
	/// Animated by the final level's "next" tap, which plays FinalCutsceneCamera on this and
	/// FinalCutscene on finalCutscene.
	/// </summary>
	public Transform finalCamera;
	public Transform finalCutscene;
	/// <summary>
	/// Played in place of the spawned background music when the final cutscene starts, but only if
	/// sound is on.
	/// </summary>
	public GameObject lastMusic;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads.
	/// </summary>
	public static bool awardLock = false;
	
	/// <summary>
	/// The AudioSource starts at volume 0, then fades in through Update. The listener's volume
	/// is left to gameController, which sets it from the stored sound setting.
	/// </summary>
	private void Start()
	{
		// The static flag still holds its value from the previous scene, so it is cleared before
		// any "next", "later" or "rate" tap can pass its check.
		MoveScreen.awardLock = false;
		base.audio.volume = 0f;
		this.volumingup = true;
		// A stored "sound" of 0 means sound is on, so the sound_disable marker is hidden, as in
		// SoundEnable. Any other value shows the marker.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			this.sound_disable.renderer.enabled = false;
		}
		else
		{
			this.sound_disable.renderer.enabled = true;
		}
		// With the field's default of 0, the bitwise complement is -1, which sets every layer bit.
		this.layerMask = ~this.layerMask;
		// Scene "1" forces the stored "theme" to 1 and flushes it to storage at once.
		if (Application.loadedLevelName == "1")
		{
			PlayerPrefs.SetInt("theme", 1);
			PlayerPrefs.Flush();
		}
		if (this.helpPopup != null)
		{
			// help_in plays first and CrossFade then blends into help_idle. The same sequence runs
			// when the pause menu closes or the tutorial is dismissed.
			this.helpPopup.animation.Play("help_in");
			this.helpPopup.animation.CrossFade("help_idle");
		}
	}
	
	private void Update()
	{
		// Holding N plays the outro animations of the winner popup and the award, the same pair
		// the final level's "next" tap plays.
		if (Input.GetKey(KeyCode.N))
		{
			this.popupWinner.animation.CrossFade("winnerPopup_out");
			this.award.animation.CrossFade("awardOut");
		}
		// Arrow keys pan the target at 5 world units per second, regardless of rotationRate. They
		// are ignored in aim mode, and the clamp in FixedUpdate still bounds the result.
		if (Input.GetKey(KeyCode.UpArrow))
		{
			if (!gameController.aimmode)
			{
				this.targetItem.transform.Translate(Vector3.up * Time.deltaTime * 5f, Space.World);
			}
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			if (!gameController.aimmode)
			{
				this.targetItem.transform.Translate(-Vector3.up * Time.deltaTime * 5f, Space.World);
			}
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			if (!gameController.aimmode)
			{
				this.targetItem.transform.Translate(Vector3.right * Time.deltaTime * 5f, Space.World);
			}
		}
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			if (!gameController.aimmode)
			{
				this.targetItem.transform.Translate(-Vector3.right * Time.deltaTime * 5f, Space.World);
			}
		}
		// Taps are handled before the score copy, so handlers running in this frame read the
		// previous frame's value of this.score.
		this.TapSelect();
		this.score = gameController.score;
		// The fade-out steps 0.03 per frame, so it goes from 0.6 to silence in 20 frames. The
		// fade-in steps 0.01, so it takes 60 frames to reach 0.6 from 0. Both rates depend on the
		// frame rate, not on elapsed time.
		if (this.volumingdown)
		{
			base.audio.volume -= 0.03f;
		}
		if (this.volumingup)
		{
			base.audio.volume += 0.01f;
		}
		// This clamp ends a finished fade. At or below 0 the fade-out flag is cleared; at or above
		// 0.6 the volume is capped at 0.6 and the fade-in flag is cleared.
		if (base.audio.volume <= 0f)
		{
			base.audio.volume = 0f;
			this.volumingdown = false;
		}
		else if (base.audio.volume >= 0.6f)
		{
			base.audio.volume = 0.6f;
			this.volumingup = false;
		}
	}
	
	/// <summary>
	/// Treats each touch that ends this frame as a tap, unless the drag before it ran for 0.2 s or
	/// more. It casts a ray through the tap and compares the name of the object hit against every
	/// button and piece name in turn. The checks are separate ifs rather than else-ifs, and
	/// Object.Destroy takes effect only at the end of the frame. Because of that, the hit transform
	/// can still be read by later checks and by Instantiate.
	/// </summary>
	private void TapSelect()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended && this.touchingTime < 0.2f)
			{
				// Rays come from the camera tagged MainCamera, so every tappable object must be
				// hit by rays from that camera.
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				MoveScreen.count++;
				base.Invoke("TouchCountToZero", 0.2f);
				RaycastHit raycastHit;
				// Raycast with no mask tests the default raycast layers and reports only the
				// nearest collider.
				if (Physics.Raycast(ray, out raycastHit))
				{
					// A "delete" piece is swapped for a dynamicMesh1 instance with the same pose.
					// Like "staticdelete" and "zanjir", this is blocked in winning mode and while
					// ZoomController.aimNonDelete is set.
					if (raycastHit.transform.gameObject.name == "delete" && !gameController.winningMode && !ZoomController.aimNonDelete)
					{
						UnityEngine.Object.Destroy(raycastHit.transform.gameObject);
						UnityEngine.Object.Instantiate(this.dynamicMesh1, raycastHit.transform.position, raycastHit.transform.rotation);
					}
					if (raycastHit.transform.gameObject.name == "staticdelete" && !gameController.winningMode && !ZoomController.aimNonDelete)
					{
						UnityEngine.Object.Destroy(raycastHit.transform.gameObject);
						UnityEngine.Object.Instantiate(this.staticMeshDist, raycastHit.transform.position, raycastHit.transform.rotation);
					}
					// The listed fruit names are destroyed with no mode checks at all. The break
					// sound plays only while gameController.sound is 0, the sound-on value.
					if (raycastHit.transform.gameObject.name == "apelsin" || raycastHit.transform.gameObject.name == "apelsin2" || raycastHit.transform.gameObject.name == "banana" || raycastHit.transform.gameObject.name == "grenade" || raycastHit.transform.gameObject.name == "kiwi" || raycastHit.transform.gameObject.name == "Olcha" || raycastHit.transform.gameObject.name == "popl" || raycastHit.transform.gameObject.name == "qovoq" || raycastHit.transform.gameObject.name == "qovun" || raycastHit.transform.gameObject.name == "qulpnoy" || raycastHit.transform.gameObject.name == "tarvuz" || raycastHit.transform.gameObject.name == "tarvuz2")
					{
						UnityEngine.Object.Destroy(raycastHit.transform.gameObject);
						if (gameController.sound == 0)
						{
							base.audio.PlayOneShot(this.fruitBreak);
						}
					}
					if (raycastHit.transform.gameObject.name == "zanjir" && !gameController.winningMode && !ZoomController.aimNonDelete)
					{
						UnityEngine.Object.Destroy(raycastHit.transform.gameObject);
					}
					// Shows the tutorial panel using the winner popup's intro clip, and sends the
					// help popup out if one is assigned.
					if (raycastHit.transform.gameObject.name == "help" && !ZoomController.aim)
					{
						this.tutorial.animation.Play("winnerPopup_in");
						if (this.helpPopup != null)
						{
							this.helpPopup.animation.Play("help_out");
						}
					}
					// Opens the game's store page through the market scheme. Like this one, most
					// buttons below ignore taps while ZoomController.aim is set.
					if (raycastHit.transform.gameObject.name == "market" && !ZoomController.aim)
					{
						Application.OpenURL("market://details?id=com.melnovex.picpoc");
					}
					// awardLock is set to false in Start and to true by gameController once the
					// award has appeared. Each of these handlers needs it set, and only sets it
					// back to true.
					if (raycastHit.transform.gameObject.name == "next" && !ZoomController.aim && MoveScreen.awardLock)
					{
						// These scene names skip the ad. On every other level, a "next" tap asks
						// for an ad one second later, alongside the move to the next scene.
						if (Application.loadedLevelName != "80" && Application.loadedLevelName != "1" && Application.loadedLevelName != "2" && Application.loadedLevelName != "3" && Application.loadedLevelName != "5" && Application.loadedLevelName != "6" && Application.loadedLevelName != "20" && Application.loadedLevelName != "40" && Application.loadedLevelName != "60")
						{
							base.Invoke("GiftAd", 1f);
						}
						// The last level plays the final cutscene in place instead of loading
						// another scene. It records progress as 81, stores a higher best score and
						// then returns, which leaves the rest of this tap and any remaining
						// touches in this frame unhandled.
						if (Application.loadedLevelName == "80")
						{
							FinalCutsceneScript.completed = true;
							this.finalCamera.animation.Play("FinalCutsceneCamera");
							this.finalCutscene.animation.Play("FinalCutscene");
							this.popupWinner.animation.CrossFade("winnerPopup_out");
							this.award.animation.CrossFade("awardOut");
							// Swaps the background music for lastMusic only when sound is on. The
							// running music is found by its spawned clone name.
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								this.lastMusic.audio.Play();
								UnityEngine.Object.Destroy(GameObject.Find("BMusic(Clone)"));
							}
							// A stored best of at least 1 means the high-score popup is showing,
							// so it is sent out as well.
							if (PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score") >= 1)
							{
								this.popupHigh.animation.CrossFade("highScore_out");
							}
							// 81 is one past the last level, the same value RestLevel and
							// NextLevel write for "80".
							PlayerPrefs.SetInt("level", 81);
							PlayerPrefs.Flush();
							if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
							{
								PlayerPrefs.DeleteKey("level" + Application.loadedLevelName + "score");
								PlayerPrefs.SetInt("level" + Application.loadedLevelName + "score", gameController.score);
								PlayerPrefs.Flush();
							}
							return;
						}
						else
						{
							// From here the flow matches "later" and "rate": fade the audio, show
							// the loading popup, add the score gain to allscore and run NextLevel
							// one second later, which also saves the best score. The loading popup
							// plays during that second.
							MoveScreen.awardLock = true;
							this.volumingdown = true;
							this.award.animation.CrossFade("awardOut");
							this.popupLoading.animation.Play("popupLoadingIn");
							this.popupWinner.animation.CrossFade("winnerPopup_out");
							if (PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score") >= 1)
							{
								this.popupHigh.animation.CrossFade("highScore_out");
							}
							// Example: a score of 120 against a stored best of 100 sets this.score
							// to 20 and masofascore to 20, so allscore grows by 20. A score that
							// does not beat the best adds whatever masofascore already held.
							if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
							{
								this.masofascore = this.score -= PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
							}
							gameController.allscore += this.masofascore;
							PlayerPrefs.SetInt("allscore", gameController.allscore);
							PlayerPrefs.Flush();
							base.Invoke("NextLevel", 1f);
						}
					}
					// "later" closes the rate popup and then continues exactly as "next" does on
					// an ordinary level, but without asking for an ad.
					if (raycastHit.transform.gameObject.name == "later" && !ZoomController.aim && MoveScreen.awardLock)
					{
						this.popupLoading.animation.Play("popupLoadingIn");
						this.ratePopup.animation.CrossFade("winnerPopup_out");
						MoveScreen.awardLock = true;
						this.volumingdown = true;
						if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
						{
							this.masofascore = this.score -= PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
						}
						gameController.allscore += this.masofascore;
						PlayerPrefs.SetInt("allscore", gameController.allscore);
						PlayerPrefs.Flush();
						base.Invoke("NextLevel", 1f);
					}
					// "rate" stores gameIsRated as 1, which the allscore Flush below also writes
					// out. It then continues like "later" and opens the store page as well.
					if (raycastHit.transform.gameObject.name == "rate" && !ZoomController.aim && MoveScreen.awardLock)
					{
						PlayerPrefs.SetInt("gameIsRated", 1);
						this.popupLoading.animation.Play("popupLoadingIn");
						this.ratePopup.animation.CrossFade("winnerPopup_out");
						MoveScreen.awardLock = true;
						this.volumingdown = true;
						if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
						{
							this.masofascore = this.score -= PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
						}
						gameController.allscore += this.masofascore;
						PlayerPrefs.SetInt("allscore", gameController.allscore);
						PlayerPrefs.Flush();
						base.Invoke("NextLevel", 1f);
						Application.OpenURL("market://details?id=com.melnovex.picpoc");
					}
					if (raycastHit.transform.gameObject.name == "rateme" && !ZoomController.aim)
					{
						Application.OpenURL("market://details?id=com.melnovex.picpoc");
					}
					// Restart saves a higher best score at once, adds the gain to allscore, lets
					// RestLevel unlock the following level and reloads the current scene. Because
					// the best is written first, RestLevel's own comparison finds nothing new to
					// save.
					if (raycastHit.transform.gameObject.name == "restart" && !ZoomController.aim)
					{
						if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
						{
							this.masofascore = this.score -= PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
							PlayerPrefs.DeleteKey("level" + Application.loadedLevelName + "score");
							PlayerPrefs.SetInt("level" + Application.loadedLevelName + "score", gameController.score);
							PlayerPrefs.Flush();
						}
						gameController.allscore += this.masofascore;
						PlayerPrefs.SetInt("allscore", gameController.allscore);
						PlayerPrefs.Flush();
						// RestLevel unlocks the next level even though the player stays on this
						// one.
						this.RestLevel();
						// loadedLevel is the current scene's index, so the same scene reloads.
						// This component's instance fields start over, but the static flags do
						// not.
						Application.LoadLevel(Application.loadedLevel);
					}
					// Closing the pause menu clears the aim, pause and winning flags and brings
					// back the help popup. WinningModeTrue clears winningMode once more 0.25 s
					// later.
					if (raycastHit.transform.gameObject.name == "close" && !ZoomController.aim)
					{
						// A Unity object tests false here both when the field is unassigned and
						// when its object was destroyed.
						if (this.adPopup)
						{
							this.adPopup.animation.Play("PauseAdsPopup_out");
						}
						gameController.pauseAdView = false;
						this.pausePopup.animation.Play("pauseMenuOut");
						base.Invoke("WinningModeTrue", 0.25f);
						if (this.helpPopup != null)
						{
							this.helpPopup.animation.Play("help_in");
							this.helpPopup.animation.CrossFade("help_idle");
						}
						ZoomController.aim = false;
						ZoomController.touchaim = false;
						gameController.winningMode = false;
						gameController.pausemode = false;
					}
					if (raycastHit.transform.gameObject.name == "more" && !ZoomController.aim)
					{
						Application.OpenURL("market://search?q=pub:MELNOVEX");
					}
					// Static flags are not reset by a scene load, so the pause and winning flags
					// are cleared here for the reloaded scene.
					if (raycastHit.transform.gameObject.name == "restart1" && !ZoomController.aim)
					{
						gameController.pauseAdView = false;
						Application.LoadLevel(Application.loadedLevel);
						gameController.pausemode = false;
						gameController.winningMode = false;
					}
					// Toggles the stored setting. 0 (on) becomes 1: the running music is destroyed
					// and SoundDisable mutes the listener half a second later. 1 becomes 0:
					// gameMusic is spawned if soundyes says no music exists, and SoundEnable
					// unmutes half a second later. The new value is copied to gameController.sound
					// but is not flushed here.
					if (raycastHit.transform.gameObject.name == "sound" && !ZoomController.aim)
					{
						gameController.pauseAdView = false;
						this.pausePopup.animation.CrossFade("pauseMenuSound");
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							PlayerPrefs.SetInt("sound", 1);
							// The music object is found by its clone name, so only a spawned
							// "BMusic(Clone)" is removed.
							UnityEngine.Object.Destroy(GameObject.Find("BMusic(Clone)"));
							gameController.soundyes = false;
							base.Invoke("SoundDisable", 0.5f);
						}
						else if (PlayerPrefs.GetInt("sound") == 1 && !ZoomController.aim)
						{
							PlayerPrefs.SetInt("sound", 0);
							if (!gameController.soundyes)
							{
								// soundyes prevents a second music instance when sound is switched
								// on again.
								UnityEngine.Object.Instantiate(this.gameMusic, base.transform.position, base.transform.rotation);
								gameController.soundyes = true;
							}
							base.Invoke("SoundEnable", 0.5f);
						}
						gameController.sound = PlayerPrefs.GetInt("sound");
					}
					// Quit closes the pause and ad popups, shows the loading popup and loads
					// prevLevel one second later, while the popup animates in.
					if (raycastHit.transform.gameObject.name == "quit" && !ZoomController.aim)
					{
						if (this.adPopup)
						{
							this.adPopup.animation.Play("PauseAdsPopup_out");
						}
						gameController.pauseAdView = false;
						this.pausePopup.animation.Play("pauseMenuOut");
						this.popupLoading.animation.Play("popupLoadingIn");
						gameController.pausemode = false;
						base.Invoke("PreviousLevel", 1f);
					}
					// Dismisses the tutorial panel opened by "help" and returns the help popup to
					// idle.
					if (raycastHit.transform.gameObject.name == "tutorial" && !ZoomController.aim)
					{
						this.tutorial.animation.Play("winnerPopup_out");
						if (this.helpPopup != null)
						{
							this.helpPopup.animation.Play("help_in");
							this.helpPopup.animation.CrossFade("help_idle");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Handles one-finger input only, reading touch 0 each physics step. A drag pans the target, a
	/// release after a drag records fling velocity, and while no finger is down the stored
	/// velocities ease out. The target is clamped into its box at the end of every step.
	/// </summary>
	private void FixedUpdate()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			// With two or more fingers down nothing here runs, so multi-touch input neither pans
			// nor records a fling.
			if (Input.touchCount == 1)
			{
				if (touch.phase == TouchPhase.Began)
				{
					this.wasRotating = false;
				}
				if (touch.phase == TouchPhase.Moved)
				{
					if (!gameController.winningMode)
					{
						if (!gameController.aimmode)
						{
							if (this.moveEnabled)
							{
								this.touchingTime += Time.deltaTime;
								// The target moves opposite to the finger: a 10-pixel drag to the
								// right with rotationRate 0.5 shifts it 5 units toward negative x.
								// Each such step adds its deltaTime to touchingTime.
								this.targetItem.transform.Translate(-touch.deltaPosition.x * this.rotationRate, -touch.deltaPosition.y * this.rotationRate, 0f, Space.World);
								this.wasRotating = true;
							}
							else
							{
								this.targetItem.transform.position = this.targetItem.transform.position;
							}
						}
					}
				}
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if (this.wasRotating)
					{
						// An axis gets a new velocity only if its last delta reached 5 pixels; for
						// example, 12 pixels over a 0.02 s touch delta gives 600 pixels per
						// second. A smaller delta leaves that axis as it was, which is zero once
						// earlier inertia has run out.
						if (Mathf.Abs(touch.deltaPosition.x) >= 5f)
						{
							this.rotateVelocityX = touch.deltaPosition.x / touch.deltaTime;
						}
						if (Mathf.Abs(touch.deltaPosition.y) >= 5f)
						{
							this.rotateVelocityY = touch.deltaPosition.y / touch.deltaTime;
						}
						this.itemTimeTouchPhaseEnded = Time.time;
					}
					// touchingTime is cleared only after 0.1 s, so TapSelect in Update can still
					// read the drag time of the touch that just ended.
					base.Invoke("TouchNull", 0.1f);
				}
			}
		}
		// Inertia is applied only while no finger is down. A new touch pauses the easing, but
		// progress keeps counting from the release time.
		if (Input.touchCount == 0)
		{
			// Horizontal scroll inertia. progress is the fraction of inertiaDuration that has passed
			// since timeTouchPhaseEnded, and the velocity eases linearly to zero over that time.
			// Example: 0.25 s after release with a duration of 0.5 gives progress = 0.5, so half
			// the velocity remains.
			if (this.scrollVelocity != 0f)
			{
				float progress = (Time.time - this.timeTouchPhaseEnded) / this.inertiaDuration;
				float speed = Mathf.Lerp(this.scrollVelocity, 0f, progress);
				this.scrollPosition.x -= speed * Time.deltaTime;
				if (progress >= this.inertiaDuration)
				{
					this.scrollVelocity = 0f;
				}
			}
			if (this.rotateVelocityX != 0f || this.rotateVelocityY != 0f)
			{
				// Rotation inertia eases over itemInertiaDuration (1 s); the velocities are
				// cleared once progress reaches 1, when the eased speed is zero.
				float progress = (Time.time - this.itemTimeTouchPhaseEnded) / this.itemInertiaDuration;
				// Lerp clamps its t, so both speeds are 0 once the duration has passed. Example:
				// at 600 px/s, 0.5 s after release the speed is 300, and with rotationRate 0.5 and
				// a 0.02 s step the target turns 3 degrees in the negative direction about world
				// y.
				float speedX = Mathf.Lerp(this.rotateVelocityX, 0f, progress);
				float speedY = Mathf.Lerp(this.rotateVelocityY, 0f, progress);
				if (progress >= 1f)
				{
					this.rotateVelocityX = 0f;
					this.rotateVelocityY = 0f;
				}
				this.targetItem.transform.Rotate(speedY * Time.deltaTime, -speedX * Time.deltaTime * this.rotationRate, 0f, Space.World);
			}
		}
		// The clamp runs every step after panning and inertia, so drag and arrow-key movement ends
		// each step inside the box. The z position is left alone.
		if (this.targetItem.transform.position.x > this.CameraXlimit)
		{
			this.targetItem.transform.position = new Vector3(this.CameraXlimit, this.targetItem.transform.position.y, this.targetItem.transform.position.z);
		}
		if (this.targetItem.transform.position.x < this.CameraMinusXlimit)
		{
			this.targetItem.transform.position = new Vector3(this.CameraMinusXlimit, this.targetItem.transform.position.y, this.targetItem.transform.position.z);
		}
		if (this.targetItem.transform.position.y > this.CameraYlimit)
		{
			this.targetItem.transform.position = new Vector3(this.targetItem.transform.position.x, this.CameraYlimit, this.targetItem.transform.position.z);
		}
		if (this.targetItem.transform.position.y < this.CameraMinusYlimit)
		{
			this.targetItem.transform.position = new Vector3(this.targetItem.transform.position.x, this.CameraMinusYlimit, this.targetItem.transform.position.z);
		}
	}
	
	private void OnGUI()
	{
	}
	
	/// <summary>
	/// Invoked 0.1 s after a release, so the next touch starts measuring drag time from zero.
	/// </summary>
	private void TouchNull()
	{
		this.touchingTime = 0f;
	}
	
	/// <summary>
	/// Saves a higher best score for this scene. For scenes "1" to "80" it also raises the stored
	/// unlocked level to one past the current scene and never lowers it: on "5" a stored 5 becomes
	/// 6, while a stored 9 stays 9. Any other scene name gets only the best-score check. Unlike
	/// NextLevel, it loads no scene.
	/// </summary>
	private void RestLevel()
	{
		// The key has the form "level" + scene name + "score", for example "level12score".
		if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
		{
			PlayerPrefs.DeleteKey("level" + Application.loadedLevelName + "score");
			PlayerPrefs.SetInt("level" + Application.loadedLevelName + "score", gameController.score);
			PlayerPrefs.Flush();
		}
		
		if (Application.loadedLevelName == "1")
		{
			if (PlayerPrefs.GetInt("level") <= 1)
			{
				PlayerPrefs.SetInt("level", 2);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "2")
		{
			if (PlayerPrefs.GetInt("level") <= 2)
			{
				PlayerPrefs.SetInt("level", 3);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "3")
		{
			if (PlayerPrefs.GetInt("level") <= 3)
			{
				PlayerPrefs.SetInt("level", 4);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "4")
		{
			if (PlayerPrefs.GetInt("level") <= 4)
			{
				PlayerPrefs.SetInt("level", 5);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "5")
		{
			if (PlayerPrefs.GetInt("level") <= 5)
			{
				PlayerPrefs.SetInt("level", 6);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "6")
		{
			if (PlayerPrefs.GetInt("level") <= 6)
			{
				PlayerPrefs.SetInt("level", 7);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "7")
		{
			if (PlayerPrefs.GetInt("level") <= 7)
			{
				PlayerPrefs.SetInt("level", 8);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "8")
		{
			if (PlayerPrefs.GetInt("level") <= 8)
			{
				PlayerPrefs.SetInt("level", 9);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "9")
		{
			if (PlayerPrefs.GetInt("level") <= 9)
			{
				PlayerPrefs.SetInt("level", 10);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "10")
		{
			if (PlayerPrefs.GetInt("level") <= 10)
			{
				PlayerPrefs.SetInt("level", 11);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "11")
		{
			if (PlayerPrefs.GetInt("level") <= 11)
			{
				PlayerPrefs.SetInt("level", 12);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "12")
		{
			if (PlayerPrefs.GetInt("level") <= 12)
			{
				PlayerPrefs.SetInt("level", 13);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "13")
		{
			if (PlayerPrefs.GetInt("level") <= 13)
			{
				PlayerPrefs.SetInt("level", 14);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "14")
		{
			if (PlayerPrefs.GetInt("level") <= 14)
			{
				PlayerPrefs.SetInt("level", 15);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "15")
		{
			if (PlayerPrefs.GetInt("level") <= 15)
			{
				PlayerPrefs.SetInt("level", 16);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "16")
		{
			if (PlayerPrefs.GetInt("level") <= 16)
			{
				PlayerPrefs.SetInt("level", 17);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "17")
		{
			if (PlayerPrefs.GetInt("level") <= 17)
			{
				PlayerPrefs.SetInt("level", 18);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "18")
		{
			if (PlayerPrefs.GetInt("level") <= 18)
			{
				PlayerPrefs.SetInt("level", 19);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "19")
		{
			if (PlayerPrefs.GetInt("level") <= 19)
			{
				PlayerPrefs.SetInt("level", 20);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "20")
		{
			if (PlayerPrefs.GetInt("level") <= 20)
			{
				PlayerPrefs.SetInt("level", 21);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "21")
		{
			if (PlayerPrefs.GetInt("level") <= 21)
			{
				PlayerPrefs.SetInt("level", 22);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "22")
		{
			if (PlayerPrefs.GetInt("level") <= 22)
			{
				PlayerPrefs.SetInt("level", 23);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "23")
		{
			if (PlayerPrefs.GetInt("level") <= 23)
			{
				PlayerPrefs.SetInt("level", 24);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "24")
		{
			if (PlayerPrefs.GetInt("level") <= 24)
			{
				PlayerPrefs.SetInt("level", 25);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "25")
		{
			if (PlayerPrefs.GetInt("level") <= 25)
			{
				PlayerPrefs.SetInt("level", 26);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "26")
		{
			if (PlayerPrefs.GetInt("level") <= 26)
			{
				PlayerPrefs.SetInt("level", 27);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "27")
		{
			if (PlayerPrefs.GetInt("level") <= 27)
			{
				PlayerPrefs.SetInt("level", 28);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "28")
		{
			if (PlayerPrefs.GetInt("level") <= 28)
			{
				PlayerPrefs.SetInt("level", 29);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "29")
		{
			if (PlayerPrefs.GetInt("level") <= 29)
			{
				PlayerPrefs.SetInt("level", 30);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "30")
		{
			if (PlayerPrefs.GetInt("level") <= 30)
			{
				PlayerPrefs.SetInt("level", 31);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "31")
		{
			if (PlayerPrefs.GetInt("level") <= 31)
			{
				PlayerPrefs.SetInt("level", 32);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "32")
		{
			if (PlayerPrefs.GetInt("level") <= 32)
			{
				PlayerPrefs.SetInt("level", 33);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "33")
		{
			if (PlayerPrefs.GetInt("level") <= 33)
			{
				PlayerPrefs.SetInt("level", 34);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "34")
		{
			if (PlayerPrefs.GetInt("level") <= 34)
			{
				PlayerPrefs.SetInt("level", 35);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "35")
		{
			if (PlayerPrefs.GetInt("level") <= 35)
			{
				PlayerPrefs.SetInt("level", 36);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "36")
		{
			if (PlayerPrefs.GetInt("level") <= 36)
			{
				PlayerPrefs.SetInt("level", 37);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "37")
		{
			if (PlayerPrefs.GetInt("level") <= 37)
			{
				PlayerPrefs.SetInt("level", 38);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "38")
		{
			if (PlayerPrefs.GetInt("level") <= 38)
			{
				PlayerPrefs.SetInt("level", 39);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "39")
		{
			if (PlayerPrefs.GetInt("level") <= 39)
			{
				PlayerPrefs.SetInt("level", 40);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "40")
		{
			if (PlayerPrefs.GetInt("level") <= 40)
			{
				PlayerPrefs.SetInt("level", 41);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "41")
		{
			if (PlayerPrefs.GetInt("level") <= 41)
			{
				PlayerPrefs.SetInt("level", 42);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "42")
		{
			if (PlayerPrefs.GetInt("level") <= 42)
			{
				PlayerPrefs.SetInt("level", 43);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "43")
		{
			if (PlayerPrefs.GetInt("level") <= 43)
			{
				PlayerPrefs.SetInt("level", 44);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "44")
		{
			if (PlayerPrefs.GetInt("level") <= 44)
			{
				PlayerPrefs.SetInt("level", 45);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "45")
		{
			if (PlayerPrefs.GetInt("level") <= 45)
			{
				PlayerPrefs.SetInt("level", 46);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "46")
		{
			if (PlayerPrefs.GetInt("level") <= 46)
			{
				PlayerPrefs.SetInt("level", 47);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "47")
		{
			if (PlayerPrefs.GetInt("level") <= 47)
			{
				PlayerPrefs.SetInt("level", 48);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "48")
		{
			if (PlayerPrefs.GetInt("level") <= 48)
			{
				PlayerPrefs.SetInt("level", 49);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "49")
		{
			if (PlayerPrefs.GetInt("level") <= 49)
			{
				PlayerPrefs.SetInt("level", 50);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "50")
		{
			if (PlayerPrefs.GetInt("level") <= 50)
			{
				PlayerPrefs.SetInt("level", 51);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "51")
		{
			if (PlayerPrefs.GetInt("level") <= 51)
			{
				PlayerPrefs.SetInt("level", 52);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "52")
		{
			if (PlayerPrefs.GetInt("level") <= 52)
			{
				PlayerPrefs.SetInt("level", 53);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "53")
		{
			if (PlayerPrefs.GetInt("level") <= 53)
			{
				PlayerPrefs.SetInt("level", 54);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "54")
		{
			if (PlayerPrefs.GetInt("level") <= 54)
			{
				PlayerPrefs.SetInt("level", 55);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "55")
		{
			if (PlayerPrefs.GetInt("level") <= 55)
			{
				PlayerPrefs.SetInt("level", 56);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "56")
		{
			if (PlayerPrefs.GetInt("level") <= 56)
			{
				PlayerPrefs.SetInt("level", 57);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "57")
		{
			if (PlayerPrefs.GetInt("level") <= 57)
			{
				PlayerPrefs.SetInt("level", 58);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "58")
		{
			if (PlayerPrefs.GetInt("level") <= 58)
			{
				PlayerPrefs.SetInt("level", 59);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "59")
		{
			if (PlayerPrefs.GetInt("level") <= 59)
			{
				PlayerPrefs.SetInt("level", 60);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "60")
		{
			if (PlayerPrefs.GetInt("level") <= 60)
			{
				PlayerPrefs.SetInt("level", 61);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "61")
		{
			if (PlayerPrefs.GetInt("level") <= 61)
			{
				PlayerPrefs.SetInt("level", 62);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "62")
		{
			if (PlayerPrefs.GetInt("level") <= 62)
			{
				PlayerPrefs.SetInt("level", 63);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "63")
		{
			if (PlayerPrefs.GetInt("level") <= 63)
			{
				PlayerPrefs.SetInt("level", 64);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "64")
		{
			if (PlayerPrefs.GetInt("level") <= 64)
			{
				PlayerPrefs.SetInt("level", 65);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "65")
		{
			if (PlayerPrefs.GetInt("level") <= 65)
			{
				PlayerPrefs.SetInt("level", 66);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "66")
		{
			if (PlayerPrefs.GetInt("level") <= 66)
			{
				PlayerPrefs.SetInt("level", 67);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "67")
		{
			if (PlayerPrefs.GetInt("level") <= 67)
			{
				PlayerPrefs.SetInt("level", 68);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "68")
		{
			if (PlayerPrefs.GetInt("level") <= 68)
			{
				PlayerPrefs.SetInt("level", 69);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "69")
		{
			if (PlayerPrefs.GetInt("level") <= 69)
			{
				PlayerPrefs.SetInt("level", 70);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "70")
		{
			if (PlayerPrefs.GetInt("level") <= 70)
			{
				PlayerPrefs.SetInt("level", 71);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "71")
		{
			if (PlayerPrefs.GetInt("level") <= 71)
			{
				PlayerPrefs.SetInt("level", 72);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "72")
		{
			if (PlayerPrefs.GetInt("level") <= 72)
			{
				PlayerPrefs.SetInt("level", 73);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "73")
		{
			if (PlayerPrefs.GetInt("level") <= 73)
			{
				PlayerPrefs.SetInt("level", 74);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "74")
		{
			if (PlayerPrefs.GetInt("level") <= 74)
			{
				PlayerPrefs.SetInt("level", 75);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "75")
		{
			if (PlayerPrefs.GetInt("level") <= 75)
			{
				PlayerPrefs.SetInt("level", 76);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "76")
		{
			if (PlayerPrefs.GetInt("level") <= 76)
			{
				PlayerPrefs.SetInt("level", 77);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "77")
		{
			if (PlayerPrefs.GetInt("level") <= 77)
			{
				PlayerPrefs.SetInt("level", 78);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "78")
		{
			if (PlayerPrefs.GetInt("level") <= 78)
			{
				PlayerPrefs.SetInt("level", 79);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "79")
		{
			if (PlayerPrefs.GetInt("level") <= 79)
			{
				PlayerPrefs.SetInt("level", 80);
				PlayerPrefs.Flush();
			}
		}
		else if (Application.loadedLevelName == "80")
		{
			// On "80" the stored level becomes 81, the same value the final-cutscene path writes.
			if (PlayerPrefs.GetInt("level") <= 80)
			{
				PlayerPrefs.SetInt("level", 81);
				PlayerPrefs.Flush();
			}
		}
	}
	
	/// <summary>
	/// Runs one second after a "next", "later" or "rate" tap. It saves the best score, unlocks the
	/// next level as RestLevel does, and loads the following scene; "20", "40", "60" and "80" load
	/// a season-completed scene instead. A scene name outside "1" to "80" loads nothing. The "next"
	/// handler on "80" returns without scheduling this, but "later" and "rate" can still schedule
	/// it there.
	/// </summary>
	private void NextLevel()
	{
		// The handlers that schedule this method do not write the best score themselves, so this
		// comparison is still made against the old best.
		if (gameController.score > PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score"))
		{
			PlayerPrefs.DeleteKey("level" + Application.loadedLevelName + "score");
			PlayerPrefs.SetInt("level" + Application.loadedLevelName + "score", gameController.score);
			PlayerPrefs.Flush();
		}
		
		if (Application.loadedLevelName == "1")
		{
			if (PlayerPrefs.GetInt("level") <= 1)
			{
				PlayerPrefs.SetInt("level", 2);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("2");
		}
		else if (Application.loadedLevelName == "2")
		{
			if (PlayerPrefs.GetInt("level") <= 2)
			{
				PlayerPrefs.SetInt("level", 3);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("3");
		}
		else if (Application.loadedLevelName == "3")
		{
			if (PlayerPrefs.GetInt("level") <= 3)
			{
				PlayerPrefs.SetInt("level", 4);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("4");
		}
		else if (Application.loadedLevelName == "4")
		{
			if (PlayerPrefs.GetInt("level") <= 4)
			{
				PlayerPrefs.SetInt("level", 5);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("5");
		}
		else if (Application.loadedLevelName == "5")
		{
			if (PlayerPrefs.GetInt("level") <= 5)
			{
				PlayerPrefs.SetInt("level", 6);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("6");
		}
		else if (Application.loadedLevelName == "6")
		{
			if (PlayerPrefs.GetInt("level") <= 6)
			{
				PlayerPrefs.SetInt("level", 7);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("7");
		}
		else if (Application.loadedLevelName == "7")
		{
			if (PlayerPrefs.GetInt("level") <= 7)
			{
				PlayerPrefs.SetInt("level", 8);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("8");
		}
		else if (Application.loadedLevelName == "8")
		{
			if (PlayerPrefs.GetInt("level") <= 8)
			{
				PlayerPrefs.SetInt("level", 9);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("9");
		}
		else if (Application.loadedLevelName == "9")
		{
			if (PlayerPrefs.GetInt("level") <= 9)
			{
				PlayerPrefs.SetInt("level", 10);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("10");
		}
		else if (Application.loadedLevelName == "10")
		{
			if (PlayerPrefs.GetInt("level") <= 10)
			{
				PlayerPrefs.SetInt("level", 11);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("11");
		}
		else if (Application.loadedLevelName == "11")
		{
			if (PlayerPrefs.GetInt("level") <= 11)
			{
				PlayerPrefs.SetInt("level", 12);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("12");
		}
		else if (Application.loadedLevelName == "12")
		{
			if (PlayerPrefs.GetInt("level") <= 12)
			{
				PlayerPrefs.SetInt("level", 13);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("13");
		}
		else if (Application.loadedLevelName == "13")
		{
			if (PlayerPrefs.GetInt("level") <= 13)
			{
				PlayerPrefs.SetInt("level", 14);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("14");
		}
		else if (Application.loadedLevelName == "14")
		{
			if (PlayerPrefs.GetInt("level") <= 14)
			{
				PlayerPrefs.SetInt("level", 15);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("15");
		}
		else if (Application.loadedLevelName == "15")
		{
			if (PlayerPrefs.GetInt("level") <= 15)
			{
				PlayerPrefs.SetInt("level", 16);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("16");
		}
		else if (Application.loadedLevelName == "16")
		{
			if (PlayerPrefs.GetInt("level") <= 16)
			{
				PlayerPrefs.SetInt("level", 17);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("17");
		}
		else if (Application.loadedLevelName == "17")
		{
			if (PlayerPrefs.GetInt("level") <= 17)
			{
				PlayerPrefs.SetInt("level", 18);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("18");
		}
		else if (Application.loadedLevelName == "18")
		{
			if (PlayerPrefs.GetInt("level") <= 18)
			{
				PlayerPrefs.SetInt("level", 19);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("19");
		}
		else if (Application.loadedLevelName == "19")
		{
			if (PlayerPrefs.GetInt("level") <= 19)
			{
				PlayerPrefs.SetInt("level", 20);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("20");
		}
		else if (Application.loadedLevelName == "20")
		{
			if (PlayerPrefs.GetInt("level") <= 20)
			{
				PlayerPrefs.SetInt("level", 21);
				PlayerPrefs.Flush();
			}
			// After level 20 the first season-completed scene loads instead of "21"; levels 40, 60
			// and 80 do the same for the later seasons.
			Application.LoadLevel("FirstSeasonCompleted");
		}
		else if (Application.loadedLevelName == "21")
		{
			if (PlayerPrefs.GetInt("level") <= 21)
			{
				PlayerPrefs.SetInt("level", 22);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("22");
		}
		else if (Application.loadedLevelName == "22")
		{
			if (PlayerPrefs.GetInt("level") <= 22)
			{
				PlayerPrefs.SetInt("level", 23);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("23");
		}
		else if (Application.loadedLevelName == "23")
		{
			if (PlayerPrefs.GetInt("level") <= 23)
			{
				PlayerPrefs.SetInt("level", 24);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("24");
		}
		else if (Application.loadedLevelName == "24")
		{
			if (PlayerPrefs.GetInt("level") <= 24)
			{
				PlayerPrefs.SetInt("level", 25);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("25");
		}
		else if (Application.loadedLevelName == "25")
		{
			if (PlayerPrefs.GetInt("level") <= 25)
			{
				PlayerPrefs.SetInt("level", 26);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("26");
		}
		else if (Application.loadedLevelName == "26")
		{
			if (PlayerPrefs.GetInt("level") <= 26)
			{
				PlayerPrefs.SetInt("level", 27);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("27");
		}
		else if (Application.loadedLevelName == "27")
		{
			if (PlayerPrefs.GetInt("level") <= 27)
			{
				PlayerPrefs.SetInt("level", 28);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("28");
		}
		else if (Application.loadedLevelName == "28")
		{
			if (PlayerPrefs.GetInt("level") <= 28)
			{
				PlayerPrefs.SetInt("level", 29);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("29");
		}
		else if (Application.loadedLevelName == "29")
		{
			if (PlayerPrefs.GetInt("level") <= 29)
			{
				PlayerPrefs.SetInt("level", 30);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("30");
		}
		else if (Application.loadedLevelName == "30")
		{
			if (PlayerPrefs.GetInt("level") <= 30)
			{
				PlayerPrefs.SetInt("level", 31);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("31");
		}
		else if (Application.loadedLevelName == "31")
		{
			if (PlayerPrefs.GetInt("level") <= 31)
			{
				PlayerPrefs.SetInt("level", 32);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("32");
		}
		else if (Application.loadedLevelName == "32")
		{
			if (PlayerPrefs.GetInt("level") <= 32)
			{
				PlayerPrefs.SetInt("level", 33);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("33");
		}
		else if (Application.loadedLevelName == "33")
		{
			if (PlayerPrefs.GetInt("level") <= 33)
			{
				PlayerPrefs.SetInt("level", 34);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("34");
		}
		else if (Application.loadedLevelName == "34")
		{
			if (PlayerPrefs.GetInt("level") <= 34)
			{
				PlayerPrefs.SetInt("level", 35);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("35");
		}
		else if (Application.loadedLevelName == "35")
		{
			if (PlayerPrefs.GetInt("level") <= 35)
			{
				PlayerPrefs.SetInt("level", 36);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("36");
		}
		else if (Application.loadedLevelName == "36")
		{
			if (PlayerPrefs.GetInt("level") <= 36)
			{
				PlayerPrefs.SetInt("level", 37);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("37");
		}
		else if (Application.loadedLevelName == "37")
		{
			if (PlayerPrefs.GetInt("level") <= 37)
			{
				PlayerPrefs.SetInt("level", 38);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("38");
		}
		else if (Application.loadedLevelName == "38")
		{
			if (PlayerPrefs.GetInt("level") <= 38)
			{
				PlayerPrefs.SetInt("level", 39);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("39");
		}
		else if (Application.loadedLevelName == "39")
		{
			if (PlayerPrefs.GetInt("level") <= 39)
			{
				PlayerPrefs.SetInt("level", 40);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("40");
		}
		else if (Application.loadedLevelName == "40")
		{
			if (PlayerPrefs.GetInt("level") <= 40)
			{
				PlayerPrefs.SetInt("level", 41);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("SecondSeasonCompleted");
		}
		else if (Application.loadedLevelName == "41")
		{
			if (PlayerPrefs.GetInt("level") <= 41)
			{
				PlayerPrefs.SetInt("level", 42);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("42");
		}
		else if (Application.loadedLevelName == "42")
		{
			if (PlayerPrefs.GetInt("level") <= 42)
			{
				PlayerPrefs.SetInt("level", 43);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("43");
		}
		else if (Application.loadedLevelName == "43")
		{
			if (PlayerPrefs.GetInt("level") <= 43)
			{
				PlayerPrefs.SetInt("level", 44);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("44");
		}
		else if (Application.loadedLevelName == "44")
		{
			if (PlayerPrefs.GetInt("level") <= 44)
			{
				PlayerPrefs.SetInt("level", 45);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("45");
		}
		else if (Application.loadedLevelName == "45")
		{
			if (PlayerPrefs.GetInt("level") <= 45)
			{
				PlayerPrefs.SetInt("level", 46);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("46");
		}
		else if (Application.loadedLevelName == "46")
		{
			if (PlayerPrefs.GetInt("level") <= 46)
			{
				PlayerPrefs.SetInt("level", 47);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("47");
		}
		else if (Application.loadedLevelName == "47")
		{
			if (PlayerPrefs.GetInt("level") <= 47)
			{
				PlayerPrefs.SetInt("level", 48);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("48");
		}
		else if (Application.loadedLevelName == "48")
		{
			if (PlayerPrefs.GetInt("level") <= 48)
			{
				PlayerPrefs.SetInt("level", 49);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("49");
		}
		else if (Application.loadedLevelName == "49")
		{
			if (PlayerPrefs.GetInt("level") <= 49)
			{
				PlayerPrefs.SetInt("level", 50);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("50");
		}
		else if (Application.loadedLevelName == "50")
		{
			if (PlayerPrefs.GetInt("level") <= 50)
			{
				PlayerPrefs.SetInt("level", 51);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("51");
		}
		else if (Application.loadedLevelName == "51")
		{
			if (PlayerPrefs.GetInt("level") <= 51)
			{
				PlayerPrefs.SetInt("level", 52);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("52");
		}
		else if (Application.loadedLevelName == "52")
		{
			if (PlayerPrefs.GetInt("level") <= 52)
			{
				PlayerPrefs.SetInt("level", 53);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("53");
		}
		else if (Application.loadedLevelName == "53")
		{
			if (PlayerPrefs.GetInt("level") <= 53)
			{
				PlayerPrefs.SetInt("level", 54);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("54");
		}
		else if (Application.loadedLevelName == "54")
		{
			if (PlayerPrefs.GetInt("level") <= 54)
			{
				PlayerPrefs.SetInt("level", 55);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("55");
		}
		else if (Application.loadedLevelName == "55")
		{
			if (PlayerPrefs.GetInt("level") <= 55)
			{
				PlayerPrefs.SetInt("level", 56);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("56");
		}
		else if (Application.loadedLevelName == "56")
		{
			if (PlayerPrefs.GetInt("level") <= 56)
			{
				PlayerPrefs.SetInt("level", 57);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("57");
		}
		else if (Application.loadedLevelName == "57")
		{
			if (PlayerPrefs.GetInt("level") <= 57)
			{
				PlayerPrefs.SetInt("level", 58);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("58");
		}
		else if (Application.loadedLevelName == "58")
		{
			if (PlayerPrefs.GetInt("level") <= 58)
			{
				PlayerPrefs.SetInt("level", 59);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("59");
		}
		else if (Application.loadedLevelName == "59")
		{
			if (PlayerPrefs.GetInt("level") <= 59)
			{
				PlayerPrefs.SetInt("level", 60);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("60");
		}
		else if (Application.loadedLevelName == "60")
		{
			if (PlayerPrefs.GetInt("level") <= 60)
			{
				PlayerPrefs.SetInt("level", 61);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("ThirdSeasonCompleted");
		}
		else if (Application.loadedLevelName == "61")
		{
			if (PlayerPrefs.GetInt("level") <= 61)
			{
				PlayerPrefs.SetInt("level", 62);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("62");
		}
		else if (Application.loadedLevelName == "62")
		{
			if (PlayerPrefs.GetInt("level") <= 62)
			{
				PlayerPrefs.SetInt("level", 63);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("63");
		}
		else if (Application.loadedLevelName == "63")
		{
			if (PlayerPrefs.GetInt("level") <= 63)
			{
				PlayerPrefs.SetInt("level", 64);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("64");
		}
		else if (Application.loadedLevelName == "64")
		{
			if (PlayerPrefs.GetInt("level") <= 64)
			{
				PlayerPrefs.SetInt("level", 65);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("65");
		}
		else if (Application.loadedLevelName == "65")
		{
			if (PlayerPrefs.GetInt("level") <= 65)
			{
				PlayerPrefs.SetInt("level", 66);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("66");
		}
		else if (Application.loadedLevelName == "66")
		{
			if (PlayerPrefs.GetInt("level") <= 66)
			{
				PlayerPrefs.SetInt("level", 67);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("67");
		}
		else if (Application.loadedLevelName == "67")
		{
			if (PlayerPrefs.GetInt("level") <= 67)
			{
				PlayerPrefs.SetInt("level", 68);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("68");
		}
		else if (Application.loadedLevelName == "68")
		{
			if (PlayerPrefs.GetInt("level") <= 68)
			{
				PlayerPrefs.SetInt("level", 69);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("69");
		}
		else if (Application.loadedLevelName == "69")
		{
			if (PlayerPrefs.GetInt("level") <= 69)
			{
				PlayerPrefs.SetInt("level", 70);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("70");
		}
		else if (Application.loadedLevelName == "70")
		{
			if (PlayerPrefs.GetInt("level") <= 70)
			{
				PlayerPrefs.SetInt("level", 71);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("71");
		}
		else if (Application.loadedLevelName == "71")
		{
			if (PlayerPrefs.GetInt("level") <= 71)
			{
				PlayerPrefs.SetInt("level", 72);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("72");
		}
		else if (Application.loadedLevelName == "72")
		{
			if (PlayerPrefs.GetInt("level") <= 72)
			{
				PlayerPrefs.SetInt("level", 73);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("73");
		}
		else if (Application.loadedLevelName == "73")
		{
			if (PlayerPrefs.GetInt("level") <= 73)
			{
				PlayerPrefs.SetInt("level", 74);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("74");
		}
		else if (Application.loadedLevelName == "74")
		{
			if (PlayerPrefs.GetInt("level") <= 74)
			{
				PlayerPrefs.SetInt("level", 75);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("75");
		}
		else if (Application.loadedLevelName == "75")
		{
			if (PlayerPrefs.GetInt("level") <= 75)
			{
				PlayerPrefs.SetInt("level", 76);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("76");
		}
		else if (Application.loadedLevelName == "76")
		{
			if (PlayerPrefs.GetInt("level") <= 76)
			{
				PlayerPrefs.SetInt("level", 77);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("77");
		}
		else if (Application.loadedLevelName == "77")
		{
			if (PlayerPrefs.GetInt("level") <= 77)
			{
				PlayerPrefs.SetInt("level", 78);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("78");
		}
		else if (Application.loadedLevelName == "78")
		{
			if (PlayerPrefs.GetInt("level") <= 78)
			{
				PlayerPrefs.SetInt("level", 79);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("79");
		}
		else if (Application.loadedLevelName == "79")
		{
			if (PlayerPrefs.GetInt("level") <= 79)
			{
				PlayerPrefs.SetInt("level", 80);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("80");
		}
		else if (Application.loadedLevelName == "80")
		{
			if (PlayerPrefs.GetInt("level") <= 80)
			{
				PlayerPrefs.SetInt("level", 81);
				PlayerPrefs.Flush();
			}
			Application.LoadLevel("FourthSeasonCompleted");
		}
	}
	
	/// <summary>
	/// Ends the 0.2 s tap-counting window that a tap in TapSelect started.
	/// </summary>
	private void TouchCountToZero()
	{
		MoveScreen.count = 0;
	}
	
	/// <summary>
	/// Runs 0.5 s after sound is switched on: it hides the sound-off marker and restores full
	/// listener volume.
	/// </summary>
	private void SoundEnable()
	{
		this.sound_disable.renderer.enabled = false;
		AudioListener.volume = 1f;
	}
	
	/// <summary>
	/// Runs 0.5 s after sound is switched off: it shows the marker and sets the global listener
	/// volume to 0, which silences every audio source.
	/// </summary>
	private void SoundDisable()
	{
		this.sound_disable.renderer.enabled = true;
		AudioListener.volume = 0f;
	}
	
	/// <summary>
	/// Invoked one second after "quit", once the loading popup has had time to animate in.
	/// </summary>
	private void PreviousLevel()
	{
		Application.LoadLevel(this.prevLevel);
	}
	
	/// <summary>
	/// Clears gameController.winningMode 0.25 s after the pause menu closes, repeating the clear
	/// made at once in the "close" handler.
	/// </summary>
	private void WinningModeTrue()
	{
		gameController.winningMode = false;
	}
	
	/// <summary>
	/// Calls the ad binding's showAd, one second after a "next" tap on any level not in the
	/// excluded list.
	/// </summary>
	private void GiftAd()
	{
		AdBuddizBinding.showAd();
	}
}
