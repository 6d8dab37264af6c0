/*
 * Base for characters that hold health, facing and a melee hit collider; subclasses decide what
 * counts as dead and how damage plays out, and Start must run before anim is read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public abstract class CharacterController : MonoBehaviour {

    [SerializeField]
    public float health;

    [SerializeField]
    protected bool facingRight;

    public int attackForceDir;
    
    [SerializeField]
    protected float walkSpeed;
    
    [SerializeField]
    public Collider2D AttackCollider;

    [SerializeField]
    protected float AttackForce;

    public Animator anim { get; private set; }
    public bool attack { get; set; }

    public abstract bool IsDead { get; }

    // Use this for initialization
    public virtual void Start () {

		anim = GetComponent<Animator>();
	}

    /// <summary>
    /// Flips the facing flag, the sign of the attack push and the sprite (by negating localScale.x)
    /// together, so they stay in step; e.g. attackForceDir 1 becomes -1.
    /// </summary>
    public void ChangeDirection()
    {
        facingRight = !facingRight;

        attackForceDir *= -1;

        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
    }

    public void MeleeAttack()
    {
        AttackCollider.enabled = !AttackCollider.enabled;
    }

    public abstract IEnumerator TakeDamage(float damageAmount);
}
