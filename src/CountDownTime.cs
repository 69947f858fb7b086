/*
 * Shows a per-second countdown on an Image: each second it loads the sprite named after the
 * remaining number, sets it to initScale and tweens it to zero, then hides the image and invokes
 * the callback at zero.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Dortanor;

public class CountDownTime : MonoBehaviour
{
	[DortanorInspectorLabel("图片缩放时间")]
	public float scaleTime = 1;
	private int leftTime = 0;
	private float initScale = 0;
	private System.Action OnTimeEnd = null;
	private Image img = null;
	private float delTime = 0;
	void Start() {
		img = this.GetComponent<Image>();
	}

	public void SetCountDownTime(int time, float scale = 5, System.Action OnTimeEnd = null) {
		leftTime = time;
		initScale = scale;
		this.OnTimeEnd = OnTimeEnd;
		delTime = 0;
		SetScale(time);
	}

	void Update () {
		if(leftTime <= 0) return;

		delTime += Time.deltaTime;
		if(delTime < 1) return;
		// Any time past one second is dropped; with time 3 the sprites 3, 2 and 1 each show for
		// about a second before the end.
		delTime = 0;
		leftTime -- ;
		if(leftTime > 0) {
			SetScale(leftTime);
		}
		else {
			img.gameObject.SetActive(false);
			if(OnTimeEnd != null) OnTimeEnd();
		}
	}

	void SetScale(int time) {
		this.transform.localScale = Vector3.one * initScale;
		if(img == null) img = this.GetComponent<Image>();

		img.LoadSpriteByName(time.ToString());
		img.gameObject.SetActive(true);
		this.transform.DOScale(0, scaleTime);
	}
}
