using UnityEngine;

/// <summary>
/// Needs a PlayerController and an AudioSource on the animator's object.
/// </summary>
public class AnimationUtilities : StateMachineBehaviour
{
    public AudioClip Audio;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// The clip is swapped in only if grounded on entry.
		if(animator.gameObject.GetComponent<PlayerController>().isOnGround)
		{
            animator.gameObject.GetComponent<AudioSource>().clip = Audio;
            animator.gameObject.GetComponent<AudioSource>().Stop();
            animator.gameObject.GetComponent<AudioSource>().Play();
		}
	}
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Silences the clip while airborne and resumes it once landed.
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
        animator.gameObject.GetComponent<AudioSource>().Stop();
    }
}
