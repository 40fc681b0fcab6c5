/*
 * Shows gameController.currentAddedScore on this object's TextMesh once, on wake.
 */
using UnityEngine;

public class score_other : MonoBehaviour
{

		void Awake ()
		{
				GetComponent<TextMesh> ().text = string.Empty + gameController.currentAddedScore;
		}

		void Update ()
		{
		}
}
