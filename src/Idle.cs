/*
 * Enemy state that stands still and moves to Patrol as soon as a target appears or its timer runs
 * out.
 */
using UnityEngine;

public class Idle : IEnemyState  {

    private EnemyScript enemy;

    private float idleTimer;

    /// <summary>
    /// Counted down by Time.deltaTime, so 500 means about 500 seconds without a target.
    /// </summary>
    private float idleDuration = 500;

    public void Execute()
    {
        idle();

        if(enemy.Target != null)
        {
            enemy.ChangeState(new Patrol());
        }
    }

    public void Enter(EnemyScript enemy)
    {
        this.enemy = enemy;
        idleTimer = idleDuration;
    }

    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D col)
    {

    }

    private void idle()
    {
        enemy.anim.SetFloat("speed", 0);
        idleTimer -= Time.deltaTime;

        if (idleTimer <= 0)
        {
            enemy.ChangeState(new Patrol());

            idleTimer = idleDuration;
        }
    }
	
}
