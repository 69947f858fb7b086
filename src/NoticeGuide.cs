/*
 * Panel that plays guide steps one at a time. Show opens it and sets curStep. Update notices when
 * curStep differs from the cached step, loads that step's data and, after an optional delay,
 * ShowNoticeGuide highlights the target UI by moving it under guideParent and places the text,
 * model and finger. A click on the highlighted button, or on the background for text-only steps,
 * puts the moved objects back through SetLightBtn. OnButtonClickLogic then either sets curStep to
 * the next step, which Update picks up next frame, or closes the panel. The panel shares
 * PlayerDataManager.isInGuide, isCanClick and guideData with the rest of the game.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using USDKUtils;

public class NoticeGuide : UPanelBase<NoticeGuide>
{
    private const string C_Name = "NoticeGuide";
    /// <summary>
    /// Prefix for the scene paths in selectTran and targetPath, which are looked up with
    /// GameObject.Find.
    /// </summary>
    public const string startPath = "UIScene/Canvas/_NormalRoot/";

    #region 共有字段

    //描述的文本
    public Text describeTxt = null;
    //模型节点
    public Transform modelTran = null;
    //存放新手引导的根节点
    public Transform guideParent = null;
    //手指节点
    public Transform fingerTran = null;
    //文本的背景
    public Transform txtBgTran = null;

    public Image bgImg = null;

    public Text tipsTxt = null;

    public Button emptyClick = null;

    public GameObject effectObj1 = null;
    public GameObject effectObj2 = null;

    //需要展示捏合食材的根节点
    public Transform foodParentTran = null;

    //新手引导提示的时间
    [DortanorInspectorLabel("新手引导展示的时间")]
    public float disPlayTime = 2.0f;
    //是否可以点击
    private bool isCanClick = true;

    [DortanorInspectorLabel("纯文本引导的等待时间")]
    public float textGuideWaitTime = 3;

    #endregion
    #region 私有字段

    //当前的步骤                  
    private int curStep = 0;
    //上级父节点
    private Transform oldParentTran1 = null;
    /// <summary>
    /// Original parents of the moved objects, so SetLightBtn can put them back. A null parent makes
    /// SetLightBtn destroy the object instead.
    /// </summary>
    private Transform oldParentTran2 = null;
    //缩放值
    private Vector3 tran1Scale = Vector3.one;
    //设置目标的位置
    private Vector3 tran1Pos = Vector3.zero;

    /// <summary>
    /// 路径对象
    /// </summary>
    private Transform path1Tran = null;
    private Transform path2Tran = null;
    /// <summary>
    ///  内存缓存的新手引导对象
    /// </summary>
    private UDataGuide guideStep = null;

    /// <summary>
    /// 设定点击的按钮
    /// </summary>
    private Button clickBtn = null;
    /// <summary>
    /// 新手引导的类型
    /// </summary>
    private GuideType guideType = GuideType.ButtonGuide;
    //食材对象
    private GameObject foodStuffObj = null;
    //引导的计时器：illustrate类型
    private float initTime = 0;
    private float delTime = 0;
    //纯文本引导的对象
    private Text guidePrefabTxt = null;
    //新手引导结束后执行的回调；
    private System.Action GuideEndFunc = null;
    //角色的名字
    private string roleName = string.Empty;
    //用于缓存角色的对象
    private GameObject modelObj = null;
    //等待展示步骤的计时
    private Tween waitTween = null;
    #endregion 

    #region frame

    /// <summary>
    /// step:新手引导进度的编号
    /// OnGuideEnd: 新手引导结束后执行的回调
    /// </summary>
    /// <param name="step"></param>
    public static void Show(int step, System.Action OnGuideEnd = null)
    {
        // The panel is opened before Instance is written. Clearing guideStep makes Update reload
        // the step even when it is the same number as before.
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_Name, null, true);
        Instance.curStep = step;
        Instance.GuideEndFunc = OnGuideEnd;
        Instance.guideStep = null;
        Instance.clickBtn = null;
    }

    public override void _Awake()
    {
        // Escape goes through the background-click handler, so it only advances text-only steps
        // whose countdown is done.
        base.specialBackFunction = new UnityEngine.Events.UnityAction(OnESCClick);
    }

    //其他特殊返回按钮
    void OnESCClick()
    {
        OnBlackBgClilck();
    }

    public override void _OnEnable()
    {
        base._OnEnable();
        // Resets click gates and hides every part. emptyClick stays active until ShowNoticeGuide
        // turns it off.
        PlayerDataManager.isCanClick = true;
        isCanClick = true;
        PlayerDataManager.isInGuide = true;
        txtBgTran.gameObject.SetActive(false);
        modelTran.gameObject.SetActive(false);
        fingerTran.gameObject.SetActive(false);
        tipsTxt.gameObject.SetActive(false);
        emptyClick.gameObject.SetActive(true);
        effectObj1.SetActive(false);
        effectObj2.SetActive(false);
    }

    void Update()
    {
        // A step of 0 or less stops all processing.
        if (curStep <= 0)   //出错退出新手引导
            return;

        //illustrate界面
        if (guideStep != null && guideType == GuideType.TextGuide && initTime >= 0)
        {
            // With textGuideWaitTime 3, initTime starts at 2 and reads 2, 1, 0 over the first
            // seconds. The tick that takes it to -1 switches to the continue text, and counting
            // stops after that because initTime is no longer >= 0.
            delTime += Time.deltaTime;
            if (delTime >= 1)
            {
                initTime--;
                delTime = 0;
                //显示可以继续的文本
                if (initTime <= -1)
                {
                    // Clicks open here only for steps without a fly animation; otherwise the end
                    // of the animation opens them.
                    if (guideStep.flyTime <= 0f)
                        isCanClick = true;

                    if (guidePrefabTxt != null)
                        LocalizationManager.Instance.SetTextLocalization(guidePrefabTxt, "clickbackContinue");
                    LocalizationManager.Instance.SetTextLocalization(tipsTxt, "clickbackContinue");
                }
                else
                {
                    if (guidePrefabTxt != null)
                        LocalizationManager.Instance.SetTextLocalization(guidePrefabTxt, "clickContinue", initTime);
                    LocalizationManager.Instance.SetTextLocalization(tipsTxt, "clickContinue", initTime);
                }
            }
        }
        //一次性步骤
        if (guideStep != null && guideStep.step == curStep)
            return;

        // Runs once per new curStep. A step number missing from the table logs an error on every
        // frame.
        guideStep = DataManagerGuide.FindGuideDataByStep(curStep);
        if (guideStep == null)
        {
            Debug.LogError("配置的步骤数据查找不到:" + curStep);
            return;
        }
        // Drops a pending delayed show from the previous step, so it cannot show the new step's
        // layout too early.
        if (waitTween != null)
            waitTween.Kill();
        tipsTxt.gameObject.SetActive(false);
        emptyClick.gameObject.SetActive(true);
        effectObj1.SetActive(false);
        effectObj2.SetActive(false);
        foodParentTran.gameObject.SetActive(false);
        
        // The model is prepared before the delay, so it is ready when the step appears.
        CreateModel(guideStep);
        if (guideStep.waitTime <= 0f)
            ShowNoticeGuide();
        else
        {
            // While waiting, only emptyClick stays visible.
            bgImg.gameObject.SetActive(false);
            modelTran.gameObject.SetActive(false);
            txtBgTran.gameObject.SetActive(false);
            fingerTran.gameObject.SetActive(false);

            float waitTime = guideStep.waitTime;
            // A new step kills the wait, and a closed panel shows nothing when it ends.
            waitTween = DOVirtual.DelayedCall(waitTime, () => { if (gameObject.activeInHierarchy) ShowNoticeGuide(); });
        }
    }

    private void CreateModel(UDataGuide guideData)
    {
        // Loads the guide character from Resources/Players/Guide and parents it under modelTran.
        if (guideData == null)
        {
            Debug.LogError("模型数值错误");
            return;
        }

        string modelName = guideData.modelName;
        if (string.IsNullOrEmpty(modelName))
            return;

        // The same model name keeps the existing instance. A failed load leaves modelObj null, so
        // the next call with that name tries again.
        if (roleName == modelName && modelObj != null)
            return;
        roleName = modelName;
        if (modelObj != null)
        {
            Destroy(modelObj);
            modelObj = null;
        }

        GameObject modelPrefab = Resources.Load("Players/Guide/" + roleName) as GameObject;
        if (modelPrefab == null)
            return;

        modelObj = Instantiate(modelPrefab);
        DortanorMonoUtil.ResetLocal(modelObj.transform, modelTran);
    }


    private void ShowNoticeGuide()
    {
        bgImg.gameObject.SetActive(true);
        emptyClick.gameObject.SetActive(false);
        // The panel sits at z 0 when showModel is set and at -1200 when it is not.
        float newZ = guideStep.showModel ? 0 : (-1200f);
        transform.localPosition = new Vector3(0, 0, newZ);
        if (!string.IsNullOrEmpty(guideStep.guideAudio))
            SoundManager.Instance.PlayGuideSound(guideStep.guideAudio);
        // A step with no target just records itself as the current guide data and closes the panel
        // without waiting for a click.
        if (string.IsNullOrEmpty(guideStep.selectTran))
        {
            this.HidePanelSelf(false);
            PlayerDataManager.guideData = guideStep;
            return;
        }

        // Text box and model are shown only when the step has a description. Positions come from
        // "x;y;z" strings.
        bool noDescribe = string.IsNullOrEmpty(guideStep.describe);

        describeTxt.text = guideStep.describe;
        if (!noDescribe)
        {
            txtBgTran.localPosition = GetStringArrPos(guideStep.describPos);
            modelTran.localPosition = GetStringArrPos(guideStep.modelPos);
        }

        txtBgTran.gameObject.SetActive(!noDescribe);
        modelTran.gameObject.SetActive(!noDescribe);

        //创建食材物体
        if (!string.IsNullOrEmpty(guideStep.foodStuff))
        {
            foodParentTran.gameObject.SetActive(true);

            // Only one food icon exists at a time; the previous one is destroyed before the next
            // is loaded.
            if (foodStuffObj != null)
            {
                Destroy(foodStuffObj);
                foodStuffObj = null;
            }
            GameObject obj = Resources.Load("UIPrefabs/GuideIcon/" + guideStep.foodStuff) as GameObject;
            foodStuffObj = Instantiate(obj);
            foodStuffObj.SetActive(true);
            DortanorMonoUtil.ResetLocal(foodStuffObj.transform, foodParentTran);
            // The icon takes the description position, and the model is shown whenever modelPos is
            // set, even without a description.
            foodParentTran.localPosition = GetStringArrPos(guideStep.describPos);
            if (!string.IsNullOrEmpty(guideStep.modelPos))
            {
                modelTran.localPosition = GetStringArrPos(guideStep.modelPos);
                modelTran.gameObject.SetActive(true);
            }

            //是否有新手引导分阶段文本框
            Transform textTran = foodStuffObj.transform.Find("tips");
            // A child named "tips" on the icon also receives the countdown text.
            if (textTran != null)
                guidePrefabTxt = textTran.GetComponent<Text>();
        }

        guideType = (GuideType)guideStep.guideType;
        if (guideType == GuideType.TextGuide)   //纯文本
        {
            // The finger appears only when fingerRotate has at least three parts. Here it is
            // placed at that offset from guideParent's origin.
            tipsTxt.gameObject.SetActive(true);
            fingerTran.gameObject.SetActive(guideStep.fingerRotate.Split(';').Length >= 3);
            if (guideStep.fingerRotate.Split(';').Length >= 3)
                fingerTran.localPosition = Vector3.zero + GetStringArrPos(guideStep.fingerRotate);

            InitClickPathTran(guideStep);
            InitParentTrans(guideStep);

            // Both texts start at textGuideWaitTime - 1, and clicks stay closed until the
            // countdown ends. Unlike the other branch, guideData is not updated here.
            LocalizationManager.Instance.SetTextLocalization(tipsTxt, "clickContinue", textGuideWaitTime - 1);
            if (guidePrefabTxt != null)
                LocalizationManager.Instance.SetTextLocalization(guidePrefabTxt, "clickContinue", textGuideWaitTime - 1);

            initTime = textGuideWaitTime - 1;
            isCanClick = false;
        }
        else
        {
            // For button steps, the step becomes the current guide data as soon as it appears.
            PlayerDataManager.guideData = guideStep;
            GameObject clickObj = null;
            GameObject path1Obj = InitClickPathTran(guideStep);
            if (path1Obj == null)
            {
                Debug.LogError("查找路径失败");
                return;
            }
            // clickBtn names an optional child of the target that receives the click; without it,
            // the target itself is clicked.
            if (string.IsNullOrEmpty(guideStep.clickBtn))
                clickObj = path1Obj;
            else
                clickObj = path1Obj.transform.Find(guideStep.clickBtn).gameObject;

            InitParentTrans(guideStep);

            // When there is a fly animation, the finger is placed when the animation completes,
            // not here.
            if (guideStep.flyTime <= 0f)
            {
                fingerTran.gameObject.SetActive(guideStep.fingerRotate.Split(';').Length >= 3);
                if (guideStep.fingerRotate.Split(';').Length >= 3)
                    fingerTran.localPosition = path1Obj.transform.localPosition + GetStringArrPos(guideStep.fingerRotate);
            }

            if (clickObj == null)
                Debug.LogError("路径查找失败");
            // Takes a Button, or a UButton if there is none. The listener added here is removed on
            // the first accepted click.
            this.clickBtn = clickObj.GetComponent<Button>();
            if (this.clickBtn == null)
                clickBtn = clickObj.GetComponent<UButton>();
            clickBtn.onClick.AddListener(clickEvent);
        }
    }


    #endregion

    private void clickEvent()
    {
        // Text-only steps advance through the background click, not through a button.
        if (guideType == GuideType.TextGuide)    //纯文本引导由背景点击处理
            return;

        if (!isCanClick)
            return;
        // The global click flag is ignored for FoodRipe steps.
        if (!PlayerDataManager.isCanClick && guideType != GuideType.FoodRipe)
            return;

        // Objects are put back before the step logic runs, so the next step finds them in their
        // original place.
        SetLightBtn();
        if (clickBtn != null)
            clickBtn.onClick.RemoveListener(clickEvent);
        if (guideStep == null)
            return;

        OnButtonClickLogic(guideStep);
    }

    public void OnBlackBgClilck()
    {
        // Only text-only steps advance here, and only once the countdown has opened clicks.
        if (guideType != GuideType.TextGuide || !isCanClick)
            return;

        SetLightBtn();
        OnButtonClickLogic(guideStep);

    }

    private void SetLightBtn()
    {
        // The main target returns to its parent with its original scale. Its position is the one
        // it had under guideParent.
        if (path1Tran != null)
        {
            if (oldParentTran1 != null)
            {
                path1Tran.SetParent(oldParentTran1);
                path1Tran.localScale = tran1Scale;
            }
            else
                Destroy(path1Tran.gameObject);
        }

        if (path2Tran != null)
        {
            if (oldParentTran2 != null)
                path2Tran.SetParent(oldParentTran2);
            else
                Destroy(path2Tran.gameObject);
        }

        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs.
        if (guideParent.childCount != 0)
        {
            for (int i = 0; i < guideParent.childCount; i++)
                Destroy(guideParent.GetChild(i).gameObject);
        }
    }

    private void OnButtonClickLogic(UDataGuide uGuide)
    {
        // recordStep 1 saves the step number to player data. A nextStep of 0 ends the guide and
        // may open an optional guide UI. closeUI hides the panel but keeps isInGuide set. Any
        // other step moves curStep on. Finally, recordStep 2 or a DoubleHit step stores the step
        // as guide data.
        if (uGuide.recordStep == 1)       //记录当前事件
            PlayerDataManager.SetGuideStep(uGuide.step);

        if (uGuide.nextStep == 0)      //新手引导结束
        {
            this.HidePanelSelf(false);
            PlayerDataManager.isInGuide = false;
            if (GuideEndFunc != null)
                GuideEndFunc();
            // The optional guide id comes from a single-character levelCondition; see
            // CheckIsEnterUIOptionalGuide.
            int uniqueId = CheckIsEnterUIOptionalGuide(uGuide);
            if (uniqueId > 0)
            {
                OptionalGuideUI.Show(uniqueId);
                ULogSender.SendPageLog(false, "新手引导", "软引导界面", uniqueId.ToString());
            }
        }
        else if (uGuide.closeUI)
        {
            // The guide stays active while the panel is hidden, so later code can read this step
            // from guideData.
            this.HidePanelSelf(false);
            PlayerDataManager.guideData = uGuide;
            if (GuideEndFunc != null)
                GuideEndFunc();
        }
        else
            curStep = uGuide.nextStep;   //游戏引导下一个引导步骤

        //记录当前步骤
        if (uGuide.recordStep == 2 || guideType == GuideType.DoubleHit)
            PlayerDataManager.guideData = uGuide;
    }

    /// <summary>
    /// 初始化目标对象的节点
    /// </summary>
    /// <param name="guide"></param>
    private void InitParentTrans(UDataGuide guide)
    {
        //移动路径上的按钮
        if (!string.IsNullOrEmpty(guide.targetPath))
        {
            // Moves a second object above the dim background, remembering its parent. Its scale is
            // left as is.
            string targetPath2 = startPath + guide.targetPath;
            GameObject path2Obj = GameObject.Find(targetPath2);
            if (path2Obj == null)
            {
                Debug.LogError("路径查找失败：" + targetPath2);
                return;
            }
            oldParentTran2 = path2Obj.transform.parent;
            path2Tran = path2Obj.transform;
            path2Obj.transform.SetParent(guideParent);
        }
    }

    /// <summary>
    /// 初始化需要点击按钮的路径
    /// </summary>
    /// <param name="guide">新手引导数据</param>
    private GameObject InitClickPathTran(UDataGuide guide)
    {
        // Clicks are opened first and closed again only when a drag animation follows.
        isCanClick = true;
        if (!string.IsNullOrEmpty(guide.selectTran))
        {
            string targetPath = startPath + guide.selectTran;
            Debug.Log("======>" + targetPath);
            GameObject targetObj = GameObject.Find(targetPath);
            if (targetObj == null)
            {
                Debug.LogError("路径查找失败：" + targetPath);
                return null;
            }
            // Parent, scale and position are remembered before the move to guideParent.
            oldParentTran1 = targetObj.transform.parent;
            path1Tran = targetObj.transform;
            tran1Scale = targetObj.transform.localScale;
            tran1Pos = targetObj.transform.localPosition;
            targetObj.transform.SetParent(guideParent);
            // SetParent keeps the world position, so this local position, taken after the move, is
            // where the target rests under guideParent.
            Vector3 curLocalPos = targetObj.transform.localPosition;

            float scaleVal = guideStep.scaleVal;
            string dragPos = guideStep.dragPos;
            string[] posArg = dragPos.Split(';');

            targetObj.transform.localScale *= scaleVal;
            // dragPos "x;y;z" starts the target at an offset and flies it back. For example,
            // "0;-300;0" shows it 300 units below its resting place, which is 300 units of travel.
            if (!string.IsNullOrEmpty(dragPos) && posArg.Length == 3) //使用移动
            {
                // The target's buttons stay disabled until the fly-back completes.
                isCanClick = false;
                Button uBtn = targetObj.GetComponent<Button>();
                if (uBtn != null)
                    uBtn.enabled = false;

                Button clickBtn = null;
                if (!string.IsNullOrEmpty(guideStep.clickBtn))
                {
                    Transform tempTran = targetObj.transform.Find(guideStep.clickBtn);
                    clickBtn = tempTran.GetComponent<Button>();
                    if (clickBtn != null)
                        clickBtn.enabled = false;
                }

                targetObj.transform.localPosition += GetStringArrPos(dragPos);

                effectObj1.transform.localPosition = targetObj.transform.localPosition;
                effectObj1.SetActive(true);

                // After disPlayTime, the target moves back over flyTime while scaling from the
                // enlarged size back to tran1Scale.
                DOVirtual.DelayedCall(disPlayTime, () =>
                {
                    effectObj1.SetActive(false);
                    targetObj.transform.DOLocalMove(curLocalPos, guideStep.flyTime).OnComplete(() =>
                    {
                        // On arrival, clicks and buttons come back, and the finger and second
                        // effect are placed at the fingerRotate offset from the resting position.
                        isCanClick = true;
                        if (uBtn != null)
                            uBtn.enabled = true;
                        if (clickBtn != null)
                            clickBtn.enabled = true;

                        int fingerPartCount = guideStep.fingerRotate.Split(';').Length;
                        fingerTran.gameObject.SetActive(fingerPartCount >= 3);
                        Vector3 newPos = curLocalPos + GetStringArrPos(guideStep.fingerRotate);
                        if (fingerPartCount >= 3)
                            fingerTran.localPosition = newPos;

                        effectObj2.SetActive(true);
                        effectObj2.transform.localPosition = newPos;
                    });
                    targetObj.transform.DOScale(tran1Scale, guideStep.flyTime);
                });
            }
            return targetObj;
        }
        return null;
    }

    private Vector3 GetStringArrPos(string pos)
    {
        // Reads "x;y;z" integers, e.g. "100;-50;0" gives (100, -50, 0). Extra parts are ignored,
        // and fewer than three parts or decimal values throw.
        string[] posArr = pos.Split(';');
        return new Vector3(int.Parse(posArr[0]), int.Parse(posArr[1]), int.Parse(posArr[2]));
    }

    private int CheckIsEnterUIOptionalGuide(UDataGuide guide)
    {
        // Returns an optional guide id only when the step has a guideUI and a one-character
        // levelCondition, e.g. "3" gives 3. Otherwise it returns 0, and the caller shows nothing.
        string conditionUI = guide.guideUI;
        if (string.IsNullOrEmpty(conditionUI))
            return 0;

        if (string.IsNullOrEmpty(guide.levelCondition) || guide.levelCondition.Length != 1)
            return 0;
        return int.Parse(guide.levelCondition);
    }
}
