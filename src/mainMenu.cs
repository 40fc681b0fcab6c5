/*
 * Drives the main menu scene. Start reads the saved preferences (progress level, sound, language
 * and detail setting) and shapes the scene from them: it destroys locked season objects and
 * arrows, spawns finish particles and picks the planet material. Each frame, Update handles
 * Escape, Space and right-click, steps the global volume fade, and calls TapSelect, which raycasts
 * each new touch and acts on the name of the object hit. Two flags gate which taps are accepted:
 * smovalue while the SMO panel is in, and popupvalue while the quit popup is open. Scene loads and
 * some visual toggles go through Invoke so their animations can play first, and every PlayerPrefs
 * call goes to the PreviewLabs class through the alias.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class mainMenu : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene loads; it records that theme music has been
	/// started, so returning to the menu with sound on does not spawn another copy.
	/// </summary>
	public static bool wasmusic = false;

	public GameObject[] uchuchchu;
	public int prefs;
	public GameObject popup1;
	public GameObject popup1mini;
	public GameObject popup2mini;
	public GameObject popupLoading;
	public GameObject SMO;
	/// <summary>
	/// 1 while the SMO panel is slid in, 0 otherwise; quit, yes, no and SMO taps check it.
	/// </summary>
	private int smovalue;
	/// <summary>
	/// 1 while the quit popup is shown, 0 otherwise; set when the popup opens and cleared by the no
	/// tap.
	/// </summary>
	private int popupvalue;
	public GameObject SMOarrow;
	public GameObject panel1;
	public GameObject panel2;
	/// <summary>
	/// Track whether each panel is currently in, so the st tap can toggle it and closing SMO slides
	/// out only what is shown.
	/// </summary>
	private bool panel1bool;
	private bool panel2bool;
	public GameObject buttons;
	public GameObject sound_disable;
	public GameObject lod_on;
	public GameObject lod_off;
	public GameObject lan_en;
	public GameObject lan_uz;
	public GameObject lan_ru;
	public GameObject[] arrows;
	public GameObject cloudFade;
	public GameObject cloudFadeOut;
	public static string language;
	private int level;
	public static bool fadecontroller;
	public static bool themevideo;
	public GameObject secondvideolocker;

	public GameObject menuFinishParticle;
	public GameObject springFinishParticle;
	public GameObject planet;
	public GameObject musicprefab;
	private GameObject music;
	public string mName;
	public GameObject planetmain;
	public Material planet1;
	public Material planet2;
	public Material planet3;
	public static bool thememusicplaying;
	private bool volumingdown=false;
	private bool volumingup=false;
	private GameObject gamemusic;

	// Use this for initialization
	void Start () {
		// A leftover BMusic instance is destroyed on entering the menu, and
		// gameController.soundyes is cleared with it.
		GameObject bMusic=GameObject.Find("BMusic(Clone)");
		if(bMusic!=null){
			Destroy(bMusic);
			gameController.soundyes=false;
		}

		// Sound pref 0 means sound on; the static wasmusic check keeps a second music instance
		// from being spawned each time the menu loads.
		if(wasmusic==false && PlayerPrefs.GetInt("sound")==0){
			Instantiate(musicprefab,transform.position,transform.rotation);
			wasmusic=true;
		}
		if(PlayerPrefs.GetInt("secondvideo")==1){
			Destroy(secondvideolocker);
		}
		fadecontroller=false;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// The level picks one of five bands: 80 and up, 61..79, 41..60, 21..40, 20 and below; they
		// do not overlap, so exactly one runs. Example: level 50 falls in 41..60, so the winter
		// objects, arrows 0, 1 and 3 and uchuchchu[3] are removed and two spring particles spawn.
		level=PlayerPrefs.GetInt("level");
			if(level>=80){
				Destroy(arrows[0]);
				Destroy(arrows[1]);
				Destroy(arrows[2]);
				Destroy(arrows[3]);
				Instantiate(menuFinishParticle,planet.transform.position,planet.transform.rotation);
				}
			if(level<80 && level>60){
				Destroy(arrows[0]);
				Destroy(arrows[1]);
				Destroy(arrows[2]);
				Instantiate(springFinishParticle,planet.transform.position,planet.transform.rotation);
				Instantiate(springFinishParticle,planet.transform.position,new Quaternion(0.0f, 0.0f, 90, 90));
				Instantiate(springFinishParticle,planet.transform.position,new Quaternion(0.0f, 0.0f, 0.0f, 180));
			}	
			if(level<=60 &&  level>40){
				Destroy(GameObject.Find("winter"));
				Destroy(GameObject.Find("winter1"));
				Destroy(arrows[0]);
				Destroy(arrows[1]);
				Destroy(arrows[3]);
				Destroy(uchuchchu[3]);
				Instantiate(springFinishParticle,planet.transform.position,planet.transform.rotation);
				Instantiate(springFinishParticle,planet.transform.position,new Quaternion(0.0f, 0.0f, 90, 90));
			}	
			if(level<=40 &&  level>20){
				Destroy(GameObject.Find("fall"));
				Destroy(GameObject.Find("fall1"));
				Destroy(GameObject.Find("winter"));
				Destroy(GameObject.Find("winter1"));
				Destroy(arrows[0]);
				Destroy(arrows[3]);
				Destroy(arrows[2]);
				Destroy(uchuchchu[2]);
				Destroy(uchuchchu[3]);
				Instantiate(springFinishParticle,planet.transform.position,planet.transform.rotation);
			}	
			// A stored level of 0 on first run also lands here, because the read happens before
			// the default of 1 is written below.
			if(level<=20){
				Destroy(GameObject.Find("summer"));
				Destroy(GameObject.Find("summer1"));
				Destroy(GameObject.Find("fall"));
				Destroy(GameObject.Find("fall1"));
				Destroy(GameObject.Find("winter"));
				Destroy(GameObject.Find("winter1"));
				Destroy(arrows[3]);
				Destroy(arrows[1]);
				Destroy(arrows[2]);
				Destroy(uchuchchu[1]);
				Destroy(uchuchchu[2]);
				Destroy(uchuchchu[3]);
			}

		// The language string follows the stored value: 0 "en", 2 "ru", any other "uz".
		if(PlayerPrefs.GetInt("language")==0){
						language="en";
				}else if(PlayerPrefs.GetInt("language")==2){
					language="ru";
				}else{
					language="uz";
		}
		// First run: level 0 is replaced by 1 and flushed, so later reads see a started game.
		if(PlayerPrefs.GetInt("level") == 0){
				PlayerPrefs.SetInt ("level", 1);
				PlayerPrefs.Flush();
		}
		// Only the visible button keeps its collider, so a tap always hits the one shown and flips
		// to the other. Values other than 0 and 1 leave both buttons as placed in the scene.
		if(PlayerPrefs.GetInt("lod") == 0){
			
			lod_on.gameObject.renderer.enabled=true;
			lod_on.collider.enabled=true;
			lod_off.gameObject.renderer.enabled=false;
			lod_off.collider.enabled=false;
			
		}else if(PlayerPrefs.GetInt("lod") == 1){
			
				lod_on.gameObject.renderer.enabled=false;
			lod_on.collider.enabled=false;
			lod_off.gameObject.renderer.enabled=true;
			lod_off.collider.enabled=true;
			
		}
		// Shows only the button for the saved language. Values other than 0..2 leave all three
		// untouched, while the language string above falls back to uz for them.
		if(PlayerPrefs.GetInt("language") == 0){
			
			lan_en.gameObject.renderer.enabled=true;
			lan_en.collider.enabled=true;
			lan_uz.gameObject.renderer.enabled=false;
			lan_uz.collider.enabled=false;
			lan_ru.gameObject.renderer.enabled=false;
			lan_ru.collider.enabled=false;
			
		}else if(PlayerPrefs.GetInt("language") == 1){
			
			lan_en.gameObject.renderer.enabled=false;
			lan_en.collider.enabled=false;
			lan_uz.gameObject.renderer.enabled=true;
			lan_uz.collider.enabled=true;
			lan_ru.gameObject.renderer.enabled=false;
			lan_ru.collider.enabled=false;
			
		}
			else if(PlayerPrefs.GetInt("language") == 2){
			
			lan_en.gameObject.renderer.enabled=false;
			lan_en.collider.enabled=false;
			lan_uz.gameObject.renderer.enabled=false;
			lan_uz.collider.enabled=false;
			lan_ru.gameObject.renderer.enabled=true;
			lan_ru.collider.enabled=true;
			
		}
	// Planet material by band: up to 20 gives planet1, 21..40 gives planet2, above 40 gives
	// planet3. For example, level 30 gives planet2.
	if(level<=20){
		planetmain.renderer.sharedMaterial=planet1;
	}else if(level>20 && level<=40){
		planetmain.renderer.sharedMaterial=planet2;
	}else if(level>40){
		planetmain.renderer.sharedMaterial=planet3;
	}

		// The sound_disable overlay is shown when sound is off (1) and hidden when it is on (0).
		if(PlayerPrefs.GetInt("sound")==1){
			sound_disable.renderer.enabled=true;
		}else if(PlayerPrefs.GetInt("sound")==0){
			sound_disable.renderer.enabled=false;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
		// Right-click with theme 0 does the same as a season tap with theme 0: it starts the cloud
		// fade and loads the Cutscene scene one second later.
		if(Input.GetMouseButtonDown(1) && PlayerPrefs.GetInt("theme")==0){
			cloudFade.animation.Play();
			Invoke("LoadFirst", 1f);
		}
		
		// GetKey stays true on every frame Escape is held, but setting popupvalue to 1 keeps the
		// popup from replaying on the following frames.
		if(Input.GetKey(KeyCode.Escape) && smovalue==0 && popupvalue==0){
			popup1.animation.Play("popup1in");
			popup1mini.animation.Play("popupMini2in");
			popup2mini.animation.Play("popupMini1in");
			buttons.animation.CrossFade("buttons_out");
			Invoke("YesIdle", 0.5f);
			popupvalue=1;
		}
		// Space loads the spring scene at once, with no loading popup or delay.
		if(Input.GetKey(KeyCode.Space)){
			Application.LoadLevel("SpringLevels");
		}

		// Each frame moves the global volume by 0.03, so a full fade takes about 34 frames (1 /
		// 0.03 ≈ 33.3). The clamp below stops it at 0 or 1 and clears the active flag.
		if(volumingdown){
			AudioListener.volume-=0.03f;
		}
		if(volumingup){
			AudioListener.volume+=0.03f;
		}
		if(AudioListener.volume<=0){
			AudioListener.volume=0;
			volumingdown=false;
		}else if(AudioListener.volume>=1){
			AudioListener.volume=1;
			volumingup=false;
		}
		TapSelect ();
	}
	/// <summary>
	/// Each touch in its Began phase is cast as a ray from the main camera, and the hit object's
	/// name picks the action. The checks are separate ifs, so every one is tested against the same
	/// name.
	/// </summary>
	void TapSelect () 
	{
		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Moved)
			{
				var ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.gameObject.name=="credits"){
						popupLoading.animation.Play("popupLoadingIn");
						Invoke("LoadCredits", 1f);
					}
					if(hit.transform.gameObject.name=="more"){
						Application.OpenURL("http://apps.example/android?language=en&tag=apps");
					}
					// From on (0), the pref becomes 1, the volume fades down, and wasmusic is
					// cleared so music can start again later. From off (1), the pref becomes 0,
					// the existing ThemeMusic instance is replayed or a new one spawned, and the
					// volume fades up. The overlay flips 0.5 s later.
					if(hit.transform.gameObject.name=="sound"){
						buttons.animation.Play("buttons_snd");
						if(PlayerPrefs.GetInt("sound")==0){
							PlayerPrefs.SetInt("sound",1);
							volumingdown=true;
							volumingup=false;
							wasmusic=false;
							Invoke("SoundDisable", 0.5f);
						}else if(PlayerPrefs.GetInt("sound")==1){
							PlayerPrefs.SetInt("sound",0);
							music=GameObject.Find("ThemeMusic(Clone)");
							if(wasmusic==false && music!=null){
								music.audio.Play();
								wasmusic=true;
							}else if(wasmusic==false && music==null){
								Instantiate(musicprefab,transform.position,transform.rotation);
								wasmusic=true;
							}
							volumingup=true;
							volumingdown=false;
							Invoke("SoundEnable", 0.5f);
						}
					}
					// Opens the same quit popup as Escape in Update. YesIdle runs 0.5 s later.
					if(hit.transform.gameObject.name=="quit"  && smovalue==0 && popupvalue==0){
						popup1.animation.Play("popup1in");
						popup1mini.animation.Play("popupMini2in");
						popup2mini.animation.Play("popupMini1in");
						buttons.animation.CrossFade("buttons_out");
						Invoke("YesIdle", 0.5f);
						popupvalue=1;
					}
					if(hit.transform.gameObject.name=="no" && smovalue==0){
						popup1.animation.CrossFade("popup1out",0.2f);
						popup1mini.animation.CrossFade("popupMini2out",0.2f);
						popup2mini.animation.CrossFade("popupMini1out",0.2f);
						popupvalue=0;
						buttons.animation.CrossFade("buttons_in",0.2f);
					}
					// Prefs are flushed before the 0.4 s delay, so they are written before
					// Application.Quit runs.
					if(hit.transform.gameObject.name=="yes" && smovalue==0){
						PlayerPrefs.Flush();
						Invoke("QuitApp", 0.4f);
					}
					// && binds tighter than ||, so this reads (spring and no popup) or (spring1
					// and no popup). With theme 0, each season tap goes to the Cutscene scene with
					// themevideo false and a volume fade; otherwise the loading popup plays and
					// the season scene loads after one second.
					if(hit.transform.gameObject.name=="spring"  && popupvalue==0 ||  hit.transform.gameObject.name=="spring1" && popupvalue==0){
						if(PlayerPrefs.GetInt("theme")==0){
							cloudFade.animation.Play();
							volumingdown=true;
							themevideo=false;
							Invoke("LoadFirst", 1f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue==0 && smovalue==0){
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadSpring", 1f);
						}
					}
					// Same pattern as spring, ending in LoadSummer.
					if(hit.transform.gameObject.name=="summer" && popupvalue==0 ||  hit.transform.gameObject.name=="summer1"  && popupvalue==0){
						if(PlayerPrefs.GetInt("theme")==0){
							cloudFade.animation.Play();
							themevideo=false;
							volumingdown=true;
							Invoke("LoadFirst", 1f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue==0 && smovalue==0){
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadSummer", 1f);
						}
					}if(hit.transform.gameObject.name=="fall"  && popupvalue==0 ||  hit.transform.gameObject.name=="fall1" && popupvalue==0){
						if(PlayerPrefs.GetInt("theme")==0){
							cloudFade.animation.Play();
							themevideo=false;
							volumingdown=true;
							Invoke("LoadFirst", 1f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue==0 && smovalue==0){
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadFall", 1f);
						}
					}
					// Same pattern as spring, ending in LoadWinter.
					if(hit.transform.gameObject.name=="winter" && popupvalue==0 ||  hit.transform.gameObject.name=="winter1" && popupvalue==0){
						if(PlayerPrefs.GetInt("theme")==0){
							cloudFade.animation.Play();
							themevideo=false;
							volumingdown=true;
							Invoke("LoadFirst", 1f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue==0 && smovalue==0){
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadWinter", 1f);
						}
					}
					// The else-if matters: the first branch sets smovalue to 1, so a plain if
					// would let the same tap close the panel again at once. Closing also slides
					// out any panel left in.
					if(hit.transform.gameObject.name=="SMO"  && smovalue==0 && popupvalue==0){
						SMO.animation.Play("SMOin");
						SMOarrow.animation.Play("SMOarrow_back");
						smovalue=1;
						buttons.animation.CrossFade("buttons_out");
					}else if(hit.transform.gameObject.name=="SMO"  && smovalue==1 && popupvalue==0){
						SMO.animation.Play("SMOout");
						smovalue=0;
						SMOarrow.animation.Play("SMOarrow_front");
						buttons.animation.CrossFade("buttons_in");
						if(panel1bool){
							panel1.animation.Play("panel_out");	
							panel1bool=false;
						}
						if(panel2bool){
							panel2.animation.Play("panel_out");	
							panel2bool=false;
						}
					}
					if(hit.transform.gameObject.name=="fb"){
						Application.OpenURL("http://www.facebook.com/examplegame");
					}
					if(hit.transform.gameObject.name=="tw"){
						Application.OpenURL("http://www.twitter.com/examplegame");
					}
				// Toggles panel1, sliding panel2 out when panel1 comes in.
				if(hit.transform.gameObject.name=="st"){
						if(!panel1bool){
							panel1.animation.Play("panel_in");	
							panel1bool=true;
							if(panel2bool){
							panel2.animation.Play("panel_out");	
							panel2bool=false;
							}
						}else{
							panel1.animation.Play("panel_out");	
							panel1bool=false;
						}
					}
					if(hit.transform.gameObject.name=="ra"){
						Application.OpenURL("market://details?id=com.example.game");
					}
					if(hit.transform.gameObject.name=="vd"){
						Application.OpenURL("market://details?id=com.example.game");
					}
					// Tapping the visible detail button swaps in the other one and saves the
					// matching value: loon writes 1 and looff writes 0.
					if(hit.transform.gameObject.name=="loon"){
						lod_off.gameObject.renderer.enabled=true;
						lod_off.collider.enabled=true;
						lod_on.collider.enabled=false;
						lod_on.gameObject.renderer.enabled=false;
						PlayerPrefs.SetInt("lod",1);
						PlayerPrefs.Flush();	
					}
					if(hit.transform.gameObject.name=="looff"){
						lod_off.gameObject.renderer.enabled=false;
						lod_off.collider.enabled=false;
						lod_on.gameObject.renderer.enabled=true;
						lod_on.collider.enabled=true;
						PlayerPrefs.SetInt("lod",0);
						PlayerPrefs.Flush();
					}
					// The language taps cycle: the en button switches to uz (1), the uz button to
					// ru (2), and the ru button back to en (0). Only the pref changes here; the
					// static language string follows it the next time Start runs.
					if(hit.transform.gameObject.name=="laen"){
						lan_uz.gameObject.renderer.enabled=true;
						lan_uz.collider.enabled=true;
						lan_en.collider.enabled=false;
						lan_en.gameObject.renderer.enabled=false;
						lan_ru.collider.enabled=false;
						lan_ru.gameObject.renderer.enabled=false;
						PlayerPrefs.SetInt("language",1);
						PlayerPrefs.Flush();	
					}
					if(hit.transform.gameObject.name=="lauz"){
						lan_uz.gameObject.renderer.enabled=false;
						lan_uz.collider.enabled=false;
						lan_en.gameObject.renderer.enabled=false;
						lan_en.collider.enabled=false;
						lan_ru.gameObject.renderer.enabled=true;
						lan_ru.collider.enabled=true;
						PlayerPrefs.SetInt("language",2);
						PlayerPrefs.Flush();	
					}
					if(hit.transform.gameObject.name=="laru"){
						lan_uz.gameObject.renderer.enabled=false;
						lan_uz.collider.enabled=false;
						lan_en.gameObject.renderer.enabled=true;
						lan_en.collider.enabled=true;
						lan_ru.gameObject.renderer.enabled=false;
						lan_ru.collider.enabled=false;
						PlayerPrefs.SetInt("language",0);
						PlayerPrefs.Flush();
					}
					// Both video buttons start the cloud fade, set themevideo true and load their
					// cutscene after one second.
					if(hit.transform.gameObject.name=="01"){
						cloudFade.animation.Play();
						themevideo=true;
						Invoke("LoadFirst",1f);
					}
					if(hit.transform.gameObject.name=="02"){
						cloudFade.animation.Play();
						themevideo=true;
						Invoke("LoadSecond",1f);
					}
					// Any tap that hits an object clears a set cloudout pref and flushes it.
					if(PlayerPrefs.GetInt("cloudout")==1){
						PlayerPrefs.SetInt("cloudout",0);
						PlayerPrefs.Flush();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs 0.5 s after the popup opens. The check skips the idle animation if no was tapped in the
	/// meantime.
	/// </summary>
	void YesIdle () {
		if(popupvalue==1){
			popup2mini.animation.CrossFade("popupMiniYesIdle");
		}
	}
	/// <summary>
	/// The scene loaders are called through Invoke by name, so the strings passed to Invoke must
	/// match these method names exactly.
	/// </summary>
	void LoadSpring () {
		Application.LoadLevel("SpringLevels");
	}
	void LoadSummer () {
		Application.LoadLevel("SummerLevels");
	}
	void LoadFall () {
		Application.LoadLevel("FallLevels");
	}
	void LoadWinter () {
		Application.LoadLevel("WinterLevels");
	}
	void LoadFirst () {
		Application.LoadLevel("Cutscene");
	}
	void LoadSecond () {
		Application.LoadLevel("Cutscene2");
	}
	/// <summary>
	/// Invoked 0.5 s after a sound tap, so the overlay changes after the button animation has
	/// started.
	/// </summary>
	void SoundEnable () {
		sound_disable.renderer.enabled=false;
	}
	void SoundDisable () {
		sound_disable.renderer.enabled=true;
	}
	void LoadCredits () {
		Application.LoadLevel("Credits");
	}
	void QuitApp () {
		Application.Quit();
	}
}
