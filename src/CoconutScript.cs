/*
 * Hazard that on Player contact pushes the player against facingDir, damages them and flashes
 * their splash object for 0.5 s. It destroys itself 10 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoconutScript : MonoBehaviour
{
    [SerializeField]
    private float ReduceAmount;

    [SerializeField]
    private float attackForce;


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            col.GetComponent<Rigidbody2D>().AddForce(new Vector2(col.GetComponent<PlayerController>().facingDir*-1f * attackForce,0f));
            // Both coroutines run on this object, so the 10-second Destroy cuts them short if they
            // are still running.
            StartCoroutine(col.GetComponent<PlayerController>().TakeDamage(ReduceAmount));
            StartCoroutine(Splash(col.GetComponent<PlayerController>().AttackSplash));
        }
    }

	void Start()
	{
        Destroy(gameObject, 10f);
	}

    IEnumerator Splash(GameObject splash)
    {
        splash.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        splash.SetActive(false);
    }
}
