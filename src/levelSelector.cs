/*
 * Drives the level-select screen. Tapping any object except one named "lock" fades the audio and
 * loads the scene named after that object, and Escape returns to Intro. Start swaps the level
 * music back for the menu music through shared static flags on gameController and mainMenu.
 */
using UnityEngine;


public class levelSelector : MonoBehaviour {
	public GameObject popupLoading;
	public string[] levels;
	private string currentTouchedName;
	public GameObject fade;
	private bool volumingdown;
	private bool volumingup;
	public GameObject musicprefab;
	private GameObject music;
	// Use this for initialization
	void Start () {
		GameObject gmusic = GameObject.Find("BMusic(Clone)");
		if(gmusic != null){
			Destroy(gmusic);
			// Clearing soundyes lets gameController spawn its music again on the next level.
			gameController.soundyes = false;
		}
		if(!mainMenu.wasmusic && PreviewLabs.PlayerPrefs.GetInt("sound")==0){
			Instantiate(musicprefab,transform.position,transform.rotation);
			mainMenu.wasmusic = true;
		}
		if(Application.loadedLevelName=="SpringLevels" && PreviewLabs.PlayerPrefs.GetInt("theme") != 0 && mainMenu.fadecontroller == false){
			Destroy(fade);
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		TapSelect();
		if(Input.GetKeyDown(KeyCode.Escape)){
			popupLoading.animation.Play();
			Invoke("LoadIntro", 1);
		}
		if(volumingdown)
			AudioListener.volume -= 0.03f;
		if(volumingup)
			AudioListener.volume += 0.03f;
		// These clamps end the ramp. At 0.03 per frame, a fade from 1 reaches 0 after 34 frames
		// and stops.
		if(AudioListener.volume <= 0){
			AudioListener.volume = 0;
			volumingdown = false;
		}
		else if(AudioListener.volume >= 1){
			AudioListener.volume = 1;
			volumingup = false;
		}
	}
	void TapSelect(){
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
					
			 if(Physics.Raycast(ray, out hit)){
						// The hit object's name is later passed to Application.LoadLevel, so it
						// has to match a scene name.
						if(hit.transform.gameObject.name != "lock"){
							currentTouchedName = hit.transform.gameObject.name;
							popupLoading.animation.Play();
							volumingdown = true;
							mainMenu.thememusicplaying=false;
							Invoke("LoadLevel1", 1);
						}					
					}
				}
			}
		}
		void LoadLevel1 (){
			music = GameObject.Find ("ThemeMusic(Clone)");
			mainMenu.wasmusic = false;
		if(music!=null )
			Destroy (music);
			Application.LoadLevel (currentTouchedName);		
	}
	
	
	
	void LoadIntro(){
		Application.LoadLevel("Intro");
	}
}
