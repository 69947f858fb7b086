/*
 * NPCModelVO loads an NPC's table data by id and gets its model from NpcModelMgr. It finds or adds
 * an NPCModelControl on the model's first child and forwards animation, face and layer calls to
 * it. ShowModel has to run before those forwarding methods, which use modelControl without a null
 * check.
 */
using DG.Tweening;
using Dortanor;
using UnityEngine;

public class NPCModelVO
{
    //层级
    private int Model_Layer = 0;

    public UDataNPC data { get; private set; } //模型数据

    public Transform modelTrans { get; private set; } //模型父级

    public GameObject modelObj { get; private set; } //模型

    public NPCModelControl modelControl { get; private set; }//模型组件

    public NPCModelVO(int id)
    {
        data = DataManagerNPC.GetNPC(id);
    }

    //设置模型的父级
    public void SetModelParent()
    {

        if (modelObj == null)
            return;
        DortanorInstanceEasy<NpcModelMgr>.Instance.InitNpcModelParent(modelObj);
    }

    //创建模型
    public void ShowModel(Transform modelParent, NPCVO npcVo)
    {
        //唯一标识
        modelObj = DortanorInstanceEasy<NpcModelMgr>.Instance.ShowNpcModel(modelParent, data.prefab);
        modelTrans = modelObj.transform;
        // Resetting the scale clears any mirroring left by SetModelRoate on a model reused from
        // the pool.
        modelObj.transform.localScale = Vector3.one;
        //获取模型上控制脚本
        Transform trans = modelTrans.GetChild(0);
        modelControl = trans.gameObject.GetComponent<NPCModelControl>();
        if (modelControl == null)
            modelControl = trans.gameObject.AddComponent<NPCModelControl>();
        // Every newly shown model starts at the Enter sorting layer.
        SetSpineOrderInLayer(NPCLayer.Enter);
    }

    //模型播放动画
    public void SpineAnimChange(string animName, bool loop = true)
    {
        modelControl.PlaySpineAnim(animName, loop);
    }
    //播放spine面部表情
    public void PlaySpineFaceEmoji(string faceEmoji)
    {
        modelControl.PlaySpineFaceEmoji(faceEmoji);
    }

    //设置播放Npc层级对应的方法
    public void SetSpineOrderInLayer(NPCLayer layer)
    {
        modelControl.SetNPCOrlderLayer((int)layer);
    }

    //设置模型旋转
    public void SetModelRoate()
    {
        if (modelObj == null)
            return;
        // A negative x scale mirrors the model horizontally so it faces the other way while
        // walking out.
        modelObj.transform.localScale = new Vector3(-1, 1, 1);
    }
}
