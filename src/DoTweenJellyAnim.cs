/*
 * Plays a one-shot jelly squash on X and Y scale after ReStartAnim, which resets both axes to the
 * scale captured in Awake. Each frame the curves are sampled at elapsed time times changeTime and
 * give the fraction of the way from initial to target scale. An axis follows its curve until it
 * reaches the target; its index flag then blocks further curve steps while DOTween eases it back.
 */
using UnityEngine;
using DG.Tweening;
using Dortanor;

public class DoTweenJellyAnim : MonoBehaviour
{
	[DortanorInspectorLabel("目标缩放大小")]
	public Vector3 targetScale = Vector3.one;
	[DortanorInspectorLabel("缩放速度")]
	public float changeTime = 1;
	public AnimationCurve xCurve;
	public AnimationCurve yCurve;
	private float initXScale = 1;
	private float initYScale = 1;
	private bool isStart = false;
	private int xIndex = 0;
	private int yIndex = 0;
	private float time = 0;

	private void Awake() {
		initXScale = this.transform.localScale.x;
		initYScale = this.transform.localScale.y;
		isStart = false;
	}

	public void ReStartAnim() {
		isStart = true;
		xIndex = 0;
		yIndex = 0;
		time = 0;
		this.transform.localScale = new Vector3(initXScale, initYScale, this.transform.localScale.z);
	}

	private void Update() {
		if(!isStart) return;
		time += Time.deltaTime * changeTime;
		// With initial 1, target 1.2 and a curve value of 0.5, xScale is 1.1.
		float xScale = xCurve.Evaluate(time) * (targetScale.x - initXScale) + initXScale;
		if(xScale >= targetScale.x && xIndex == 0) {
			xIndex++;
			// X returns in 0.2s, overshoots by 0.1 in 0.25s and settles in 0.15s; whichever axis's
			// callback clears isStart first stops Update for both axes.
			this.transform.DOScaleX(initXScale, 0.2f).OnComplete(() => {
				this.transform.DOScaleX(initXScale + 0.1f, 0.25f).OnComplete(()=> {
					this.transform.DOScaleX(initXScale, 0.15f);
					isStart = false;
				});
			});
		}
		else if(xIndex == 0) {
			this.transform.localScale= new Vector3(xScale, this.transform.localScale.y, this.transform.localScale.z);
		}
		Debug.LogError(xScale);
		float yScale = yCurve.Evaluate(time) * (targetScale.y - initYScale) + initYScale;
		if(yScale >= targetScale.y && yIndex == 0) {
			yIndex ++;
			this.transform.DOScaleY(initYScale, 0.3f).OnComplete(()=> {
				isStart = false;
			});
		}
		else if(yIndex == 0)
			this.transform.localScale = new Vector3(this.transform.localScale.x, yScale, this.transform.localScale.z);
	}
}
