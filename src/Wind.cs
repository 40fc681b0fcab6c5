using UnityEngine;

public class Wind : MonoBehaviour {
	public Vector3 force;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider obj)
	{
		// Colliders without a rigidbody are ignored. The force is applied on every physics step
		// the object stays inside.
		if(obj.rigidbody != null)
		{
			obj.rigidbody.AddForce(force);
		}
	}
}
