/*
 * Staggers a fly animation across a group of coin transforms toward one target and runs a single
 * callback once every coin has reported back. InitCoinFlyData must come before StartCoinFly,
 * because the coroutine and the arrival handler read the lists it stores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

/// <summary>
/// 金币飞行功能
/// </summary>
public class CoinFly : MonoBehaviour
{
    private List<Transform> goldTranList = null;
    private List<Vector3> coinPosList = null;
    private List<Transform> particleList = null;
    private Action OnCoinFlyEnd = null;
    /// <summary>
    /// Counts coin arrivals; it is reset at init and again at the start of each run, so a replayed
    /// flight counts from zero.
    /// </summary>
    private int arriveCnt = 0;

    public void InitCoinFlyData(List<Transform> coinTranList, List<Vector3> coinPosList, List<Transform> particleList) {
        this.goldTranList = coinTranList;
        this.coinPosList = coinPosList;
        this.particleList = particleList;
        arriveCnt = 0;
    }

    public void StartCoinFly(Transform endTran,Action OnFlyEnd) {
        OnCoinFlyEnd = OnFlyEnd;
        StartCoroutine(PlayCoinFlyAnim(endTran));
    }

    private IEnumerator PlayCoinFlyAnim( Transform endTran) {
        arriveCnt = 0;
        for (int i = 0; i < goldTranList.Count; i++) {
            FlyAnim flyAnim = goldTranList[i].GetComponent<FlyAnim>();
            if (flyAnim == null) flyAnim = goldTranList[i].gameObject.AddComponent<FlyAnim>();
            flyAnim.InitTargetTran(endTran,OnFlyEnd);
            if (particleList.Count > i) particleList[i].gameObject.SetActive(true);
            // Coins start 0.1 seconds apart, so with five coins the last one begins 0.4 seconds
            // after the first.
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void OnFlyEnd(Transform trans) {
        // The arrival count, not the coin's own index, picks the stored position: the third coin
        // to report back gets coinPosList[2].
        trans.localPosition = coinPosList[arriveCnt];
        arriveCnt++;
        if (arriveCnt >= goldTranList.Count) {
            if (OnCoinFlyEnd != null) OnCoinFlyEnd();
        }
    }

}
