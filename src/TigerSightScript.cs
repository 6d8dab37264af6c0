/*
 * Sight trigger under the tiger: when the player enters, it starts the parent TigerScript's chase,
 * sets TigerExist and gives the tiger the player.
 */
using UnityEngine;

public class TigerSightScript : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag=="Player")
        {
            Debug.Log("Tiger Tiger");
            GetComponentInParent<TigerScript>().chase = true;
            FindObjectOfType<GameController>().TigerExist = true;

            GetComponentInParent<TigerScript>().player = col.GetComponent<PlayerController>();
        }
    }
}
