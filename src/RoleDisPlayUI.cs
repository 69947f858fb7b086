/*
 * Shows a hero's 3D model with a localized congratulation line. Show opens the panel, stores a
 * confirm callback and builds the model under modelParent, replacing any previous one. The effect
 * object is hidden on each build and switched on after effectIvertTime seconds, and confirm or
 * back hides the panel before calling the callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 显示角色模型
/// </summary>
public class RoleDisPlayUI : UPanelBase<RoleDisPlayUI>
{

    const string C_NAME = "RoleDisPlayUI";

    public static void Show(int heroId, System.Action BackFunc = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);

        Instance.OnConfirm = BackFunc;
        Instance.InitRoleModel(heroId);
    }

    /// <summary>
    /// 模拟角色所在父物体
    /// </summary>
    public Transform modelParent = null;

    public Text modelName = null;

    System.Action OnConfirm = null;

    GameObject levelModelObj = null;

    public GameObject effectObj = null;

    [DortanorInspectorLabel("特效的延时播放时间")]
    public float effectIvertTime = 1;


    public override void _Awake()
    {
        base._Awake();
        specialBackFunction = OnConfirmClick;
    }
    /// <summary>
    /// 展示角色模型
    /// </summary>
    void InitRoleModel(int heroId)
    {
        effectObj.SetActive(false);
        transform.localPosition = new Vector3(0, 0, -1100);

        // Only one displayed model is kept; the previous instance is destroyed so repeated Show
        // calls do not stack models.
        if (levelModelObj != null)
        {
            Destroy(levelModelObj);
            levelModelObj = null;
        }

        UDataRole roleData = DataManagerRole.FindRoleData(heroId);

        // The Resources path is built from roleData.roleModel, so FindRoleData must find a role
        // for the given id.
        GameObject modelObj = Resources.Load("Players/" + roleData.roleModel) as GameObject;
        levelModelObj = Instantiate(modelObj);
        DortanorMonoUtil.ResetLocal(levelModelObj.transform, modelParent);


        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(modelName, "congratulationrole", roleData.name);//刷新模型名字


        DOVirtual.DelayedCall(effectIvertTime, () =>
        {
            effectObj.SetActive(true);
        });
    }


    public void OnConfirmClick()
    {
        base.HidePanelSelf();
        if (OnConfirm != null)
            OnConfirm();
    }
}
