/*
 * Runs an endlessly looping DOTween sequence on this object's transform: a rotation shake of
 * length duration, then a pause of intervalTime, repeated. OnEnable builds the sequence the first
 * time and plays it. OnDisable only pauses it, so re-enabling resumes the same sequence, and
 * OnDestroy kills it. Because StartAni reuses an existing sequence, edits to the public fields
 * take effect only after RefreshData rebuilds it.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonShakeCmpt : MonoBehaviour
{
	private Sequence seq;
	private Tweener twn;
	public float duration = 1.5f;
    public float intervalTime = 3f;
    public float ShackX = 10f;
    public float ShackY = 10f; 
    public float ShackZ = 10f;
    public float shakeRandomness = 90f;
    public int shakeVibrato = 10;
    public void OnDisable()
    {
        StopAni();
    }
    public void OnEnable()
    {
        StartAni();
    }
    [ContextMenu("刷新参数")]
    public void RefreshData()
    {
        if (seq != null)
        {
            // Kill(false) stops without jumping to the end, so the rotation is reset by hand
            // before the rebuilt shake starts from zero.
            seq.Kill(false);
            transform.localEulerAngles = Vector3.zero;
        }
        seq = DOTween.Sequence();

        twn = ShortcutExtensions.DOShakeRotation(transform, duration, new Vector3(ShackX, ShackY, ShackZ), shakeVibrato, shakeRandomness);
        seq.Append(twn);
        seq.AppendInterval(intervalTime);       
        seq.SetLoops(-1);
        // transform 就是跟隨摇晃的物体，duration时间，震动幅度，vibrato 振动次数，randomness摇摆震动的随机角度
        seq.Play();
    }
    void StartAni()
    {
        if (seq == null)
        {
            seq = DOTween.Sequence();
            twn = ShortcutExtensions.DOShakeRotation(transform, duration, new Vector3(ShackX, ShackY, ShackZ),shakeVibrato,shakeRandomness);
            seq.Append(twn);
            seq.AppendInterval(intervalTime);
            seq.SetLoops(-1);
            // transform 就是跟隨摇晃的物体，duration时间，震动幅度，vibrato 振动次数，randomness摇摆震动的随机角度
        }
        seq.Play();
    }
    void OnDestroy()
    {
        // The endless sequence goes with the button.
        if (seq != null)
            seq.Kill();
    }
    void StopAni()
    {
        if (seq != null)
        {
            seq.Pause();
        }
    }
}
