/*
 * Animator state behaviour whose enter and exit overrides are both empty, so they add nothing.
 */
using UnityEngine;

public class WizardAttackSMB : StateMachineBehaviour
{
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
}
