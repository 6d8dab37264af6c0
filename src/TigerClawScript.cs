/*
 * Claw hitbox: a player entering it is pushed horizontally against its facingDir by attackForce,
 * and the player's TakeDamage coroutine starts with ReduceAmount.
 */
using UnityEngine;

public class TigerClawScript : MonoBehaviour {
    [SerializeField]
    private float ReduceAmount;
    [SerializeField]
    private float attackForce;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag=="Player")
        {
            col.GetComponent<Rigidbody2D>().AddForce(new Vector2(col.GetComponent<PlayerController>().facingDir*-1* attackForce, 0));
            StartCoroutine(col.GetComponent<PlayerController>().TakeDamage(ReduceAmount));
        }
    }

}
