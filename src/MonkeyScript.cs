/*
 * A coconut-throwing enemy. Each frame it turns to face the player, then counts down a timer. When
 * the timer runs out and the player is alive, it starts a throw and rearms the timer with
 * timeToThrow. The timer starts at 0, so the first throw comes on the first frame. The sign of
 * ThrowForce always matches the facing, so coconuts fly toward the player.
 */
using System.Collections;
using UnityEngine;

public class MonkeyScript : MonoBehaviour
{
    [SerializeField] GameObject coconut;
    [SerializeField] float timeToThrow;
    [SerializeField] float ThrowForce;

    float Distance;

    Transform player;
    bool facingRight;
    Animator anim;
    float timer;

    void Start()
    {
     
        facingRight = false;
        // The monkey starts facing left, so the force is made negative: for example 300 becomes
        // -300. Each flip negates it again.
        ThrowForce *= -1;
        anim = GetComponent<Animator>();
        player = FindObjectOfType<PlayerController>().GetComponent<Transform>();
    }

   
    void Update()
    {
         flip();
        ThrowCoconut();
    }

    void flip()
    {
        Distance = player.transform.position.x - transform.position.x;

        //if the enemy is looking backwards, change direction
        if ((!facingRight && Distance > 0) || (facingRight && Distance < 0))
        {
            facingRight = !facingRight;
            // Mirrors the model by negating scale x; the throw direction is flipped with it in the
            // next line.
            transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
            ThrowForce *= -1;
            
        }
    }

    void ThrowCoconut()
    {
        timer -= Time.deltaTime;
        
        if (timer <= 0 && !player.GetComponent<PlayerController>().dead)
        {
            StartCoroutine(Throw());
            timer = timeToThrow;

        }
    }

    /// <summary>
    /// The coconut appears 0.5 s after the throw trigger, at the first child's position and
    /// rotation, and is pushed only along x.
    /// </summary>
    IEnumerator Throw()
    {

        GetComponent<Animator>().SetTrigger("throw");
        yield return new WaitForSeconds(0.5f);
        GameObject coco = Instantiate(coconut, transform.GetChild(0).transform.position, transform.GetChild(0).transform.rotation);
        coco.GetComponent<Rigidbody2D>().AddForce(new Vector3(ThrowForce,0f,0f));
       
    }


   
}
