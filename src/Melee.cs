/*
 * Enemy state that triggers attacks on a cooldown while the target is in melee range, and moves to
 * Ranged once it is out of range.
 */
using UnityEngine;

public class Melee : IEnemyState {

    private float attackTimer;

    private EnemyScript enemy;

    private bool canAttack = true;

    public void Execute()
    {
        Attack();

        if(!enemy.InMeleeRange)
        { 
            enemy.ChangeState(new Ranged());
        }
        else if(enemy.Target == null)
        {
            enemy.ChangeState(new Idle());
        }
    }

    public void Enter(EnemyScript enemy)
    {
        this.enemy = enemy;
    }

    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D col)
    {

    }

    /// <summary>
    /// The first call attacks at once and restarts the timer from the current AttackCoolDown; each
    /// attack then sets that to 3, so later swings come about 3 s apart unless TakeDamage sets 0.5.
    /// </summary>
    private void Attack()
    {
        attackTimer -= Time.deltaTime;

        if (attackTimer <= 0)
        {
            canAttack = true;
            attackTimer = enemy.AttackCoolDown;
        }

        if (canAttack)
        {
            canAttack = false;

            enemy.anim.SetTrigger("attack");
            enemy.AttackCoolDown = 3f;
        }
    }
}
