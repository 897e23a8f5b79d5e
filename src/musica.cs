/*
 * Keeps the screen awake and fullscreen, then after three seconds starts this object's audio and
 * keeps it across scene loads.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class musica : MonoBehaviour {
	[System.NonSerialized]
	public static bool dq;
	IEnumerator Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.SetResolution(1136,639,true);
		yield return new WaitForSeconds(3);
		// The static flag lets only the first instance play, so reloading the scene doesn't start
		// the audio twice.
		if (!dq) {
			dq = true;
			GetComponent<AudioSource>().Play();
			DontDestroyOnLoad(gameObject);
		}
	}
}
