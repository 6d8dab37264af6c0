using UnityEngine;

/// <summary>
/// One state of an enemy's behaviour: Idle, Patrol, Ranged or Melee. EnemyScript enters it, executes it
/// every frame and hands it the triggers it touches.
/// </summary>
public interface IEnemyState
{
    void Enter(EnemyScript enemy);

    void Execute();

    void Exit();

    void OnTriggerEnter(Collider2D col);
}
