/*
 * Snake hazard: it keeps turning to face the player and plays its attack animation when the player
 * enters its trigger, or stays in it while not dead. Each physics step it checks how far the
 * player has moved ahead and hides itself past DistanceFromPlayer.
 */
using UnityEngine;

/// <summary>
/// Snake script.
/// </summary>
public class SnakeScript : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private float DistanceFromPlayer;
    private float Dist;

    [SerializeField]
    private bool facingRight;
  

    void Start()
    {
        player = GameObject.FindGameObjectWithTag ("Player");
        anim = GetComponentInChildren<Animator>();
    }

   

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag =="Player")
        {
            anim.SetTrigger("Attack");
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Player"&& !player.GetComponent<PlayerController>().dead)
        {
            anim.SetTrigger("Attack");
        }
    }

  void FixedUpdate()
    {
        LookAtTarget();

        // Positive when the player is to the right. For example, player x 30 and snake x 10 give
        // 20, which hides the snake if DistanceFromPlayer is below 20.
        Dist = player.transform.position.x - transform.position.x;

        if (Dist>DistanceFromPlayer)
        {
            gameObject.SetActive(false);
        }
    }

    void LookAtTarget()
    {

        if (player != null)
        {
            float xDir = player.transform.position.x - transform.position.x;

            // Flips only when the player is on the side opposite the current facing; an equal x
            // keeps the facing.
            if ((xDir < 0 && facingRight) || (xDir > 0 && !facingRight))
            {
                ChangeDirection();
            }
        }
    }

    public Vector2 GetDirection()
    {
        return facingRight ? Vector2.right : Vector2.left;
    }

    public void ChangeDirection()
    {
        facingRight = !facingRight;
        // Negating localScale.x mirrors the sprite and its children; facingRight flips with it so
        // GetDirection and LookAtTarget stay in step.
        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
    }
}
