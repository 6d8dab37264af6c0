/*
 * Fires the Animator's "break" trigger when the player enters this trigger collider.
 */
using UnityEngine;

public class BridgeScript : MonoBehaviour
{
	private Animator anim;

	void Start()
	{
		anim = GetComponent<Animator>();
	}

    void OnTriggerEnter2D(Collider2D col)
    {
		if(col.tag == "Player")
		{
			anim.SetTrigger("break");
		}
    }

}
