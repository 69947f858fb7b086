/*
 * NpcModelMgr first looks in "3D/NpcParent" for a model whose name matches the prefab and reuses
 * it. Otherwise it loads "NPC/" plus the prefab name from Resources. InitNpcModelParent moves a
 * model back under that parent so it can be found again.
 */
using UnityEngine;


public class NpcModelMgr : DortanorInstanceEasy<NpcModelMgr>
{
    //显示Npc模型
    public GameObject ShowNpcModel(Transform npcParent, string modelPrefab)
    {
        {
            Transform tran = UPanelBase<GameUI>.Instance.transform.Find("3D/NpcParent");
            //从对象池中查找对应的模型
            for (int i = 0; i < tran.childCount; i++)
            {
                string name = tran.GetChild(i).name;
                // The first child with a matching name is taken and moved out of the pool. A
                // second request for the same prefab while it is in use therefore creates a new
                // model.
                if (name == modelPrefab)
                {
                    GameObject obj = tran.GetChild(i).gameObject;
                    DortanorMonoUtil.ResetLocal(obj.transform, npcParent);
                    return obj;
                }
            }
        }
        //创建模型
        GameObject go = MonoBehaviour.Instantiate(Resources.Load<GameObject>("NPC/" + modelPrefab));
        // Renaming removes Unity's "(Clone)" suffix, so the pool lookup matches the model later.
        go.name = modelPrefab;
        DortanorMonoUtil.ResetLocal(go.transform, npcParent);
        return go;
    }

    //初始化模型的父级
    public void InitNpcModelParent(GameObject obj)
    {
        Transform tran = UPanelBase<GameUI>.Instance.transform.Find("3D/NpcParent");
        DortanorMonoUtil.ResetLocal(obj.transform, tran);
    }
}
