/*
 * Static touch, phase and tap fields plus a public count; Update is empty.
 */
using UnityEngine;

namespace MInput {
	public static class TapCount{
	
		static Touch touch;
		static TouchPhase[] touchPhase;
		static int[] taps;
		static int tap = 0;
		public static int count;

		static void Update(){
		}		
	}
}
