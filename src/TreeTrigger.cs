/*
 * Fires the fall trigger on the nearest Animator on this object or its parents when the player
 * enters.
 */
using UnityEngine;

public class TreeTrigger : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag =="Player")
        {
          
            gameObject.GetComponentInParent<Animator>().SetTrigger("fall");
        }
    }
}
