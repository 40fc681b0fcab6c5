/*
 * Runs one level. Start resets the static counters and flags that other scripts read and write,
 * Update watches those counters for the win and handles keys, and OnGUI draws the score and the
 * pause button. Finish zones decrement the per-animal counters and fruit adds to score, both
 * through static fields, so their starting values come only from Start running on each scene load.
 * Winning, Award and CreateParticle run as a timed Invoke chain that ends by setting
 * MoveScreen.awardLock.
 */
using UnityEngine;

public class gameController : MonoBehaviour {
	public GameObject adPopup;
	public static bool pauseAdView = false;
	public GameObject award;
	public GameObject awardParticle;
	public AudioClip awardAudio;
	public int win;
	public int birdWin;
	public int catWin;
	public int bunnyWin;
	public int dogWin;
	public int frogWin;
	/// <summary>
	/// These start from the inspector targets above and are counted down by finish zones. A value
	/// of -100 marks that the win has already fired.
	/// </summary>
	public static int winningCount;
	public static int birdCount;
	public static int catCount;
	public static int bunnyCount;
	public static int dogCount;
	public static int frogCount;
	public GameObject popupLoading;
	public GameObject highScorePopup;
	public GameObject winnerPopup;
	public GameObject pausePopup;
	public GameObject helpPopup;
	public string prevLevel = "";
	public static bool winningMode;
	public AudioClip finishWinning;
	public static int sound;
	public static int score;
	public static int allscore;
	public GUIStyle style;
	public GUIStyle styleblack;
	public GUIStyle restStyle;
	public GUIStyle style2;
	public GUIStyle style2black;
	public static int currentAddedScore;
	public Rect restartMin;
	public Rect restartMid;
	public Rect restartMax;
	public GameObject particleTransform1;
	public GameObject particleTransform2;
	public GameObject particleTransform3;
	public GameObject finishParticle;
	public GameObject environment;
	public GameObject environment1;
	public GameObject tutorial;
	public string currentLevelName;
	private GameObject music;
	public static bool pausemode;
	public static bool aimmode;
	public static bool soundyes;
	public GameObject gamemusicprefab;
	private GameObject gamemusic;
	private int currentlevelscore;
	private int language;
	private GameObject thememusic;


