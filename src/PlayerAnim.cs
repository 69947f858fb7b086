/*
 * Switches the parts of a player model that are visible, and cycles the model's Animator through a
 * list of clips on a timer. PlayerAnimBone keeps one visual set at a time: choosing an entry by
 * name turns on the transforms in that entry and turns off every other transform in
 * allBoneTranList. PlayerAnimCtrl moves through animList in order. For each entry it cross-fades
 * into the state, waits that entry's waitTime, and then goes to the next. Entries whose positive
 * playCount is already used up are skipped, with plays counted by name in playDic. While a guide
 * runs without guide data, the Animator is frozen.
 */
using Dortanor;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnimBone
{
    [DortanorInspectorLabel("动画名称")]
    public string animName = string.Empty;
    [DortanorInspectorLabel("需要显示的组件")]
    public List<Transform> showTranList = new List<Transform>();
}

public class PlayerAnimBone : MonoBehaviour
{
    public List<Transform> allBoneTranList = new List<Transform>();
    public List<AnimBone> animBoneList = new List<AnimBone>();
    private void Awake()
    {
        // Applies the first entry so the model starts with a single set visible. An empty list
        // leaves every transform as it was authored.
        if (animBoneList.Count > 0) ShowTrans(animBoneList[0]);
    }
    public void ShowAnim(string animName)
    {
        if (string.IsNullOrEmpty(animName)) return;
        AnimBone animBone = null;
        for (int i = 0; i < animBoneList.Count; i++)
        {
            // The first entry with a matching name wins, so later duplicates are never reached.
            if (animBoneList[i].animName == animName)
            {
                animBone = animBoneList[i];
                break;
            }
        }
        if (animBone == null)
        {
            Debug.LogError("动画名称填写错误，查找不到。" + animName);
            return;
        }
        ShowTrans(animBone);
    }
    /// <summary>
    /// Each transform in allBoneTranList is turned on only if the same reference is in the entry's
    /// showTranList. A transform listed only in showTranList is left untouched.
    /// </summary>
    private void ShowTrans(AnimBone animBone)
    {
        for (int i = 0; i < allBoneTranList.Count; i++)
        {
            Transform tran = allBoneTranList[i];
            bool isShow = false;
            for (int j = 0; j < animBone.showTranList.Count; j++)
            {
                if (tran == animBone.showTranList[j])
                {
                    isShow = true;
                    break;
                }
            }
            tran.gameObject.SetActive(isShow);
        }
    }
}


[System.Serializable]
public class PlayerAnim
{
    public string animName = string.Empty;
    [DortanorInspectorLabel("动作的循环时间")]
    public float waitTime = 0f;
    /// <summary>
    /// Only values above zero act as a limit, so zero and negative values both play without end.
    /// </summary>
    [DortanorInspectorLabel("播放次数(负数无限次)")]
    public int playCount = -1;
}

public class PlayerAnimCtrl : MonoBehaviour
{
    [DortanorInspectorLabel("模型的动画控制器")]
    public Animator anim = null;
    public List<PlayerAnim> animList = new List<PlayerAnim>();
    /// <summary>
    /// curTime counts down to the next switch and curIndex is the next entry to try.
    /// </summary>
    private float curTime = 0f;
    private int curIndex = 0;
    /// <summary>
    /// Plays are counted per animation name for the whole run, so two entries with the same name
    /// share one count.
    /// </summary>
    private Dictionary<string, int> playDic = new Dictionary<string, int>();
    private void Start()
    {
        curTime = 0f;
        curIndex = 0;
        playDic.Clear();
        if (anim == null) DortanorLog.Error("动画控制器为空");
    }
    private void Update()
    {
        if (PlayerDataManager.isInGuide && PlayerDataManager.guideData == null)
        {
            anim.speed = 0f;
            return;
        }

        // Restores normal speed after a guide freeze; any other speed of zero is overwritten too.
        if (anim.speed == 0f) anim.speed = 1f;
        curTime -= Time.deltaTime;
        // With a waitTime of 0, a new entry is tried on every frame.
        if (curTime > 0f) return;
        if (curIndex >= animList.Count) curIndex = 0;
        PlayerAnim clipData = animList[curIndex];
        if (clipData == null) Debug.LogError("查找不到当前的动画信息:" + curIndex);
        // For example, with playCount 2 the entry is skipped once its name has two plays. curTime
        // is set to 0, so the next entry is tried on the following frame.
        if (clipData.playCount > 0)
        {
            int cnt = 0;
            if (playDic.TryGetValue(clipData.animName, out cnt))
            {
                if (cnt >= clipData.playCount)
                {
                    curIndex++;
                    curTime = 0f;
                    return;
                }
            }
        }
        // Uses Unity's normalized transition duration, which is a tenth of the target state's
        // length.
        anim.CrossFade(clipData.animName, 0.1f);
        curTime = clipData.waitTime;
        curIndex++;
        if (playDic.ContainsKey(clipData.animName))
        {
            playDic[clipData.animName]++;
        }
        else playDic.Add(clipData.animName, 1);
    }
}
