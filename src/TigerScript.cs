/*
 * Drives the chasing tiger. Once a trigger hands it the player and sets chase, each frame it turns
 * toward the player, moves along its facing, and picks its next speed in HandleSpeed, which also
 * makes it leap when close and grounded. TigerPlay counts down tigerTime while
 * GameController.TigerExist is set and then sets StopChase, fixing the speed at 8. EndTiger
 * retires the tiger once the player is over 20 units ahead.
 */
using UnityEngine;

public class TigerScript : MonoBehaviour {
    [SerializeField]
    private Animator anim;
	public PlayerController player;
    [SerializeField]
    private float MileeRange;



    private bool attack;
    public bool chase;

    public float walkSpeed;
    public bool facingRight;

  [SerializeField]
    private Transform[] groundPoints;
    [SerializeField]
    private Rigidbody2D rb;
    [SerializeField]
    private LayerMask ground;
    [SerializeField]
    private float groundRadius;

    public bool jump;

    public bool StopChase;
    /// <summary>
    /// Seconds the player may stay directly above before goflag is set; EndTiger puts it back to
    /// 10.
    /// </summary>
    float TigergoTimer=10;

    public float tigerTime;

    public AudioClip[] audios;
    public AudioSource audioSource;

    /// <summary>
    /// Starts at 0, so the first leap comes on the first grounded frame within 4 units; later leaps
    /// are 3 s apart.
    /// </summary>
    private float jumpTimeDelay;

    private bool Upflag;
    private bool goflag;

    public float timer;
    // Use this for initialization
    void Start () {
        tigerTime = 40;
        rb = gameObject.GetComponent<Rigidbody2D>();
        timer = tigerTime;
        jump =true;
        walkSpeed = 6.5f;
        anim = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update () {
        if (player && !player.dead && chase )
		{
            LookAtTarget();
            Move();
            HandleSpeed();
        }

        else
        {
            walkSpeed = 0;
            anim.SetFloat("speed",0);
        }
        // Runs even while not chasing, so the escape timer and distance check continue whenever a
        // player is known.
        if(player)
        {
            TigerPlay();
            EndTiger();
        }

    }

    void HandleSpeed()
    {
        if (!StopChase&&!Upflag)
        {

            
            // Catch-up speed 10 applies only beyond 10 units and when
            // CurrentCollections.Instance.tiger is above 1, a count EndTiger raises each time a
            // tiger is left behind.
            if (Mathf.Abs(player.transform.position.x - transform.position.x) >10 && CurrentCollections.Instance.tiger > 1)
            {
                walkSpeed = 10;
            }
            else
            {
                if (!player.isOnGround)
                {
                    walkSpeed = GameController.instance.TIGER_SPEED_AT_PLAYERJUMP;
                }
                else
                {
                    walkSpeed = GameController.instance.TIGER_NORMAL_SPEED;
                }
                // Within 4 units the jump speed overrides the ground or air speed chosen just
                // above.
                if (Mathf.Abs(player.transform.position.x - transform.position.x) < 4)
                {
                    walkSpeed = GameController.instance.TIGER_JUMP_SPEED;
                    if (IsOnground())
                    { jumpTimeDelay -= Time.deltaTime;
                        if (jumpTimeDelay <= 0)
                        {
                            audioSource.clip = audios[1];
                            audioSource.Stop();
                            audioSource.Play();
                            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 300));
                            anim.SetTrigger("attack");
                            jumpTimeDelay = 3;
                        }
                    }
                    
                }
            }
        }

        else
        {
            // While StopChase or Upflag is set, the speed is fixed at 8.
            walkSpeed = 8;
        }

    }

    public void Move()
    {
        if (!attack&&chase)
        {
            anim.SetFloat("speed", 1f);
            // Move runs before HandleSpeed in Update, so it uses the speed chosen on the previous
            // frame.
            gameObject.transform.Translate(GetDirection() * walkSpeed * Time.deltaTime);
        }
    }

    void LookAtTarget()
    {

        if (player != null)
        {

            float xDir = player.transform.position.x - transform.position.x;

            // Applies when the player is at least 3 units above and within 1.5 horizontally.
            // TigergoTimer then counts down from 10 s; at zero it sets goflag and turns the tiger
            // left. Upflag clears once the player is less than 3 units above.
            if ( player.transform.position.y - transform.position.y >=3)
            {
                if( Mathf.Abs(player.transform.position.x - transform.position.x) < 1.5f)
                {
                    Upflag = true;
                    walkSpeed = 6f;
                    if (player.transform.position.y - transform.position.y < 3)
                    {
                        Upflag = false;
                    }
                if (Upflag)
                {
                    TigergoTimer -= Time.deltaTime;
                    if (TigergoTimer<=0)
                    {
                        goflag = true;
                            if (facingRight){
                        ChangeDirection();
                            }
                    }
                }

                }
            }
            else
            {
                Upflag = false;
            }

            // Turns toward the player only when at least 1.5 units apart horizontally and goflag
            // is clear; otherwise the facing is kept.
            if ((xDir < 0 && facingRight) || (xDir > 0 && !facingRight))
            {
                if (Mathf.Abs(player.transform.position.x - transform.position.x) >=1.5f&&!goflag)
                {

                    ChangeDirection();
                }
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
        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
    }


    /// <summary>
    /// Grounded only while not rising: any collider on the ground layer other than the tiger
    /// itself, within groundRadius of a ground point. A hit also clears the Land animator bool.
    /// </summary>
    bool IsOnground()
    {
        if (rb.velocity.y <= 0)
        {
            foreach (Transform point in groundPoints)
            {
                Collider2D[] colliders = Physics2D.OverlapCircleAll(point.position, groundRadius, ground);
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].gameObject != gameObject)
                    {
                        anim.SetBool("Land", false);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    void TigerPlay()
    {
        if(GameController.instance.TigerExist)
        {
            timer -= Time.deltaTime;
            if(timer<=0)
            {
                timer = tigerTime;
                // StopChase stays set until a trigger script clears it; the timer restarts from
                // tigerTime, 40 s as set in Start.
                StopChase = true;
            }
        }
    }

    void EndTiger()
    {
        if(player.transform.position.x-transform.position.x>20)
        {
            GameController.instance.TigerExist = false;
            anim.speed = 1;
            gameObject.SetActive(false);
            // The CurrentCollections count feeds the catch-up check in HandleSpeed.
            Scores.Instance.collectables.tiger++;
            CurrentCollections.Instance.tiger++;
            TigergoTimer = 10;
            player.anim.SetFloat("speed", 1.3f);
            // Clearing player stops the chase, TigerPlay and EndTiger until a trigger assigns a
            // player again.
            player = null;
            goflag = false;
        }
    }
}
