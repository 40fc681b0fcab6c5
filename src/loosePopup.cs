using UnityEngine;

public class loosePopup : MonoBehaviour {
	public AudioClip audioClip;
	private bool playing;
	// Use this for initialization
	void Start () {
		playing = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The lose sound plays once, when the animation starts. With sound off, winningMode is not
		// set here.
		if(animation.isPlaying && !playing && gameController.sound == 0){
			audio.PlayOneShot(audioClip);
			gameController.winningMode = true;
			playing = true;
		}
	}
}
