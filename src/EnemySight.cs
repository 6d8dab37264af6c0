/*
 * Sets the enemy's target when a Player-tagged collider enters this trigger and clears it when one
 * leaves.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour {

    [SerializeField]
    private EnemyScript enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            enemy.Target = col.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            enemy.Target = null;
        }
    }
}
