/*
 * Animate restarts the nearest AudioSource on this object or its parents from the start.
 */
using UnityEngine;

public class TreeSound : MonoBehaviour {

	public void Animate () {
        GetComponentInParent<AudioSource>().Stop();
        GetComponentInParent<AudioSource>().Play();
	}
}
