/*
 * Only logs messages, on start and when the player enters its trigger.
 */
using UnityEngine;

public class TigerEye : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Debug.Log("Tiger");
	}
	
	private void OnTriggerEnter2D (Collider2D col) {
		if(col.tag=="Player")
		{
			Debug.Log("t");
		}
	}
}
