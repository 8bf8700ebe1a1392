/*
 * Deactivates the animator's own GameObject whenever the attached animation state is exited.
 */
using UnityEngine;

public class WingsBehaviour : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.SetActive(false);
    }
}
