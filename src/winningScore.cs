/*
 * Shows gameController.score on this object's TextMesh, refreshed every frame.
 */
using UnityEngine;

public class winningScore : MonoBehaviour
{



		void Start ()
		{

		}

		void Update ()
		{
				GetComponent<TextMesh> ().text = string.Empty + gameController.score;
		}
}
