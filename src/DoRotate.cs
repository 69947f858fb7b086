/*
 * On enable, tweens the local rotation from its Awake value by RotateV3, optionally looping and
 * ignoring timeScale; on disable, kills the tween and restores the Awake rotation.
 */
using UnityEngine;
using DG.Tweening;

public class DoRotate : MonoBehaviour {

	private Transform ThisTF;
	private Vector3 InitV3;
	public float time = 1f;
	public Vector3 RotateV3;
	public bool IsLoop;//是否循环
	public LoopType _looptype;
	public bool isUnscaled;
	public Ease ease;

	void Awake()
	{
		ThisTF = this.transform;
		InitV3 = ThisTF.localEulerAngles;
	}

	void OnEnable()
	{
		// FastBeyond360 lets offsets above 360 degrees spin full turns.
		Tweener t=ThisTF.DOLocalRotate(InitV3 + RotateV3, time, RotateMode.FastBeyond360).SetEase(ease);

		if (IsLoop) t.SetLoops(-1, _looptype);
		if (isUnscaled) t.SetUpdate(true);
	}

	void OnDisable()
	{
		ThisTF.DOKill(false); 
		ThisTF.localEulerAngles = InitV3;
	}
}
