/*
 * Plays this object's default animation once when it wakes.
 */
using UnityEngine;

public class scores : MonoBehaviour
{
		void Awake ()
		{
				animation.Play ();
		}

		void Update ()
		{
		}
}
