/*
 * Drives a favor icon that starts hidden at its world position from construction time.
 * SetFavorFlyAnim shows it, tweens it over 0.5 seconds to the target's world position, then hides
 * it and puts it back at that start position.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// NPC食物的赞显示
/// </summary>
public class NPCFoodFavorVO
{
    private Transform trans = null;
    private Vector3 starPos = Vector3.zero;
    
    public NPCFoodFavorVO(Transform parentTrans,Transform selfTran) {
        trans = selfTran;
        if (trans==null) DortanorLog.Error(new object[] { "赞的组件为空" });
        starPos = trans.position;
        trans.gameObject.SetActive(false);

    }

    public void SetFavorInit(bool active) {
        trans.gameObject.SetActive(active);
    }

    public void SetFavorFlyAnim(Transform endTran) {
        trans.gameObject.SetActive(true);
        Vector3 endPos = endTran.position;
        trans.DOMove(endPos, 0.5f).OnComplete(() => {
            trans.gameObject.SetActive(false);
            trans.position = starPos;
        });
    }
}
