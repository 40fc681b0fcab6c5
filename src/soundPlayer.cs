/*
 * Starts this object's audio on wake when the saved sound setting is 0.
 */
using UnityEngine;

public class soundPlayer : MonoBehaviour
{
		void Awake ()
		{
				if (PreviewLabs.PlayerPrefs.GetInt ("sound") == 0) {
						audio.Play ();
				}
		}

		void Update ()
		{
		}
}
