/*
 * Rescales a particle effect hierarchy once, in Awake, for the screen aspect reported by
 * GameCommonLogicMgr.
 */
using UnityEngine;
/// <summary>
/// 粒子特效缩放
/// </summary>
public class ParticleSystemScale : MonoBehaviour
{
    [DortanorInspectorLabel("2：1的缩放比例")]
    public Vector3 scale21Val = Vector3.one;
    [DortanorInspectorLabel("4：3的缩放比例")]
    public Vector3 scale43Val = Vector3.one;
    [DortanorInspectorLabel("16：9的缩放比例")]
    public Vector3 scale169Val = Vector3.one;

    void Awake()
    {
        SceneRate sceneRate = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.GetSceneRate();
        Vector3 scaleVal = Vector3.one;
        if (sceneRate == SceneRate.Scene21)
        {
            scaleVal = scale21Val;
        }
        else if (sceneRate == SceneRate.Scene43)
        {
            scaleVal = scale43Val;
        }
        else//~16-9
        {
            scaleVal = scale169Val;
        }
        // Includes this object and inactive children, and each local scale is multiplied, so a
        // value of 2 on root and child gives the child 4 in world space. Any rate other than 2:1
        // or 4:3 uses the 16:9 value.
        Transform[] childTrans = transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < childTrans.Length; i++)
        {
            childTrans[i].localScale = new Vector3(childTrans[i].localScale.x * scaleVal.x, childTrans[i].localScale.y * scaleVal.y, childTrans[i].localScale.z * scaleVal.z);
        }
    }
}
