/*
 * Countdown bar component added to a timer transform. Init finds the "Pro" fill image and the
 * optional "redState" warning child, then hides the bar. Restart starts counting and Hide stops
 * and resets it. Update fills the bar with elapsed time divided by duration, shows a pulsing red
 * warning at two thirds, and at the end passes its index to the complete callback. Counting pauses
 * while the game state is Over or Pause. While the bar runs, a looping colour tween plays on the
 * image set by SetGradualImage.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using Dortanor;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Plugins;

public class StuffTimeModel : MonoBehaviour
{
    private float initTime = 0f;
    private float timeTotal;
    private float timeCurr;
    public int ind
    {
        get;
        private set;
    }
    public StuffTimeModelType modelType
    {
        get;
        private set;
    }

    private Action<int> complete;
    private Image proImg;
    private bool isStop = true;
    private Image gradualImg = null;
    private Transform redState = null;
    private Image redProImg = null;
    private StuffColorGradual stuffColor = null;//渐变颜色

    public void Init(int ind, StuffTimeModelType modelType, float timeTotal, Action<int> complete)
    {
        stuffColor = UPanelBase<GameUI>.Instance.stuffColor;
        this.ind = ind;
        proImg = DortanorMonoUtil.Find<Image>(transform, "Pro");
        redState = transform.Find("redState");
        if(redState !=null)
        {
            redProImg = DortanorMonoUtil.Find<Image>(redState, "Pro");
            InitRedState();
        }
        this.modelType = modelType;
        // initTime keeps the configured duration, so Restart can go back to it after a short run.
        this.initTime = timeTotal;
        this.timeTotal = timeTotal;
        this.complete = complete;
        Hide();
    }
    public void InitMackTime(float time)
    {
        this.timeTotal = time;
        initTime = time;
    }
    float calTime = 0f;
    private UDataSkill skillData = null;

    private void Update()
    {
        if (isStop || (DortanorInstanceEasy<GameStateManger>.Instance.GetGameState == GameStateType.Over 
            || DortanorInstanceEasy<GameStateManger>.Instance.GetGameState == GameStateType.Pause))
            return;
        timeCurr += Time.deltaTime;
        if (skillData == null)
            skillData = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.Reduce_MackFood);
        // For MAKE timers with a Reduce_MackFood skill, effectVal replaces the duration outright:
        // with timeTotal 8 and effectVal 5, the bar fills after 5 seconds. The skill is looked up
        // every frame until it is found, then cached.
        if (modelType == StuffTimeModelType.MAKE && skillData !=null)
            calTime = skillData.effectVal;
        else
            calTime = timeTotal;
        proImg.fillAmount = timeCurr / calTime;
        if (redProImg != null)
            redProImg.fillAmount = timeCurr / calTime;

        // For a 6-second timer the warning appears at about 4.02 seconds. It scales to 1.2 and
        // back every 0.25 seconds until InitRedState stops it.
        if(redState !=null && proImg.fillAmount >=0.67 && !redState.gameObject.activeSelf)
        {
            redState.gameObject.SetActive(true);
            redState.DOScale(1.2f, 0.25f).SetLoops(-1, LoopType.Yoyo);
        }
        if (timeCurr >= calTime)
        {
            
            // Stopping first means the end logic runs only once.
            isStop = true;
            bool isCanStick = DortanorInstanceEasy<GuideDataManager>.Instance.CheckFoodIsCanStick();
            // A FAIL timer's end is dropped, with no callback, when the guide says food cannot
            // burn or an Add_FoodStick skill is active. The bar then stays visible and full.
            if(modelType == StuffTimeModelType.FAIL && (!isCanStick || JudgeFoodIsStick()))
                return;
            if (complete != null)
                complete(ind);

            if (modelType == StuffTimeModelType.MAKE)
            {
                // During a guide whose openCOndition is 1, finishing a make timer moves the guide
                // to its next step.
                if(PlayerDataManager.isInGuide && PlayerDataManager.guideData != null && PlayerDataManager.guideData.openCOndition ==1)
                {
                    int nextStep = PlayerDataManager.guideData.nextStep;
                    NoticeGuide.Show(nextStep);
                }
            }
        }
    }
    private bool JudgeFoodIsStick()
    {
        UDataSkill fryingSkill = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.Add_FoodStick);
        return fryingSkill != null;
    }

    public void Hide()
    {
        proImg.fillAmount = 0;
        timeCurr = 0.0f;
        isStop = true;
        this.gameObject.SetActive(false);
        InitRedState();
        if (gradualImg != null)
        {
            // DOKill(false) stops the tween without jumping to its end, then the colour is set
            // back to white.
            gradualImg.DOKill(false);
            gradualImg.color = new Color(1f, 1f, 1f, 1f);
            gradualImg.gameObject.SetActive(false);
        }
            
    }
    public void Restart(bool specialTime = false)
    {
        if(specialTime)
            timeTotal = 0.5f;
        else
            timeTotal = initTime;
        proImg.fillAmount = 0;
        timeCurr = 0.0f;
        isStop = false;
        this.gameObject.SetActive(true);
        InitRedState();
        if (gradualImg != null)
        {
            gradualImg.gameObject.SetActive(true);
            gradualImg.DOKill(false);
            gradualImg.color = new Color(1f, 1f, 1f, 1f);
            // Timer 0 pulses toward fv4 and timer 1 toward sv4, over 2 seconds each way. The
            // components are divided by 255, so the colours are stored in the 0–255 range. Other
            // indexes get no tint.
            if (ind ==0)
                gradualImg.DOColor(new Color(stuffColor.fv4.x / 255, stuffColor.fv4.y / 255, stuffColor.fv4.z / 255, stuffColor.fv4.w / 255), 2f).SetLoops(-1, LoopType.Yoyo);
            else if (ind == 1)
                gradualImg.DOColor(new Color(stuffColor.sv4.x / 255, stuffColor.sv4.y / 255, stuffColor.sv4.z / 255, stuffColor.sv4.w / 255), 2f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    private void InitRedState()
    {
        if (redState != null)
        {
            redState.DOKill(false);
            redState.gameObject.SetActive(false);
            redState.localScale = Vector3.one;
        }
    }

    public void SetGradualImage(Image img)
    {
        this.gradualImg = img;
    }
}
