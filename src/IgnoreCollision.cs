/*
 * In Awake, stops physics contact between this object's collider and the assigned one.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour {

    [SerializeField]
    private Collider2D col;

    // Use this for initialization
    void Awake()
    {
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), col, true);
    }
	
}
