/*
 * Animator state behaviour whose enter and update callbacks are empty, so attaching it changes
 * nothing.
 */
using UnityEngine;
using Dortanor;

public class EatFoodStateMachine : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
}