	// Use this for initialization
	void Start () {
		thememusic = GameObject.Find ("ThemeMusic(Clone)");
		if(thememusic){
			Destroy(thememusic);
			
		}
		
		// soundyes is static and outlives a scene load, so a restart with it still true spawns no
		// new music copy. levelSelector clears it when it destroys that music.
		if(!soundyes && PreviewLabs.PlayerPrefs.GetInt("sound")==0){
			Instantiate(gamemusicprefab,transform.position,transform.rotation);
			soundyes = true;
		
		}

		language = PreviewLabs.PlayerPrefs.GetInt ("language");
		currentlevelscore = PreviewLabs.PlayerPrefs.GetInt("level"+Application.loadedLevelName+"score");
		mainMenu.fadecontroller = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		allscore = PreviewLabs.PlayerPrefs.GetInt ("allscore");
		sound = PreviewLabs.PlayerPrefs.GetInt("sound");
		// A stored sound value of 0 means sound on; any other value mutes all audio.
		if(sound==0){
		AudioListener.volume = 1;
		}
		else{
			AudioListener.volume = 0;
		}
		winningMode = false;
		pausemode = false;
		score = 0;
		currentAddedScore = 0;
		if(sound == 0){
			audio.Play();
		}
		winningCount = win;
		birdCount = birdWin;
		catCount = catWin;
		bunnyCount = bunnyWin;
		dogCount = dogWin;
		frogCount = frogWin;
		if(PreviewLabs.PlayerPrefs.GetInt("lod")==1){
			Destroy(environment);
			Destroy(environment1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.R)){
			Application.LoadLevel(Application.loadedLevel);
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
		
			if(pausemode){
				if(helpPopup!=null){
				helpPopup.animation.Play("help_in");
				helpPopup.animation.PlayQueued("help_idle");
				}
				pausePopup.animation.Play("pauseMenuOut");
				pausemode = false;

			}
			else{
				popupLoading.animation.Play("popupLoadingIn");
				// The scene changes 1 s after the loading popup starts.
				Invoke("PreviousLevel", 1);

			}
			
			
			}
		// Every counter must lie between -99 and 0. Example: win=3 and birdWin=1 with the rest at
		// 0. Three all-zone finishes and one bird finish bring both to 0, so this fires. Setting
		// winningCount to -100 makes the next frame fail the check, so the effects and Winning run
		// once.
		if(winningCount <= 0 && winningCount> -100 && birdCount <= 0 && birdCount> -100 && catCount <= 0 && catCount> -100 && bunnyCount > -100 && bunnyCount <= 0 && dogCount > -100 && dogCount <= 0 && frogCount > -100 && frogCount <= 0 ){
			Invoke("Winning", 1);
			if(particleTransform1 != null){
				Instantiate(finishParticle, particleTransform1.transform.position, particleTransform1.transform.rotation);
			}
			if(particleTransform2 != null){
				Instantiate(finishParticle, particleTransform2.transform.position, particleTransform2.transform.rotation);
			}
			if(particleTransform3 != null){
				Instantiate(finishParticle, particleTransform3.transform.position, particleTransform3.transform.rotation);
			}
			if(sound == 0)
			audio.PlayOneShot(finishWinning);
			
			winningCount = -100;
			
		}
	}
	void OnGUI(){
		if(!FinalCutsceneScript.completed){	
		if(!winningMode && !pausemode){
			// Each value is drawn twice, first in the black style offset by one pixel, then in the
			// normal style, giving a shadow.
			GUI.Label(new Rect(Screen.width-419,16,400,50),""+score,styleblack);
			GUI.Label(new Rect(Screen.width-420,15,400,50),""+score,style);	
			// The stored best score appears only when above zero. Languages 0 and 2 show the same
			// English label, and any other value shows none.
			if(currentlevelscore>0){
				if(language == 0){
					GUI.Label(new Rect(Screen.width-419,36,400,50),"high score:",style2black);
					GUI.Label(new Rect(Screen.width-419,51,400,50),""+currentlevelscore,style2black);
					GUI.Label(new Rect(Screen.width-420,35,400,50),"high score:",style2);
					GUI.Label(new Rect(Screen.width-419,50,400,50),""+currentlevelscore,style2);
				}
				if (language == 1){
					GUI.Label(new Rect(Screen.width-419,36,400,50),"yuqori hisob:",style2black);
					GUI.Label(new Rect(Screen.width-419,51,400,50),""+currentlevelscore,style2black);
					GUI.Label(new Rect(Screen.width-420,35,400,50),"yuqori hisob:",style2);
					GUI.Label(new Rect(Screen.width-419,50,400,50),""+currentlevelscore,style2);
				}
				if (language == 2){
					GUI.Label(new Rect(Screen.width-419,36,400,50),"high score:",style2black);
					GUI.Label(new Rect(Screen.width-419,51,400,50),""+currentlevelscore,style2black);
					GUI.Label(new Rect(Screen.width-420,35,400,50),"high score:",style2);
					GUI.Label(new Rect(Screen.width-419,50,400,50),""+currentlevelscore,style2);
				}
			}
			
		}
		if(!pausemode){
		// One of three pause-button rectangles is chosen by screen width: 800 and up, 600 to 799,
		// or below 600.
		if(Screen.width>= 800){
			if(!winningMode && GUI.Button(restartMax,"",restStyle)){

				if(adPopup){
				
				
				
					adPopup.animation.Play("PauseAdsPopup");
				}
						pauseAdView=true;
				// pauseAdView is set before the 3 s delayed PauseAd, which checks it before
				// showing an ad.
				Invoke("PauseAd",3);
					pausePopup.animation.CrossFade("pauseMenuIn");
					pausemode = true;
				// Aiming is switched off while paused, and the help popup slides out only when
				// aimmode is false.
				ZoomController.aim = false;
				if(helpPopup!=null && !aimmode){
					helpPopup.animation.Play("help_out");
						
					}
				
			}
		}
		else if(Screen.width<800 && Screen.width>=600){
			if(!winningMode && GUI.Button(restartMid,"",restStyle)){
				if(adPopup){
				
				
				
					adPopup.animation.Play("PauseAdsPopup");
				}
										pauseAdView=true;
				Invoke("PauseAd",3);
					pausePopup.animation.CrossFade("pauseMenuIn");
					pausemode = true;
					ZoomController.aim = false;
					if(helpPopup!=null && !aimmode){
						helpPopup.animation.Play("help_out");
						
					}
				
			}
		
		}
		  else if(Screen.width<600 && !winningMode){
			if(GUI.Button(restartMin,"",restStyle)){
				if(adPopup){
				
				
				
					adPopup.animation.Play("PauseAdsPopup");
				}
					pauseAdView=true;
				Invoke("PauseAd",3);
					pausePopup.animation.CrossFade("pauseMenuIn");
					pausemode = true;
					ZoomController.aim = false;
					if(helpPopup!=null && !aimmode){
						helpPopup.animation.Play("help_out");
						
					}
				
			}
		}
		}
		}
		
	}
	void PreviousLevel(){
		Application.LoadLevel(prevLevel);
		
	}
	void Winning(){
		if (Application.loadedLevelName=="5"){
			GiftizBinding.missionComplete();
		}

		// A win reached while paused closes the pause menu first.
		if(pausemode){
			pausePopup.animation.Play("pauseMenuOut");
			pausemode = false;
		}
		winningMode = true;
	
		// A stored score of 1 or more also shows the high-score popup, while a score of 0 plays
		// the winner popup's other variant. Both paths lead to Award 1.2 s later.
		if(PreviewLabs.PlayerPrefs.GetInt("level"+Application.loadedLevelName+"score")>=1){
			highScorePopup.animation.Play("highScore_in");
			winnerPopup.animation.Play("winnerPopup_in");
			Invoke("Award",1.2f);
		
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("level"+Application.loadedLevelName+"score") == 0){
			winnerPopup.animation.Play("winnerPopup_inself");
			Invoke("Award",1.2f);
		
		}
		
		if(helpPopup!=null){
			helpPopup.animation.Play("help_out");
		}
	}
	
	void Award(){
		award.animation.Play("awardIn");
		if(PreviewLabs.PlayerPrefs.GetInt("sound") == 0){
			audio.PlayOneShot(awardAudio);
		}
		// The particle follows 0.18 s after the award animation starts. It uses the prefab's own
		// rotation rather than the award's.
		Invoke("CreateParticle",0.18f);
		
	}
	
	void CreateParticle(){
		Instantiate(awardParticle,award.transform.position,awardParticle.transform.rotation);
		MoveScreen.awardLock = true;
	}
	void PauseAd(){
		// The ad shows only while the pause menu that asked for it is still open.
		if(pauseAdView){
			AdBuddizBinding.showAd();
		}
	}
	

	
		
}
