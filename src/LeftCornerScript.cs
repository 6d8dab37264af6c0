/*
 * Keeps this object trailing the player by at most LEFT_DISTANCE, and it only ever moves it
 * rightward.
 */
using UnityEngine;

public class LeftCornerScript : MonoBehaviour
{
    [SerializeField] Transform player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        UpdatePosition();
    }

    // update the position according to the position of the player
    void UpdatePosition()
    { 
        // Example: with LEFT_DISTANCE 10, the player at x 25 and this object at x 12, the object
        // snaps to x 15 and takes the player's y and z.
        if (player.transform.position.x - transform.position.x > GameController.instance.LEFT_DISTANCE)
        {
            Vector3 pos = player.transform.position;
            pos.x = player.transform.position.x - GameController.instance.LEFT_DISTANCE;
            transform.position = pos;
        }
    }
}
