/*
 * Shows the food catalog as a two-page spread: all displayable foods are sorted by unlock level,
 * ascending, and foodIndex is the even position of the left page, with the right page at foodIndex
 * + 1. On open it jumps to the spread that holds the first id in the "FoodNewBlockList"
 * preference. Each page shows a food as unlocked (icons and description), newly unlocked (a
 * placeholder, then a delayed effect and reveal, with the id dropped from that list) or locked
 * (placeholder and required level). Page turns move foodIndex by two and fade both pages, and
 * isCanClick blocks further turns until the fade-in starts.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BookUI : UPanelBase<BookUI>
{
    private const string C_NAME = "BookUI";
    /// <summary>
    /// Sprite name loaded as the placeholder icon for locked, new or missing foods.
    /// </summary>
    private const string wenhao = "book_unlock";
    /// <summary>
    /// 渐隐时间
    /// </summary>
    [DortanorInspectorLabel("渐隐时间")]
    public float fadeInTime = 0.2f;
    /// <summary>
    /// 渐显时间
    /// </summary>
    [DortanorInspectorLabel("渐现时间")]
    public float fadeOutTime = 0.2f;
    [DortanorInspectorLabel("渐隐渐现等待时间")]
    public float waiTime = 0.3f;
    [DortanorInspectorLabel("特效显示的等待时间")]
    public float effectTime = 1f;
    public Popup popAnim = null;
    public Image leftFoodIcon = null;
    public Image leftStuffIcon = null;
    public Text leftFoodNameTxt = null;
    public Text leftFoodDesTxt = null;
    public Text leftPageNum = null;
    public Text leftlevelOpenTxt = null;
    public GameObject lectCHangeBtn = null;
    public GameObject leftEffectObj = null;
    public Image rightFoodIcon = null;
    public Image rightStuffIcon = null;
    public Text rightFoodNameTxt = null;
    public Text rightFoodDesTxt = null;
    public Text rightPageNum = null;
    public Text rightLevelOpenTxt = null;
    public GameObject rightEffectObj = null;
    public GameObject rightChangeObj = null;
    private Action OnBackFunc = null;
    private List<UDataFood> foodDataList = null;
    private int totleCnt = 0;
    private int foodIndex = 0;
    private bool isCanClick = true;

    #region 外部接口
    public static void Show(Action OnFunc)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<BookUI>.Instance.OnBackFunc = OnFunc;
    }
    #endregion

    /// <summary>
    /// Runs the setup: resets the effects and the click lock, loads and sorts the food list, then
    /// draws the starting spread without fades.
    /// </summary>
    public override void _Awake()
    {
        base._Awake();
        USoundManager.Play("UI弹出音效");
        isCanClick = true;
        leftEffectObj.SetActive(false);
        rightEffectObj.SetActive(false);
        transform.localPosition = new Vector3(0, 0, -500);
        specialBackFunction = OnCloseClick;
        foodDataList = DataManagerFood.GetAllDisPlayFoodData();
        foodDataList.Sort((a, b) =>
        {
            int aLevel = DortanorInstanceEasy<StuffDataManager>.Instance.CalculateFoodDeLockLevel(a.id);
            int bLevel = DortanorInstanceEasy<StuffDataManager>.Instance.CalculateFoodDeLockLevel(b.id);
            return aLevel.CompareTo(bLevel);
        });
        totleCnt = foodDataList.Count;
        // Must run after the sort above, since it searches the sorted list and returns a position
        // in it.
        this.foodIndex = CalculateFoodIndex();
        FlushUIData(foodIndex);
    }
    private void FlushUIData(int index,bool showFade=false)
    {
        // With 5 foods the spreads are (0,1), (2,3) and (4, placeholder); the right arrow shows
        // only while index < 3, so at 2 and not at 4, and the left arrow shows for every spread
        // past the first.
        lectCHangeBtn.SetActive(index > 0);
        rightChangeObj.SetActive(index < (totleCnt -2));
        FlushLeftData(foodDataList[index], index,showFade);
        // On the last spread of an odd-length list the right page gets null, and index + 1 equals
        // totleCnt, so ShowRightData draws the placeholder.
        if (index >= (totleCnt-1))
            FlushRightData(null, index + 1,showFade);
        else
            FlushRightData(foodDataList[index + 1], index + 1,showFade);
    }
    private int CalculateFoodIndex()
    {
        // The stored string holds ids separated by ';'; only the first is used, and int.Parse
        // throws if it is not numeric.
        string str = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("FoodNewBlockList", "");
        if (string.IsNullOrEmpty(str))
            return 0;
        else
        {
            string[] strArr = str.Split(';');
            int id = int.Parse(strArr[0]);
            int val = 0;
            // An id not found in the list leaves val at 0, which opens the first spread.
            for (int i = 0; i < foodDataList.Count; i++)
            {
                if (foodDataList[i].id == id)
                {
                    val = i;
                    break;
                }
            }
            // Odd positions round down so the food lands on a left page: position 5 opens spread
            // (4,5).
            if (val % 2 == 0)
                return val;
            else
                return val - 1;
        }
    }
    private void FlushLeftData(UDataFood foodData,int pageIndex,bool showFade)
    {
        // With the defaults the page fades to alpha 0 over 0.2 s (fadeInTime), its content swaps
        // at 0.2 s, and at 0.3 s (waiTime) clicks are enabled again and it fades back to 1 over
        // 0.2 s.
        if (showFade)
        {
            SetLeftDataUIFade(fadeInTime, 0);
            isCanClick = false;
            DOVirtual.DelayedCall(fadeInTime, () => ShowLeftData(foodData,pageIndex));
            DOVirtual.DelayedCall(waiTime, () =>
            {
                isCanClick = true;
                SetLeftDataUIFade(fadeOutTime, 1);
            });
        }
        else
            ShowLeftData(foodData,pageIndex);
    }
    /// <summary>
    /// 显示左侧的UI
    /// </summary>
    private void ShowLeftData(UDataFood foodData, int pageIndex)
    {
        // The first ';'-separated entry is the food icon and any further entry goes to the stuff
        // icon, which stays hidden for a single-entry string.
        string[] foodIconArr = foodData.foodIcon.Split(';');
        leftStuffIcon.gameObject.SetActive(foodIconArr.Length > 1);
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(leftFoodNameTxt, foodData.name);
        leftlevelOpenTxt.text = string.Empty;
        leftEffectObj.SetActive(false);
        // A food counts as unlocked when its id is in the "FoodDeBlockingList" preference; if it
        // is also in "FoodNewBlockList" it counts as newly unlocked.
        bool haveBlock = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("FoodDeBlockingList", foodData.id);
        if (haveBlock)
        {
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(
                leftFoodDesTxt, foodData.foodDescribe);
            bool isNewBlock = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("FoodNewBlockList", foodData.id);
            if (isNewBlock)
            {
                leftStuffIcon.gameObject.SetActive(false);
                LoadSpriteManager.LoadSpriteByName(leftFoodIcon, wenhao);
                // A page turned meanwhile shows another food, which the reveal leaves alone.
                DOVirtual.DelayedCall(effectTime, () =>
                {
                    if (foodIndex != pageIndex) return;
                    leftEffectObj.SetActive(true);
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        if (foodIndex != pageIndex) return;
                        leftStuffIcon.gameObject.SetActive(foodIconArr.Length > 1);
                        ShowFoodIcon(foodIconArr, leftFoodIcon, leftStuffIcon);
                    });
                });
                // The id is removed at once, before the delayed reveal, so the next visit shows
                // the plain icons without the effect.
                DortanorInstanceEasy<PlayerPrefManager>.Instance.RemovePlayerprefVal(
                    "FoodNewBlockList", foodData.id);
            }
            else
                ShowFoodIcon(foodIconArr, leftFoodIcon, leftStuffIcon);
        }
        else
        {
            leftFoodDesTxt.text = string.Empty;
            // Locked foods show the level from CalculateFoodDeLockLevel through the "lvOpen" text
            // instead of a description.
            int lv = DortanorInstanceEasy<StuffDataManager>.Instance.CalculateFoodDeLockLevel(foodData.id);
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(leftlevelOpenTxt, "lvOpen", lv);
            leftStuffIcon.gameObject.SetActive(false);
            LoadSpriteManager.LoadSpriteByName(leftFoodIcon, wenhao);
        }
        // Page numbers are 1-based: the spread at foodIndex 2 reads 3 and 4.
        leftPageNum.text = (pageIndex + 1).ToString();
    }
    /// <summary>
    /// Tweens the alpha of every left-page graphic to fadeVal over fadeTime; SetRightDataUIFade
    /// does the same for the right page.
    /// </summary>
    private void SetLeftDataUIFade(float fadeTime, float fadeVal)
    {
        leftStuffIcon.DOFade(fadeVal, fadeTime);
        leftFoodIcon.DOFade(fadeVal, fadeTime);
        leftFoodDesTxt.DOFade(fadeVal, fadeTime);
        leftFoodNameTxt.DOFade(fadeVal, fadeTime);
        leftlevelOpenTxt.DOFade(fadeVal, fadeTime);
    }
    private void ShowFoodIcon(string[] foodIconArr, Image foodIcon, Image stuffIcon)
    {
        // Entry 0 goes to foodIcon and every later entry to stuffIcon, so with three entries the
        // third overwrites the second.
        for (int j = 0; j < foodIconArr.Length; j++)
        {
            if (j == 0)
                LoadSpriteManager.LoadSpriteByName(foodIcon, foodIconArr[j]);
            else
                LoadSpriteManager.LoadSpriteByName(stuffIcon, foodIconArr[j]);
        }
    }
    private void FlushRightData(UDataFood foodData, int pageIndex,bool showFade)
    {
        // Uses the same timing as FlushLeftData; both sides clear and set the shared isCanClick at
        // the same moments.
        if (showFade)
        {
            SetRightDataUIFade(fadeInTime, 0);
            isCanClick = false;
            DOVirtual.DelayedCall(fadeInTime, () => ShowRightData(foodData, pageIndex));
            DOVirtual.DelayedCall(waiTime, () =>
            {
                isCanClick = true;
                SetRightDataUIFade(fadeOutTime, 1);
            });
        }
        else
            ShowRightData(foodData, pageIndex);
    }
    private void SetRightDataUIFade(float fadeTime,float fadeVal)
    {
        rightStuffIcon.DOFade(fadeVal, fadeTime);
        rightFoodIcon.DOFade(fadeVal, fadeTime);
        rightFoodDesTxt.DOFade(fadeVal, fadeTime);
        rightFoodNameTxt.DOFade(fadeVal, fadeTime);
        rightLevelOpenTxt.DOFade(fadeVal, fadeTime);
    }
    /// <summary>
    /// Mirrors ShowLeftData with the right-page widgets, plus a placeholder case for the slot after
    /// the last food.
    /// </summary>
    private void ShowRightData(UDataFood foodData,int pageIndex)
    {
        rightEffectObj.SetActive(false);
        // Past the end of the list, or with no food, the page shows the "ComingSoon" placeholder.
        if (pageIndex >= totleCnt || foodData == null)
        {
            rightLevelOpenTxt.text = string.Empty;
            LoadSpriteManager.LoadSpriteByName(rightFoodIcon, wenhao);
            rightStuffIcon.gameObject.SetActive(false);
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(rightFoodDesTxt, "ComingSoon");
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(rightFoodNameTxt, "ComingSoon");
        }
        else
        {
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(rightFoodNameTxt, foodData.name);
            string[] foodIconArr = foodData.foodIcon.Split(';');
            rightStuffIcon.gameObject.SetActive(foodIconArr.Length > 1);
            rightLevelOpenTxt.text = string.Empty;
            bool haveBlock = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("FoodDeBlockingList", foodData.id);
            if (haveBlock)
            {
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(rightFoodDesTxt, foodData.foodDescribe);
                bool isNewBlock = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("FoodNewBlockList", foodData.id);
                if (isNewBlock)
                {
                    rightStuffIcon.gameObject.SetActive(false);
                    LoadSpriteManager.LoadSpriteByName(rightFoodIcon, wenhao);
                    DOVirtual.DelayedCall(effectTime, () =>
                    {
                        // The right page belongs to the current spread only while pageIndex equals
                        // foodIndex + 1, so after a turn the pending reveal is dropped.
                        if (foodIndex + 1 != pageIndex) return;
                        rightEffectObj.SetActive(true);
                        DOVirtual.DelayedCall(0.5f, () =>
                        {
                            if (foodIndex + 1 != pageIndex) return;
                            rightStuffIcon.gameObject.SetActive(foodIconArr.Length > 1);
                            ShowFoodIcon(foodIconArr, rightFoodIcon, rightStuffIcon);
                        });
                    });
                    DortanorInstanceEasy<PlayerPrefManager>.Instance.RemovePlayerprefVal(
                        "FoodNewBlockList", foodData.id);
                }
                else
                    ShowFoodIcon(foodIconArr, rightFoodIcon, rightStuffIcon);
            }
            else
            {
                rightFoodDesTxt.text = string.Empty;
                int lv = DortanorInstanceEasy<StuffDataManager>.Instance.CalculateFoodDeLockLevel(foodData.id);
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(rightLevelOpenTxt, "lvOpen", lv);
                rightStuffIcon.gameObject.SetActive(false);
                LoadSpriteManager.LoadSpriteByName(rightFoodIcon, wenhao);
            }
        }
        rightPageNum.text = (pageIndex + 1).ToString();
    }

    #region click
    public void OnLeftChangeClick()
    {
        // The first spread has no left turn, and turns are ignored while a fade is running.
        if (foodIndex <= 0)
            return;
        if (!isCanClick)
            return;
        // The compound assignment updates foodIndex before FlushUIData reads it, so pending reveal
        // checks already see the new spread.
        FlushUIData(foodIndex -= 2, true);
    }
    public void OnRightChangeClick()
    {
        // Uses the same cut-off as the right arrow in FlushUIData: with 5 foods a turn from 2 to 4
        // is allowed, and none from 4.
        if (foodIndex >= (totleCnt - 2))
            return;
        if (!isCanClick)
            return;
        FlushUIData(foodIndex += 2,true);
    }
    public void OnCloseClick()
    {
        if (popAnim != null) popAnim.Close();
        // Waits 0.3 s for the popup to close before hiding and running OnBackFunc;
        // specialBackFunction, set in _Awake, also routes here.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf();
            if (OnBackFunc != null)
                OnBackFunc();
        });
    }
    #endregion
}
