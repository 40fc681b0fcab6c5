/*
 * Each frame it raycasts from new touches. Tapping an object named "delete" replaces it with a
 * dynamicMesh1 copy at the same pose, unless winning mode is on. Tapping "next" clears winning
 * mode.
 */
using UnityEngine;

public class destroyer : MonoBehaviour {

	public GameObject dynamicMesh1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		TapSelect();
	}
	
	void TapSelect()
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Moved)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					
					// Destroy takes effect at the end of the frame, so hit.transform is still
					// readable for the Instantiate on the next line.
					if(hit.transform.gameObject.name == "delete" && !gameController.winningMode)
					{
						Destroy(hit.transform.gameObject);
						Instantiate(dynamicMesh1, hit.transform.position, hit.transform.rotation);

					}
					// This check runs after the delete check, so a "next" tap ends winning mode
					// only for later taps and frames.
					if(hit.transform.gameObject.name == "next")
					{
						gameController.winningMode = false;
					}
				}
			}			
		}
	}
}
