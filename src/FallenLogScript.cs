/*
 * Obstacle that plays a fall animation when the player touches its trigger and half a second later
 * spawns a log at its first child; it disables itself once the player is more than
 * DistanceFromPlayer past it on x.
 */
using UnityEngine;

public class FallenLogScript : MonoBehaviour {
    private Transform spawnpoint;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private float DistanceFromPlayer;
    private float Dist;
    private PlayerController player;
    [SerializeField]
    private GameObject log;
    // Use this for initialization
    void Start () {
        // The first child is taken as the spawn point, so child order in the hierarchy matters.
        spawnpoint = transform.GetChild(0).transform;
        anim = GetComponentInChildren<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    void FixedUpdate() {
        Dist = player.transform.position.x - transform.position.x;
        if (Dist > DistanceFromPlayer) {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Player") {
            anim.SetTrigger("fall");
            Invoke("FallLog", .5f);
        }
    }

    public void FallLog()
    {
        Instantiate(log, spawnpoint.position, spawnpoint.rotation);
    }
	
}
