using UnityEngine;

/// <summary>
/// On each background tree: once the player is DistanceFromPlayer past it, the tree hides itself and asks
/// TreeManager for a new tree on its layer.
/// </summary>
public class TreeDisableScript : MonoBehaviour {

	[SerializeField] private float DistanceFromPlayer;
	[SerializeField] private bool LayerOne;
	private GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	void FixedUpdate() {
		float Dist = player.transform.position.x - transform.position.x;
		if (Dist > DistanceFromPlayer) {
			gameObject.SetActive(false);
			if (LayerOne) {
				TreeManager.LayerOneCanSpawn = true;
			} else {
				TreeManager.LayerThreeCanSpawn = true;
			}
		}
	}
}
