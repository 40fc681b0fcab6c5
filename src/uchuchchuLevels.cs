using UnityEngine;

public class uchuchchuLevels : MonoBehaviour
{
		private int calculatedLevel;
		public int ayiruv;

		// Use this for initialization
		void Start ()
		{
				int level = PreviewLabs.PlayerPrefs.GetInt ("level");
				// Subtracts ayiruv from the saved level to get progress within one set, e.g. level
				// 27 with ayiruv 20 shows 7/20.
				calculatedLevel = level - ayiruv;
				// Capped at 20 to fit the "/20" label; values below zero are not clamped.
				if (calculatedLevel >= 20) {
						calculatedLevel = 20;
				}
				GetComponent<TextMesh> ().text = calculatedLevel + "/20";
		}
	


		// Update is called once per frame
		void Update ()
		{
	
				
	
		}
}
