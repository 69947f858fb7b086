/*
 * NPCModelControl sits on an NPC model and sends body animation, face expression and draw order
 * through three replaceable delegates. Awake points them at the Animator base layer, Animator
 * layer 1 and the Canvas sortingOrder. Each Play or Set method does nothing while its delegate is
 * null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class NPCModelControl : MonoBehaviour
{
    //控制spine的播放
    Action<string, bool> SpineAnimFunc = null;

    //Spine面部表情的函数
    Action<string> FaceEmojiFunc = null;

    //Npc设置层级函数
    Action<int> OrldInLayer = null;

    //模型自带的动画机播放身体与表情(第1层)，画布按层级排序
    void Awake()
    {
        Animator animator = GetComponent<Animator>();
        // The default body delegate does not pass the loop flag to Animator.Play.
        SetSkeletonAnimFunc((animName, loop) => animator.Play(animName));
        InitFaceEmoji(faceEmoji => animator.Play(faceEmoji, 1));
        // The Canvas is looked up again on every layer change, not cached.
        InitNPCLayer(layer => GetComponent<Canvas>().sortingOrder = layer);
    }

    //设置spine动画对应的方法
    public void SetSkeletonAnimFunc(Action<string, bool> Func)
    {
        SpineAnimFunc = Func;
    }

    //播放spine对应的动画
    public void PlaySpineAnim(string animName, bool loop)
    {
        if (null != SpineAnimFunc)
        {
            SpineAnimFunc(animName, loop);
        }
    }

    //Spine初始化表情
    public void InitFaceEmoji(Action<string> FaceEmojiFunc)
    {
        this.FaceEmojiFunc = FaceEmojiFunc;
    }

    //Spine面部表情
    public void PlaySpineFaceEmoji(string faceEmoji)
    {
        if (null != FaceEmojiFunc)
        {
            FaceEmojiFunc(faceEmoji);
        }
    }

    //设置Npc的层级
    public void InitNPCLayer(Action<int> layerFunc)
    {
        OrldInLayer = layerFunc;
    }

    //设置播放Npc层级对应的方法
    public void SetNPCOrlderLayer(int layer)
    {
        if (null != OrldInLayer)
        {
            OrldInLayer(layer);
        }
    }

}
