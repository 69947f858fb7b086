using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 动画播放测试
/// </summary>
public class DortanorAnimator : MonoBehaviour
{
    /// <summary>
    /// 动画名称
    /// </summary>
    [DortanorInspectorLabel("动画名称")]
    public string anim;

    /// <summary>
    /// 层级
    /// </summary>
    [DortanorInspectorLabel("层级")]
    public int layer;

    /// <summary>
    /// 播放时间
    /// </summary>
    [DortanorInspectorButton("播放", "PlayAnim")]
    [DortanorInspectorLabel("时间")]
    public float time = 0f;



	/// <summary>
	/// 播放
	/// </summary>
	private void PlayAnim()
	{
		var animator = this.GetComponent<Animator>();
		if (animator == null)
		{
			DortanorLog.Error("找不到动画控制器");
			return;
		}

		animator.Play(this.anim, this.layer, this.time);
		// Evaluating with zero delta applies the pose at once, so the chosen time shows without
		// waiting for the next frame.
		animator.Update(0f);
	}
}
