/*
 * Floating text tips. Each call localizes and optionally formats a message, then takes a pooled or
 * newly created Text. It tweens the text up to local Y 200 over two seconds, then hides it and
 * returns it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class TipsUIManager : DortanorInstanceEasy<TipsUIManager>
{
    #region  弹出文字信息  
    private List<Text> showList = new List<Text>();
    private List<Text> hideList = new List<Text>();
    public void ShowTips(string tips,params object[] valArr)
    {
        string tipStr = ULanguageManager.GetString(tips);
        // Format runs only when arguments are given, so literal braces in a tip without arguments
        // are left as they are.
        if(valArr.Length>0)
            tipStr = string.Format(tipStr, valArr);
        Text t = GetShowText();

        showList.Add(t);
        t.text = tipStr;
        t.gameObject.SetActive(true);

        // On completion the oldest shown tip is hidden, not necessarily t. Because every tween
        // lasts the same two seconds, the oldest one finishes first.
        t.transform.DOLocalMoveY(200, 2.0f).OnComplete(() =>
        {
            if (showList.Count>0)
            {
                hideList.Add(showList[0]);
                showList[0].gameObject.SetActive(false);
                showList.RemoveAt(0);
            }
        });
    }

    private Text GetShowText()
    {
        if (hideList.Count > 0)
        {
            Text t = hideList[0];
            // A pooled text is moved back to the origin so its next upward tween starts from zero.
            t.transform.localPosition  = Vector3.zero;
            hideList.RemoveAt(0);
            return t;
        }
        else
        {
            GameObject go = Object.Instantiate(USingletonMono<UPanelManager>.Instance.tipsPrefab);
            Text t = go.GetComponent<Text>();
            // The root object must exist at this scene path, or the lookup fails.
            Transform parentTran = GameObject.Find("UIScene/Canvas/_TipRoot").transform;
            DortanorMonoUtil.ResetLocal(t.transform, parentTran);
            return t;
        }
    }

    #endregion
}
