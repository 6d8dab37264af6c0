/*
 * Enemy state that walks in its facing direction for up to 10 seconds, turning at Edge triggers,
 * then goes to Idle; a target switches it to Ranged.
 */
using UnityEngine;

public class Patrol : IEnemyState {

    private float patrolTimer;
    private EnemyScript enemy;

    private float patrolDuration = 10;

    public void Execute()
    {
        patrol();

        enemy.Move();

       // Move has already run by this point, so the enemy takes one patrol step on the frame its
       // target is found.
       if(enemy.Target!=null)
        {
            enemy.ChangeState(new Ranged());
        }
    }

    public void Enter(EnemyScript enemy)
    {
        this.enemy = enemy;
        patrolTimer = patrolDuration;
    }

    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D col)
    {
        if (col.gameObject.tag == "Edge")
        {
            enemy.ChangeDirection();
        }

    }

    public void patrol()
    {
        patrolTimer -= Time.deltaTime;
        if (patrolTimer < 0)
        {
            enemy.ChangeState(new Idle());
        }
    }

   
}
