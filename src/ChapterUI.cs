/*
 * Panel that lists every configured chapter as a horizontally scrolling row of ChapterIcon cards.
 * _Awake loads the chapter list, sets the left and right arrows from the scroll position, and
 * builds or reuses one card per chapter. The arrow buttons tween the scroll position by moveVal,
 * and scrolling updates which arrows show. Picking an unlocked card makes it the current chapter
 * in ChapterDataManager and returns to the menu. A claimed award is recorded through
 * PlayerDataManager.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChapterUI : UPanelBase<ChapterUI>
{
    [DortanorInspectorLabel("每次点击移动的位置")]
    public float moveVal = 0.5f;
    [DortanorInspectorLabel("移动的时间")]
    public float moveTime = 0.5f;
    public GameObject leftObj = null;
    public GameObject rightObj = null;
    public Transform iconParent = null;
    public ScrollRect s_Rect = null;
    private List<UDataChapter> chapterList = null;
    /// <summary>
    /// Cards are kept by index, so a later CreateChapterIcon call reuses existing cards instead of
    /// instantiating new ones.
    /// </summary>
    private List<GameObject> chapterIconList = new List<GameObject>();
    public const string C_NAME = "ChapterUI";

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    private void Start()
    {
        DortanorInstanceEasy<GuideDataManager>.Instance.CheckCurUIGuide(C_NAME);
    }
    public override void _Awake()
    {
        base._Awake();
        DortanorInstanceEasy<SoundManager>.Instance.PlayBgSound("菜单背景音乐");
        specialBackFunction = OnCloseUI;
        chapterList = DataManagerLevel.GetAllChapterDataList();
        // Arrows appear only when there are more than 3 chapters, and the scroll listener is added
        // only then, so with 3 or fewer chapters both arrows stay hidden.
        leftObj.SetActive(s_Rect.horizontalNormalizedPosition > 0.1f && chapterList.Count > 3);
        rightObj.SetActive(s_Rect.horizontalNormalizedPosition < 0.9f && chapterList.Count > 3);
        if (chapterList.Count > 3)
            s_Rect.onValueChanged.AddListener(OnScrollValChange);
        CreateChapterIcon();
    }
    private void OnGetAwardBackFunc(UDataChapter chapterDt)
    {
        //记录一下
        PlayerDataManager.SetChapterOpenAward(chapterDt.chapter);
    }
    private void OnScrollValChange(Vector2 val)
    {
        s_Rect.DOKill(false);
        // At the 0.1 and 0.9 thresholds, an arrow hides once the row is within 10% of that end.
        leftObj.SetActive(val.x > 0.1f);
        rightObj.SetActive(val.x < 0.9f);
    }
    private void CreateChapterIcon()
    {
        // The stored new-chapter flag is read once and passed to every card as openId.
        int haveNewChapterOpen = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("HaveNewChapterOpen", 0);
        for (int i = 0; i < chapterList.Count; i++)
        {
            GameObject iconObj = null;
            if (chapterIconList.Count > i)
            {
                iconObj = chapterIconList[i];
            }
            else
            {
                // A new card is instantiated from the Resources prefab and parented under
                // iconParent.
                GameObject objPrefab = Resources.Load("UIPrefabs/ChapterIcon/ChapterIcon") as GameObject;
                iconObj = Instantiate(objPrefab);
                DortanorMonoUtil.ResetLocal(iconObj.transform, iconParent);
                iconObj.name = "ChapterIcon";
                chapterIconList.Add(iconObj);
            }
            // The ChapterIcon component sits on a child named ChapterIcon, not on the instantiated
            // root.
            ChapterIcon iconItem = iconObj.transform.Find("ChapterIcon").GetComponent<ChapterIcon>();
            iconItem.InitIconData(chapterList[i], haveNewChapterOpen, OnItemClickBackFunc, OnGetAwardBackFunc);
        }
    }
    private void OnItemClickBackFunc(UDataChapter chapterData)
    {
        // The SetChapter setter also updates PlayerDataManager.curChapter before the menu opens.
        DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapter = chapterData.chapter;
        HidePanelSelf();
        MenuUI.Show();
    }
    public void OnCloseUI()
    {
        HidePanelSelf();
        MenuUI.Show();
    }
    public void OnLeftChangeClick()
    {
        // The target is clamped to 0: from 0.3 with moveVal 0.5 the row tweens to 0 over moveTime;
        // OnRightClick clamps to 1 the same way.
        float val = s_Rect.horizontalNormalizedPosition - moveVal;
        if (val < 0)
        {
            val = 0;
        }
        s_Rect.DOKill(false);
        DOTween.To(() => s_Rect.horizontalNormalizedPosition, (o) => s_Rect.horizontalNormalizedPosition = o, val, moveTime);
    }
    public void OnRightClick()
    {
        float val = s_Rect.horizontalNormalizedPosition + moveVal;
        if (val > 1)
        {
            val = 1;
        }
        s_Rect.DOKill(false);
        DOTween.To(() => s_Rect.horizontalNormalizedPosition, (o) => s_Rect.horizontalNormalizedPosition = o, val, moveTime);
    }
}
