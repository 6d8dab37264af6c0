/*
 * An animator state hook. Entering the state sets attack on the object's CharacterController and
 * zeroes the speed parameter. Leaving it clears attack, calls MeleeAttack and resets the attack
 * trigger.
 */
using UnityEngine;

public class LandBehaviuor : StateMachineBehaviour
{
   
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<CharacterController>().attack = true;
        animator.SetFloat("speed", 0f);
    }

    
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        animator.GetComponent<CharacterController>().attack = false;
        animator.GetComponent<CharacterController>().MeleeAttack();
        animator.ResetTrigger("attack");
    }
}
