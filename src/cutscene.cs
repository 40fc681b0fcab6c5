/*
 * Runs a cutscene scene. It stops the persistent theme music, records that the second video was
 * seen when this is Cutscene2, and shows the mesh for the stored language. After time1 seconds it
 * loads the next scene. Escape jumps straight to Intro.
 */
using UnityEngine;

public class cutscene : MonoBehaviour {

	public GameObject uzbMesh, engMesh, rusMesh;
	public int time1;
	GameObject music;
	// Use this for initialization
	void Start () {
		mainMenu.wasmusic=false;
		mainMenu.thememusicplaying=false;
		AudioListener.volume = 1f;
		// ThemeMusic keeps itself alive across scenes with DontDestroyOnLoad, and its instantiated
		// copy carries the "(Clone)" suffix, so it is found by that name and removed.
		music = GameObject.Find ("ThemeMusic(Clone)");
		if(music!=null)
		Destroy (music);
		// Flush writes the flag right away so it is kept even if the scene is left early.
		if(Application.loadedLevelName == "Cutscene2")
		{
			PreviewLabs.PlayerPrefs.SetInt("secondvideo", 1);
			PreviewLabs.PlayerPrefs.Flush();
		}
		mainMenu.fadecontroller = true;
		// time1 is an int, so the delay is in whole seconds.
		Invoke("LoadNext", time1);
		// Keeps the screen awake for the cutscene, which has no touch input to reset the sleep
		// timer.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Only one of the three meshes is enabled. A language value other than 0, 1 or 2 leaves
		// all three as set in the scene.
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0)
		{	
			uzbMesh.renderer.enabled = false;
			engMesh.renderer.enabled = true;
			rusMesh.renderer.enabled = false;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 1)
		{
			uzbMesh.renderer.enabled = true;
			engMesh.renderer.enabled = false;
			rusMesh.renderer.enabled = false;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 2)
		{
			uzbMesh.renderer.enabled = false;
			engMesh.renderer.enabled = false;
			rusMesh.renderer.enabled = true;
		}		
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Intro");
		}
	}
	void OnGUI()
	{
	}
	/// <summary>
	/// Goes to Intro when mainMenu.themevideo is set, otherwise to SpringLevels.
	/// </summary>
	void LoadNext()
	{
		if(mainMenu.themevideo)
		{
			Application.LoadLevel("Intro");
		}
		else
		{
			Application.LoadLevel("SpringLevels");
		}
	}
}
