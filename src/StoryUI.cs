/*
 * Story dialog panel that plays a chain of story steps. Show stores two end callbacks and loads
 * one step. Each step can play a voice clip, picks the left or right frame, sets the background
 * alpha and loads a portrait model. It then schedules an automatic advance after the step's wait
 * time. A click or that timer moves to the next step, records progress when the step asks for it,
 * and then either continues the chain, hands off to a guide, or hides the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StoryUI : UPanelBase<StoryUI>
{
    #region 成员变量
    /// <summary>
    /// Panel name passed to UPanelManager.OpenPanel.
    /// </summary>
    private const string C_NAME = "StoryUI";

    [Header("左边对话框")]
    public Transform leftParent = null;

    [Header("右边对话框")]
    public Transform rightParent = null;

    [Header("背景图片")]
    public Image bgImg = null;

    [Header("左边框架")]
    public GameObject leftKuanObj = null;

    [Header("右边框架")]
    public GameObject rightKuanObj = null;
    #endregion
    private System.Action OnStoryEnd = null;
    private System.Action OnNoticeEnd = null;
    /// <summary>
    /// The callbacks are stored before InitStoryData runs, because the advance that InitStoryData
    /// schedules reads them.
    /// </summary>
    public static void Show(int step,System.Action OnStoryEnd = null, System.Action OnNoticeEnd = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<StoryUI>.Instance.OnStoryEnd = OnStoryEnd;
        UPanelBase<StoryUI>.Instance.OnNoticeEnd = OnNoticeEnd;
        UPanelBase<StoryUI>.Instance.InitStoryData(step);
    }
    public override void _Awake()
    {
        transform.localPosition = new Vector3(0, 0, -1200);
    }

    private UDataStory storyData = null;
    #region 具体剧情
    /// <summary>
    /// If the id is not found, storyData is left null; a later advance then only logs an error and
    /// returns.
    /// </summary>
    private void InitStoryData(int stepId)
    {
        storyData = DataManagerGuide.FindStoryDataById(stepId);
        if (storyData == null)
        {
            Debug.LogError("剧情数据查找不到：" + stepId);
            return;
        }
        string soundId = storyData.audio;
        if(!string.IsNullOrEmpty(soundId))
        SoundManager.Instance.PlayGuideSound(soundId);
        // When IconPos is true the right-side parent and frame are shown; when false, the left
        // side is shown.
        bool iconPos = storyData.IconPos;
        leftParent.gameObject.SetActive(!iconPos);
        leftKuanObj.SetActive(!iconPos);
        rightKuanObj.SetActive(iconPos);
        rightParent.gameObject.SetActive(iconPos);
        
        // A zero duration applies the alpha immediately rather than animating it.
        bgImg.DOFade(storyData.alpha, 0);
        DOTweenAnimation tween = null;
        if (iconPos)
        {
            leftRichTxt.text = storyData.describe;
            tween = rightKuanObj.GetComponent<DOTweenAnimation>();
            if (tween != null)
                tween.DORestart();
            
        }
        else
        {
            rightRichTxt.text = storyData.describe;
            tween = leftKuanObj.GetComponent<DOTweenAnimation>();
            if (tween != null)
                tween.DORestart();
        }

        // The portrait is placed under whichever side's parent was just activated.
        Transform parent = !iconPos ? leftParent : rightParent;
        CreatModel(storyData.iconName, parent);

        // Cancelling first keeps at most one pending auto-advance, so a click that moves to the
        // next step does not leave the old timer running.
        this.CancelInvoke("InitNextStoryData");
        float timeAutoDescribeNext = storyData.waitTime;
        // Invoke finds the method by its string name, so renaming InitNextStoryData silently
        // breaks the auto-advance.
        Invoke("InitNextStoryData", timeAutoDescribeNext);
    }

    #endregion
    #region 具体模型
    /// <summary>
    /// 具体信息
    /// </summary>
    public MyRichText leftRichTxt = null;
    public MyRichText rightRichTxt = null;
    //模型名字
    private string roleName = string.Empty;
    private GameObject modelObj = null;
    //生成模型
    private void CreatModel(string modelName, Transform modelTran)
    {
        if (string.IsNullOrEmpty(modelName))
            return;
        if (roleName == modelName && modelObj != null)
        {
            DortanorMonoUtil.ResetLocal(modelObj.transform, modelTran);
        }
        else
        {
            roleName = modelName;
            //删了
            if (modelObj != null)
            {
                Destroy(modelObj);
                modelObj = null;
            }
            // Loaded from Resources under Players/Guide.
            GameObject modelPrefab = Resources.Load("Players/Guide/" + roleName) as GameObject;
            // On a missing prefab, roleName is already updated but modelObj stays null, so a later
            // call with the same name tries the load again.
            if (modelPrefab == null)
                return;
            modelObj = Instantiate(modelPrefab);
            DortanorMonoUtil.ResetLocal(modelObj.transform, modelTran);
        }
    }

    #endregion

    #region 点击
    public void OnDescribeClick()
    {
        InitNextStoryData();
    }

     /// <summary>
     /// Recording a step fires OnStoryEnd even if the chain continues. Example: nextStoryId 0,
     /// guideId 5 and a guide step of 3 means the notice runs and the panel hides. With a guide
     /// step of 5, the panel only hides.
     /// </summary>
     private void InitNextStoryData()
    {
        if (storyData == null)
        {
            Debug.LogError("剧情数据查找不到");
            return;
        }
        bool record = storyData.record;

        if (record)
        {
            DortanorInstanceEasy<StoryDataManager>.Instance.RecorvedStoryId(storyData.recordId);
            if (OnStoryEnd != null)
                OnStoryEnd();
        }

        int nextStoryId = storyData.nextStoryId;
        if (nextStoryId > 0)
        {
            InitStoryData(nextStoryId);
        }
        else if (storyData.guideId > 0)
        {
            int guideCurr = PlayerDataManager.GetGuideStep();
            if (guideCurr < storyData.guideId)
            {
                if (OnNoticeEnd != null)
                    OnNoticeEnd();
                else
                    NoticeGuide.Show(storyData.guideId);
            }

            HidePanelSelf();
        }
        else
            HidePanelSelf();
    }
    #endregion
}
