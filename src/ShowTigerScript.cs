/*
 * A player trigger under the tiger: on entry it stops the parent TigerScript and its animation,
 * then switches this object off two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowTigerScript : MonoBehaviour {
    TigerScript tiger;
    [SerializeField]
    Animator anim;

	// Use this for initialization
	void Start () {
        tiger=GetComponentInParent<TigerScript>();
		
	}
	

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag =="Player")
        {
            tiger.walkSpeed = 0;
            anim.SetFloat("speed", 0);
            StartCoroutine(Off());
        }
    }

    IEnumerator Off()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}
