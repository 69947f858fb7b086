/*
 * On entering the animator state, passes animName to the PlayerAnimBone on the animator's object,
 * cached after the first successful lookup; an empty name is logged but still passed.
 */
using UnityEngine;
using Dortanor;

public class PlayerStateMachine : StateMachineBehaviour {
	[DortanorInspectorLabel("动画名称")]
	public string animName = string.Empty;

	private PlayerAnimBone animBone = null;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if(animBone == null)
			animBone = animator.GetComponent<PlayerAnimBone>();

		if(string.IsNullOrEmpty(animName)) DortanorLog.Error("动画名称为空");
		if(animBone == null) return;

		animBone.ShowAnim(animName);
	}
}
