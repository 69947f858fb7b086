/*
 * Tweens to a given scale over time, then back to the scale captured in Awake over the same time,
 * so a time of 0.2 takes 0.4 seconds in all.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleAnim : MonoBehaviour {

	private Transform selfTran = null;
	private Vector3 initScale = Vector3.one;

	private void Awake() {
		selfTran = transform;
		initScale = selfTran.localScale;
	}

	public void SetTranScaleAnim(Vector3 invertScale, float time)
	{
		selfTran.DOScale(invertScale, time).OnComplete(()=>
		{
			selfTran.DOScale(initScale, time);
		});
	}
}
