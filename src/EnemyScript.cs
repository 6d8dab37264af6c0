/*
 * Enemy that runs one swappable state object each frame, turns toward its target and scales a
 * health bar; on death it plays a timed sequence that counts a score, moves it to the EnemyShelter
 * object and disables it. The state classes call back into Move, ChangeState and InMeleeRange,
 * while EnemySight sets Target. Each enable resets health and returns to Idle.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : CharacterController {

    private IEnemyState currentState;

    public GameObject Target;

    public GroundScript ground;

    [SerializeField]
    private string Message;

    [SerializeField]
    private Color color;

    [SerializeField]
    private float meleeRange;

    public bool Ishurt;

    [SerializeField]
    private int MaxHealth;

    public float AttackCoolDown;
    
    public float attackForce;

    /// <summary>
    /// Fraction of the health bar shown, 1 when full; HandleUI only ever lowers it.
    /// </summary>
    public float HealthAmount = 1;
    public bool IsFox;
    public bool IsRobber;

    [SerializeField]
    private UnityEngine.UI.Image HealthBar;

    public AudioSource source;
    public AudioSource HurtSound;
    public AudioSource DieSound;
    public AudioClip[] audios;

    void OnEnable()
    {
        // Runs on each enable, so a disabled enemy comes back with full health, a full bar and a
        // fresh Idle state.
        HealthAmount = 1;
        health = MaxHealth;
        ChangeState(new Idle());
    }

    // Use this for initialization
    public override void Start () {
        health = MaxHealth;
        base.Start();
        ChangeState(new Idle());
	}
	
	// Update is called once per frame
	void Update () {
        currentState.Execute();
        LookAtTarget();
        HandleUI();
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        currentState.OnTriggerEnter(col);
    }

    /// <summary>
    /// The old state gets Exit before the new one gets Enter; on the first call there is no old
    /// state to exit.
    /// </summary>
    public void ChangeState(IEnemyState newState)
    {
        if(currentState != null)
        {
            currentState.Exit();
        }

        currentState = newState;

        currentState.Enter(this);
    }

    public void Move()
    {
        // No walking while attacking, hurt or dead; the speed parameter then keeps whatever value
        // it last had.
        if (!attack && !Ishurt && !IsDead)
        {  
        anim.SetFloat("speed", 1);

        transform.gameObject.transform.Translate(GetDirection() * walkSpeed * Time.deltaTime);

        }
        
    }

    private void LookAtTarget()
    {
        if(Target != null)
        {
            float xDir = Target.transform.position.x - transform.position.x;

            // Turns only when the target is on the other side; at equal x neither test holds and
            // nothing changes.
            if(xDir < 0 && facingRight || xDir > 0 && !facingRight)
            {
                StartCoroutine(DelayChangeDirection());

                ChangeDirection();
            }
        }
    }

    IEnumerator DelayChangeDirection()
    {
        yield return new WaitForSeconds(.5f);
    }

    public Vector2 GetDirection()
    {
        return facingRight ? Vector2.right : Vector2.left;
    }

    public bool InMeleeRange //for enemy melee attack 
    {
        get
        {
            if(Target != null)
            {
                return Vector2.Distance(transform.position, Target.transform.position) <= meleeRange;
            }

            return false;
        }
    }

    private void HandleUI()
    {
        // E.g. health 30 of MaxHealth 100 gives 0.3, so the bar scales to 0.3 in x and stays
        // green; below 0.25 it turns red.
        float fillAmount = health / MaxHealth;

        if(HealthAmount > .25f)
        {
            HealthBar.color = Color.green;
        }

        // Updates only when health has dropped below the amount shown; a negative result from
        // overkill damage is clamped to 0.
        if(fillAmount < HealthAmount  && HealthAmount > 0)
        {
            HealthAmount = fillAmount;

            if(HealthAmount<0)
            {
                HealthAmount = 0;
            }

            if (HealthAmount < 0.25f)
            {
                HealthBar.color = Color.red;
            }
            else
            {
                HealthBar.color = Color.green;
            }
        }

        HealthBar.rectTransform.localScale = new Vector2(HealthAmount, HealthBar.rectTransform.localScale.y);
    }

    public override IEnumerator TakeDamage(float DamageAmount)
    {
        // Damage is truncated to a whole number first, so 2.9 removes 2.
        health -= (int)DamageAmount;
        if (!IsDead)
        {
            HurtSound.Stop();
            HurtSound.Play();

            anim.SetTrigger("damaged");

            Ishurt = true;

            // Melee resets its timer from this value, so after a hit the next wait is 0.5 s
            // instead of the usual 3.
            AttackCoolDown = .5f;

            yield return new WaitForSeconds(.8f);

            Ishurt = false;

            if(Target == null)
            {
               ChangeDirection();
            }
        }
        else
        {
            GameController.instance.isBattleExist = false;
            DieSound.Stop();
            DieSound.Play();
            anim.SetBool("dead", true);
            Target = null;
            // These two waits total 3 seconds from death to deactivation; the kill is counted
            // after the first 2.
            yield return new WaitForSeconds(2f);
            if (IsFox)
            {
                Scores.Instance.collectables.fox++;
            }
            else if (IsRobber)
            {
                Scores.Instance.collectables.robber++;
            }
            transform.position = GameObject.Find("EnemyShelter").transform.position;
            anim.SetBool("dead", false);
            yield return new WaitForSeconds(1);
            gameObject.SetActive(false);
            HealthAmount = 1;
            ground.EndBattle();

        }
    }

    public void RemoveTarget()
    {
        Target = null;

        ChangeState(new Idle());
    }

    public override bool IsDead
    {
        get
        {
            return health <= 0;
        }
    }

}
