/*
 * The player character. Update reads keys while the game is not paused; Jump only sets a flag,
 * while attack and block start timed coroutines. FixedUpdate then sets walk speed from the tiger
 * state and applies velocity from hor. It also runs the ground check and the turn, sets the air
 * animation layer and clears the one-step flags. hor is the shared horizontal command: the move
 * methods raise it, and hurt, death, attack, block, Stop and a fox battle zero it. TakeDamage and
 * Die handle health, and Die saves the run distance to Scores.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : CharacterController
{
    [SerializeField] Transform[] groundPoints;
    [SerializeField] float groundRadius;
    public float jumpForce;
    [SerializeField] LayerMask ground;
    [SerializeField] bool jumpControl;
    [SerializeField] public GameObject WonderImage;
    [SerializeField] public GameObject FoxWonderImage;
    [SerializeField] public GameObject BlockSplash;
    public GameObject AttackSplash;
    [HideInInspector] public bool dead;
    [HideInInspector] public bool isOnGround;
    [HideInInspector] public bool IsHurt;
    [HideInInspector] public EnemyScript enemy;
    public float facingDir;
    [HideInInspector] public bool jump;
    [HideInInspector] public bool block;
    [HideInInspector] public bool slide;
    [HideInInspector] public float hor;
    Vector3 lastPos;
    Vector3 currentpos;
    public bool ActiveControl;
    public AudioSource runningSound;
    public AudioSource JumpSound;
    public AudioSource HurtSound;
    public AudioSource SlideSound;
    public AudioSource BreathingSound;
    public AudioSource DieSound;
    public AudioSource AttackSound;
    public AudioSource BlockSound;
    public AudioSource BellSound;
    public AudioClip[] audios;
    /// <summary>
    /// Seconds of movement left until the next bell; playBell counts it down and rearms it to 5.
    /// </summary>
    float BellTimer = 5f;


    Rigidbody2D rb
    {
        get;
        set;
    }

    public override void Start()
    {
        runningSound = GetComponent<AudioSource>();
        ActiveControl = true;
        IsHurt = false;
        facingRight = true;
        facingDir = 1;
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        lastPos = transform.position;
        

    }

    // Key-down is true for one frame only, and a frame may have no physics step, so keys are read
    // here, on every frame that is not paused.
    void Update()
    {
        if (Time.timeScale > 0f)
        {
            HandleInput();
        }
    }

    private void FixedUpdate()
    {
        
            // Order matters: HandleMovement sees the ground result from the previous step, because
            // IsOnground only runs after it.
            HandleSpeed();
            
            HandleMovement(hor);
            isOnGround = IsOnground();
            Flip(hor);
            HandleLayers();
        ResetValues();
        playBell();
        

           
        // Clears any hor that was set this step after death, so a dead player stops.
        if (dead && hor != 0)
        {
            
            hor = 0;
        }


    }


    /// <summary>
    /// Space jumps, J attacks and K blocks.
    /// </summary>
    void HandleInput()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {

            Jump();
        }
        if (Input.GetKeyDown(KeyCode.J))
        {

            Attack();
            

        }

        if (Input.GetKeyDown(KeyCode.K))
        {

            Block();
            

        }

       

    }



    void HandleMovement(float hor)
    {

        // The Land flag is raised whenever the body is falling; IsOnground clears it on contact.
        if (rb.velocity.y < 0)
        {
            anim.SetBool("Land", true);

        }

        // In the air without jumpControl, velocity is left alone, so the player keeps the x speed
        // it took off with.
        if (isOnGround || jumpControl)
        {
            rb.velocity = new Vector2((hor) * walkSpeed, rb.velocity.y);
        }

        currentpos = transform.position;



        anim.SetFloat("speed", Mathf.Abs(hor));

        // If x did not change since the last step, as when pressed against a wall, the run
        // animation shows zero speed whatever hor is.
        if (lastPos.x == currentpos.x)
        {
            anim.SetFloat("speed", 0);
        }



        lastPos = currentpos;
        // A moving jump only adds upward force and needs the player unhurt. Setting isOnGround
        // false keeps the standing branch below from firing in the same step.
        if (isOnGround && jump && !IsHurt)
        {
            if (rb.velocity.x != 0)

            {
                isOnGround = false;
                rb.AddForce(new Vector2(0, jumpForce));
                JumpSound.Stop();
                JumpSound.Play();

                anim.SetTrigger("Jump");




            }

        }
        if (isOnGround && jump)
        {
            // A standing jump first starts a run in the facing direction through Moveforward or
            // MoveBackward, so the jump carries the player forward.
            if (rb.velocity.x == 0)

            {
                isOnGround = false;
                if (facingDir == 1)
                {
                    Moveforward();
                    
                }

                else
                {
                    MoveBackward();
                }
                rb.AddForce(new Vector2(0, jumpForce));
                JumpSound.Stop();
                JumpSound.Play();

                anim.SetTrigger("Jump");




            }


        }
       
    }

    IEnumerator jumpWait()
    {
        yield return new WaitForSeconds(1f);
        Stop();
    }

    void HandleSpeed()
    {
        // Walk speed is set every physics step. During a tiger chase the animation also plays at
        // 1.8 times speed.
        if (!GameController.instance.TigerExist)
        {
            walkSpeed = GameController.instance.PLAYER_FASTER_SPEED;
        }

        else if (GameController.instance.TigerExist)
        {
            walkSpeed = GameController.instance.PLAYER_TIGERTIME_SPEED;
            anim.speed = 1.8f;
        }
    }

  



    /// <summary>
    /// Hides and shows every skinned mesh under the first child in 0.1 s phases. IsHurt is checked
    /// after the show phase, so the model always ends visible.
    /// </summary>
    IEnumerator IndicateHurt()
    {
        while (IsHurt)
        {
            SkinnedMeshRenderer[] allrenderers = transform.GetChild(0).GetComponentsInChildren<SkinnedMeshRenderer>();

            foreach (SkinnedMeshRenderer smr in allrenderers)
            {
                smr.enabled = false;
            }
            yield return new WaitForSeconds(.1f);

            foreach (SkinnedMeshRenderer smr in allrenderers)
            {
                smr.enabled = true;
            }
            yield return new WaitForSeconds(.1f);
        }
    }

    void Flip(float horizontal)
    {

        // Turning is only allowed on the ground and outside a tiger chase. facingDir tracks the
        // direction as +1 or -1.
        if (horizontal > 0 && !facingRight || horizontal < 0 && facingRight)
        {
            if (isOnGround && !GameController.instance.TigerExist)
            {
                ChangeDirection();

                facingDir = facingDir * -1;
            }


        }
    }



    bool IsOnground()
    {
        // The check only runs when the body is not rising, so the take-off step of a jump never
        // counts as grounded. Any collider on the ground layer, other than this object, within
        // groundRadius of any ground point counts.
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

    void ResetValues()
    {
        // Runs every physics step, so a Jump request lasts until the next physics step whether or
        // not it was used. attack is also cleared here, whatever AttackWait is still waiting on.
        jump = false;
        attack = false;
        
    }

    void HandleLayers()
    {
        if (!isOnGround)
        {
            // Animator layer 1 takes full weight in the air and none on the ground.
            anim.SetLayerWeight(1, 1);
        }
        else
        {
            anim.SetLayerWeight(1, 0);
        }
    }
    public override IEnumerator TakeDamage(float ReduceAmount)
    {
        // IsHurt is set before the check, so only IsDead decides the branch.
        IsHurt = true;
        if (IsHurt && !IsDead)
        {
            // The damage is truncated toward zero: 12.7 removes 12.
            health -= (int)ReduceAmount;

            if (health > 0)
            {
               
                HurtSound.Stop();
                HurtSound.Play();
                anim.SetTrigger("Hurt");
                hor = 0;
                StartCoroutine(IndicateHurt());
                // The hurt state and the flicker last 2 s. When a hit takes health to 0 or below,
                // this branch is skipped and IsHurt stays true.
                yield return new WaitForSeconds(2f);
                IsHurt = false;
            }


        }
        else if (IsDead)
        {

            dead = IsDead;
           
            DieSound.Stop();
            DieSound.Play();
            anim.SetBool("dead", true);
            anim.SetTrigger("Die");
            hor = 0;
            if (enemy != null)
            {
                enemy.RemoveTarget();
            }
            yield return null;
        }
        // Runs after either branch, so a fatal hit goes through Die.
        if (health <= 0)
        {
            Die();
        }

    }

    public void Die()
    {

        // Once per death: a later hit, or an earlier hurt that ends after it, finds dead set.
        if (health <= 0 && !dead)
        {
            
            DieSound.Stop();
            DieSound.Play();
            anim.SetBool("dead", true);
            anim.SetTrigger("Die");
            dead = IsDead;

            Debug.Log("died");
            // Example: a distance of 152.8 against a best of 140 stores 152 and flags a new high
            // score; the truncated distance is also added to the total.
            if (Scores.Instance.collectables.HighestDistance < GameController.instance.distance)
            {

                Scores.Instance.collectables.HighestDistance = (int)GameController.instance.distance;
                GameController.instance.NewHighScore = true;

            }

            Scores.Instance.collectables.distance += (int)GameController.instance.distance;
            Scores.Instance.SaveAchievement();
            Scores.Instance.Save();
            hor = 0;
            if (enemy != null)
            {
                enemy.RemoveTarget();
            }
        }

    }

    void wait(float time)
    {
        for (; time > 0; time -= Time.deltaTime)
        {

        }
        IsHurt = false;


    }

    public override bool IsDead
    {
        get
        {
            // Dead means health of 0 or below.
            if (health > 0)
            {
                return false;
            }

            return true;
        }


    }


    public void Moveforward()
    {
       
        if (!attack && !block && !dead && ActiveControl )
        {
            
            // The first press from standstill or from backward sets speed 1 with the animation at
            // 1.3. A second press at exactly 1, outside a tiger chase, raises it to 1.2 with the
            // animation at 1.5. Further presses change nothing.
            if (hor <= 0)
            {
                hor = 1;
                anim.speed = 1.3f;
            }

            else if (hor == 1 && !GameController.instance.TigerExist)
            {
                hor = 1.2f;
                anim.speed = 1.5f;
            }
            else return;
        }
        
    }    

        public void MoveBackward()
        {
        // Backward movement is refused during a tiger chase; otherwise it mirrors Moveforward with
        // -1 and -1.2.
        if (!attack && !block && !dead && !GameController.instance.TigerExist && ActiveControl)
        {
            if (hor >= 0)
            {
                hor = -1;
                anim.speed = 1.3f;
            }

            else if (hor == -1)
            {
                hor = -1.2f;
                anim.speed = 1.5f;
            }
            else return;
        }

    }

    public void Jump()
        {
        if (!attack && !block && !dead && ActiveControl)
        {
            // This only requests the jump; HandleMovement acts on it in the next physics step if
            // the player is grounded.
            jump = true;
        }
            else return;
        }
       
    

    public void Attack()
    {
       
        if (!dead && !attack && !slide && ActiveControl)
        {
            hor = 0;
            // Stops the player and holds attack for 10 s, after a 0.1 s pulse of the attack
            // trigger.
            StartCoroutine(AttackWait(10));


        }
        else return;
    }
    public void Block()
    {
        if (!dead && !slide && ActiveControl)
        {

            hor = 0;
            // Stops the player and holds block for 0.1 s plus 0.4 s.
            StartCoroutine(BlockWait(0.4f));

        }
        else return;

    }

    public void Slide()
    {
        if (!dead && ActiveControl && (hor != 0))
        {
           
            StartCoroutine(SlideWait(0.4f));

        }

        else if (!dead && ActiveControl && hor == 0)
        {
            // From standstill, a player facing right slides forward at speed 1; a player facing
            // left slides with hor still 0.
            hor = facingRight? 1 : 0;

            StartCoroutine(SlideWait(0.4f));
        }

        else return;

    }

    IEnumerator SlideWait(float time)
    {
        slide = true;
        SlideSound.Stop();
        SlideSound.Play();
        anim.SetTrigger("slide");
        // The slide flag lasts 1.5 s, and during that time Stop leaves hor alone.
        yield return new WaitForSeconds(1.5f);
        slide = false;
        anim.ResetTrigger("slide");
    }


    public void PlayAttackAudio()
    {
        AttackSound.Stop();
        AttackSound.Play();
    }

    IEnumerator AttackWait(float time)
    {
        
        attack = true;
   
        anim.SetTrigger("attack");
        yield return new WaitForSeconds(0.1f);
        anim.ResetTrigger("attack");
       
        yield return new WaitForSeconds(time);
        
        attack = false;
    }

    void playBell()
    {
        // Counts down only while moving: every 5 s of movement rings the bell once.
        if (hor != 0)
        {
            BellTimer -= Time.deltaTime;
            if (BellTimer <= 0)
            {
                BellSound.Stop();
                BellSound.Play();
                BellTimer = 5f;
            }
        }
    }
    IEnumerator BlockWait(float time)
    {
        block = true;

        anim.SetTrigger("block");
        yield return new WaitForSeconds(0.1f);
        anim.ResetTrigger("block");


       
        yield return new WaitForSeconds(time);

        block = false;
    }

    public void Stop()
    {

        // A slide keeps its momentum because Stop does nothing while sliding.
        if (!slide)
        {
            hor = 0;
        }
    }
     public IEnumerator Wonder()
    {
        WonderImage.SetActive(true);
        yield return new WaitForSeconds(10f);
        WonderImage.SetActive(false);
    }

    public IEnumerator FoxWonder()
    {
        FoxWonderImage.SetActive(true);
        yield return new WaitForSeconds(2f);
        FoxWonderImage.SetActive(false);
    }

    public IEnumerator TigerEntry()
    {
        // Caps a boosted 1.2 speed back to 1. ActiveControl is switched on when the 2 s image
        // ends.
        if (hor >=1)
        {
            hor = 1;
        }
        WonderImage.SetActive(true);
        yield return new WaitForSeconds(2f);
        WonderImage.SetActive(false);
        ActiveControl = true;
    }
}
