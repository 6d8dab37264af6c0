/*
 * Enemy state that walks toward the target until it is in melee range, then switches to Melee; it
 * drops to Idle when the target is gone or the enemy is hurt or dead.
 */
using UnityEngine;

public class Ranged : IEnemyState {

    private EnemyScript enemy;

    public void Execute()
    {
        if(enemy.InMeleeRange)
        {
            enemy.ChangeState(new Melee());

        }
        else if (enemy.Target != null && !enemy.Ishurt && !enemy.IsDead)
        {
            enemy.Move();
        }
        else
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

}
