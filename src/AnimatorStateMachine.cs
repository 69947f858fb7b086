using UnityEngine;
using Dortanor;

/// <summary>
/// State hooks with empty bodies; the Animator calls them, but they do nothing.
/// </summary>
public class AnimatorStateMachine : StateMachineBehaviour 
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
}
