/*
 * Animator state behaviour that keeps a state's sound in step with whether the player is grounded,
 * and silences it when the state ends.
 */
using UnityEngine;

public class AnimationUtilities : StateMachineBehaviour
{
    public AudioClip Audio;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// The clip is swapped in on entry; it starts at once only if grounded, else on landing.
        animator.gameObject.GetComponent<AudioSource>().clip = Audio;
		if(animator.gameObject.GetComponent<PlayerController>().isOnGround)
		{
            // Stop then Play restarts playback with the newly assigned clip.
            animator.gameObject.GetComponent<AudioSource>().Stop();
            animator.gameObject.GetComponent<AudioSource>().Play();
		}
	}
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Runs every frame in the state. In the air it stops the sound, and on the ground Play is
        // called only when nothing is playing, so it is not retriggered each frame.
        if (!animator.gameObject.GetComponent<PlayerController>().isOnGround)
        {
            animator.gameObject.GetComponent<AudioSource>().Stop();
        }
        else if (!animator.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            animator.gameObject.GetComponent<AudioSource>().Play();
        }

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Stops the clip so it does not carry into the next state.
        animator.gameObject.GetComponent<AudioSource>().Stop();
    }
}
