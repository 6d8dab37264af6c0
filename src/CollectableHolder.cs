/*
 * Hides a group of pickups once the player is more than DistanceFromPlayer past it on x, first
 * turning every child and its sprite renderer back on so the group is whole when enabled again.
 */
using UnityEngine;

public class CollectableHolder : MonoBehaviour {

    private GameObject player;

    [SerializeField] private float DistanceFromPlayer;
    [SerializeField] private Transform[] ChildObjects;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        // GetComponentsInChildren includes this object's own Transform, so the loop also activates
        // the holder just before it is deactivated.
        ChildObjects = gameObject.GetComponentsInChildren<Transform>();
	}

    void FixedUpdate() {
        float Dist = player.transform.position.x - transform.position.x;
        if (Dist > DistanceFromPlayer) {
            foreach (Transform child in ChildObjects) {
                child.gameObject.SetActive(true);
                if (child.gameObject.GetComponent<SpriteRenderer>()) {
                    child.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            gameObject.SetActive(false);
        }
    }
}
