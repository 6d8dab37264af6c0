/*
 * Leapfrogs background tiles: once the player is more than distanceFromPlayer ahead, this tile
 * jumps to the shared GameController.nextBGPoint.
 */
using UnityEngine;

public class BackGroundScrollScript : MonoBehaviour
{
	[SerializeField]private PlayerController player;
	[SerializeField]private GameController gc;
	[SerializeField] private float distanceFromPlayer;
	[SerializeField]private float dist;

    void Start()
    {
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    
    void Update()
    {
		dist = player.transform.position.x - transform.position.x;
		if (dist > distanceFromPlayer)
		{
			transform.position = new Vector3(gc.nextBGPoint, transform.position.y, transform.position.z);
			// The first child must mark where the following tile should go.
			gc.nextBGPoint = transform.GetChild(0).transform.position.x;
		}

	}
}
