/*
 * Builds a row of identical items from child slots TAG_NUM + 1 up to countMax, showing as many
 * slots as GetNum returns and creating one StuffItemVO for each shown slot. Later code reads the
 * items back with GetItemVO(i - 1), so it relies on them being added in slot order. A click goes
 * through CheckBtnClick, which lets complete or expired items be moved and throws away disused
 * items, or complete items clicked twice within parametData.delStuffTime. A thrown-away item flies
 * to the trash node in a DOTween move. OnLevelUpBackFun reskins slots already shown and builds
 * newly unlocked ones, while OnStuffLvUpEffectNext only swaps food images.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多个调料道具
/// </summary>
public class StuffMuchSingle : StuffItemBase
{
    /// <summary>
    /// Time.time of a first click on a complete item that is still waiting for a second click; 0
    /// means no click is pending. CheckDel reads and sets it, and ResetDel clears it after a
    /// discard or a finished move.
    /// </summary>
    private float delTime = 0f;

    protected override void OnInit()
    {
        base.OnInit();
        int stuffNum = GetNum();
        UDataStuff stuffData = bindVO.stuffData;
        int max = stuffData.countMax;

        // The lock node may be named TAG_LOCK followed by 1, 2 or 3, and the first one found wins.
        // The digits after the tag become the lock index, so a child named TAG_LOCK + "2" sends
        // index 2 and the current count to FlushLockUI.
        Transform lockTran = trans.Find(TAG_LOCK + 1);
        if (lockTran == null) lockTran = trans.Find(TAG_LOCK + 2);
        if (lockTran == null) lockTran = trans.Find(TAG_LOCK + 3);

        if (lockTran != null)
        {
            int lockInd = int.Parse(lockTran.name.Substring(TAG_LOCK.Length));
            UPanelBase<GameUI>.Instance.FlushLockUI(lockInd, stuffNum);
        }

        //Step.1
        //开始遍历该调料种类的数量
        string imgName = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvSprite(bindVO.stuffData);
        int curStuffLv = GetLevel();

        // Slots are numbered from 1, while click and item indexes start at 0. With a count of 2
        // and countMax 4, slots 1 and 2 are shown and wired to indexes 0 and 1, and slots 3 and 4
        // are hidden.
        for (int i = 1; i <= max; i++)
        {
            //Step.2
            //找到调料道具节点        
            Transform numTrans = trans.Find(TAG_NUM + i);
            // A slot with no node gets no item and no click.
            if (numTrans == null) continue;

            //超出当前数量，则关闭其显示
            if (i > stuffNum)
            {
                numTrans.gameObject.SetActive( false);
                continue;
            }

            //显示
            numTrans.gameObject.SetActive( true);
            //点击事件
            AddBtnClick(numTrans, i - 1);

            //一些实例化调料道具的流程
            StuffItemVO VO = null;
            AddLevelStuff(stuffData, numTrans,ref VO, imgName);
            //添加引导
            NoticeGuide(stuffData,VO);
        }
    }


    /// <summary>
    /// Creates and registers the item for one slot and hands it back through VO. It then attaches
    /// the slot's parts: the level background sprite, the level-up effect node, the optional make
    /// and fail timer layers, the optional stick node, and one food node for each stuffKeys entry.
    /// For food items, each key node also goes into the food library under the foodList entry at
    /// the same index, so stuffKeys and foodList must line up. Both OnInit and OnLevelUpBackFun
    /// build slots through this method.
    /// </summary>
    private void AddLevelStuff(UDataStuff stuffData, Transform numTrans,ref StuffItemVO VO,string imgName)
    {
        StuffItemVO itemVO = new StuffItemVO(stuffData,null);
        bindVO.AddItemVO( itemVO);
        VO = itemVO;
        itemVO.AddStuffNumTrans(numTrans);

        Image img = DortanorMonoUtil.Find<Image>(numTrans,"BG/Image");
        LoadSpriteManager.LoadSpriteByName(img, imgName, false);
        //设置道具背景底板的特效
        Transform bbqTx = numTrans.Find("BG/TX_buhuguo_3");
        DortanorInstanceEasy<GameLvUpManager>.Instance.AddEffectTranList(bbqTx);

        // The make timer layer is added only when GetMackTime is above 0, and the fail timer layer
        // only when failTime is above 0.
        int makeTime = GetMackTime();
        //制作调料层
        if (makeTime > 0) itemVO.AddTimeModel(numTrans.Find(TAG_STUFF_MAKE), makeTime, StuffTimeModelType.MAKE);

        //失效时间层
        if (stuffData.failTime > 0) itemVO.AddTimeModel(numTrans.Find(TAG_TIME_FAIL), stuffData.failTime, StuffTimeModelType.FAIL);

        Transform sticTran = numTrans.Find(TAG_STICK);
        if (sticTran != null) itemVO.SetStickTrans(sticTran);

        for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
        {

            Transform tran = numTrans.Find(bindVO.stuffKeys[stuffInd]);

            itemVO.ChangeFoodImage(tran);
            itemVO.AddStuffTrans(tran);

            if (bindVO.isFood)
            {
                //精灵库添加数据池
                int foodId = bindVO.stuffVO.foodList[stuffInd].Value;
                stuffMgr.AddFoodLib(foodId,tran.gameObject);
            }

            // A key node found under the stick also gets the food image and is registered by
            // stuffId. SetDelStuffFly asks stuffMgr for a stick food object by the same stuffId
            // when a non-food item is thrown away.
            if (sticTran != null)
            {
                Transform findSticTran = sticTran.Find(bindVO.stuffKeys[stuffInd]);
                if (findSticTran != null)
                {
                    itemVO.ChangeFoodImage(findSticTran);
                    stuffMgr.AddStickFoodTran(bindVO.stuffId, findSticTran.gameObject);
                }
            }            

        }

    }

    //添加引导
    private void NoticeGuide(UDataStuff stuffData,StuffItemVO itemVO)
    {
        // Sets each new item's starting state. If GuideDataManager reports a guide step for this
        // stuff at the current BBQTime, the item starts with the returned maxNum and BBQTime goes
        // up by one, so the next slot is checked against the next step.
        int maxNum = 0;
        bool isGuide = DortanorInstanceEasy<GuideDataManager>.Instance.CheckGuideLevelStuff(stuffData.id, BBQTime, ref maxNum);

        if (isGuide)
        {//新手引导状态
            BBQTime++;
            itemVO.SetStuffActive(maxNum, false, true);
            return;
        }

        //添加引导倒的是彩虹果汁

        int levelIdByData = UPanelBase<GameUI>.Instance.levelMgr.UData().level;
        // At level 10, stuff id 10003 gets one special case, and only while BBQTime is 0. Inside
        // the guide that first item starts with 0 and the guide flag set; outside the guide it
        // starts with -1, like every other slot.
        if (levelIdByData == 10 && stuffData.id == 10003 && BBQTime == 0)
        {//若等于第十关,且果汁id为10003,且还没执行引导的值为0
            BBQTime++;
            if (PlayerDataManager.isInGuide)
            {
                itemVO.SetStuffActive(0, true, true);
            }
            else
            {//已经走过引导
                itemVO.SetStuffActive(-1, false, true);
            }
        }
        else itemVO.SetStuffActive(-1, false, true);
    }

    /// <summary>
    /// Returns true when the click on slot ind should start a move, and false when the click is
    /// handled here or ignored. DISUSE items are thrown away, and FAIL_TIME items may be moved. A
    /// COMPLETE item moves on a single click but is thrown away on a quick second click: with
    /// delStuffTime 0.5 and clicks at 10.0 and 10.3, the first click records 10.0, and the second
    /// sees 0.3 &lt; 0.5 and discards the item.
    /// </summary>
    protected override bool CheckBtnClick(ref int ind, Transform trans)
    {
        StuffItemVO itemVO = bindVO.GetItemVO(ind);

        StuffItemState state = itemVO.GetItemState();

        //如果是废弃的
        if (state == StuffItemState.DISUSE)
        {
            DelStuff(itemVO, trans, ind);
            return false;
        }

        //允许扔调料的时候没什么可说
        if (state == StuffItemState.COMPLETE)
        {
            if (CheckDel())
            {
                DelStuff(itemVO, trans, ind);
                return false;
            }

            return true;
        }

        //允许失效的时候，可以倒下
        if (state == StuffItemState.FAIL_TIME) return true;

        //其他状态不允许进行任何操作
        return false;
    }

    /// <summary>
    /// After a move the item is set back with -1, and delTime is cleared so the next click starts a
    /// fresh double-click window.
    /// </summary>
    protected override void OnMoveCallback(int ind)
    {
        base.OnMoveCallback(ind);
        StuffItemVO itemVO = bindVO.GetItemVO(ind);
        itemVO.SetStuffActive( -1, false, true);
        ResetDel();
    }

    #region //丢掉调料动画特效相关
    /// <summary>
    /// 丢掉调料
    /// </summary>
    /// <param name="itemVO">要丢掉的调料数据</param>
    /// <param name="trans">被点击的节点</param>
    /// <param name="ind">调料编号</param>
    private void DelStuff(StuffItemVO itemVO, Transform trans, int ind)
    {

        //引导时候禁止使用调料
        if (PlayerDataManager.isInGuide)
        {
            // During a guide, only guide type 4 allows a discard. With no guide data or any other
            // type, the click changes nothing, and CheckBtnClick still returns false.
            if (PlayerDataManager.guideData == null) return;
            if (PlayerDataManager.guideData.guideType != 4)
            {
                
                return;
            }
        }

        // The flight is started first, and then the item is set back with -1 and the trash sound
        // plays.
        SetDelStuffFly(ind, trans);
        itemVO.SetStuffActive(-1, false, true);
        USoundManager.Play("丢垃圾");

    }

    //特效飞行道具
    private void SetDelStuffFly( int ind, Transform trans)
    {

        // Picks the object that flies. For food items it is the library entry for the foodList
        // value at the item's GetItemInd; otherwise it is the stick food object for stuffId. The
        // trash lid is switched to its open sprite, the image fades to half alpha over 0.3 s, and
        // the object is placed at the clicked node with z set to 0.
        Transform flyFoodTran = null;

        if (bindVO.isFood)
        {
            StuffItemVO vo = bindVO.GetItemVO(ind);
            int itemInd = vo.GetItemInd();
            int foodId = bindVO.stuffVO.foodList[itemInd].Value;
            flyFoodTran = stuffMgr.GetFoodTrans(foodId);
        }
        else
        {
            GameObject o = stuffMgr.GetStickFoodTran(bindVO.stuffId);
            flyFoodTran = o.transform;
        }

        Image lajiImg = UPanelBase<GameUI>.Instance.diffuseTran.GetComponent<Image>();
        string spriteName = "lv"+UPanelBase<GameUI>.Instance.trashIndex + "_garbage_open";
        LoadSpriteManager.LoadSpriteByName(lajiImg, spriteName, false);

        Image img = DortanorMonoUtil.Find<Image>(flyFoodTran,"Image");
        if (img != null) img.DOFade(0.5f, 0.3f);

        flyFoodTran.localScale = Vector3.one;
        flyFoodTran.position = new Vector3(trans.position.x,trans.position.y,0f);
        flyFoodTran.gameObject.SetActive(true);

        // Stops any tween still running on the shared flying object, so a quick second discard
        // restarts the flight from the new position.
        flyFoodTran.DOKill();
        flyFoodTran.DOMove(UPanelBase<GameUI>.Instance.diffuseTran.position, 0.3f).OnComplete(() =>
        {
            // On arrival the object is hidden, its alpha is restored at once and the lid is
            // closed, and the clicked node and a discard count of 1 are handed to npcMgr.
            flyFoodTran.gameObject.SetActive(false);
            if (img != null) img.DOFade(1f, 0f);

            // trashIndex is read again here, so the closed lid uses the trash level current at the
            // end of the flight.
            spriteName = "lv" + UPanelBase<GameUI>.Instance.trashIndex + "_garbage_close";
            LoadSpriteManager.LoadSpriteByName(lajiImg, spriteName, false);

            flyFoodTran.localScale = Vector3.one;
            UPanelBase<GameUI>.Instance.npcMgr.foodDisObj = trans.gameObject;
            UPanelBase<GameUI>.Instance.npcMgr.foodDiscardNum = 1;
        });
    }

    /// <summary>
    /// 验证快速执行丢弃动作
    /// </summary>
    /// <returns></returns>
    private bool CheckDel()
    {
        // A second click closer than delStuffTime to the first returns true and clears delTime, so
        // a third click starts over; any other click records its time and returns false. Because
        // delTime starts at 0, the very first click counts as a double click only while Time.time
        // itself is below delStuffTime.
        if (Time.time - delTime < parametData.delStuffTime)
        {
            ResetDel();
            return true;
        }

        delTime = Time.time;
        return false;

    }

    private void ResetDel()
    {
        delTime = 0f;
    }

    #endregion


    #region 升级回调
    /// <summary>
    /// 外部调料升级回调
    /// </summary>
    public override void OnLevelUpBackFun()
    {
        // Uses the player's current count. Shown slots within the count only take the new level
        // background sprite. Hidden slots within the count are shown, wired to click index i - 1,
        // built with AddLevelStuff and started with -1, with no guide check. Slots beyond the
        // count are left as they are.
        UDataStuff stuffData = bindVO.stuffData;
        int max = stuffData.countMax;
        int num = PlayerDataManager.GetStuffNum( stuffData);

        int level = PlayerDataManager.GetStuffLv(stuffData);
        string imgName = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvSprite(bindVO.stuffData);

        for (int i = 1; i <= max; i++)
        {
            // Unlike OnInit, there is no null check here, so each slot node up to the count must
            // exist.
            Transform numT = trans.Find(TAG_NUM + i);

            //超出了解锁开启的调料数量则跳出
            if (i > num) continue;

            //如果当前数量节点开启则进行升级动作
            if (numT.gameObject.activeSelf)
            {
                Image bgImg = DortanorMonoUtil.Find<Image>(numT,"BG/Image");
                LoadSpriteManager.LoadSpriteByName(bgImg, imgName, false);
                continue;
            }

            numT.gameObject.SetActive( true);
            AddBtnClick(numT, i - 1);

            StuffItemVO VO = null;
            AddLevelStuff(stuffData, numT, ref VO,imgName);

            VO.SetStuffActive(-1, false, true);
        }
    }
    /// <summary>
    /// 调料在更换了道具后会进行该方法更换食物图片
    /// </summary>
    /// <param name="sdt"></param>
    public override void OnStuffLvUpEffectNext(UDataStuff sdt)
    { 
        // Ignores sdt and reads bindVO instead. For each shown slot within the count, the food
        // images on the key nodes and on matching children of the stick node are refreshed, using
        // the item at index i - 1.
        UDataStuff stuffData = bindVO.stuffData;

        int max = stuffData.countMax;

        int num =  PlayerDataManager.GetStuffNum(stuffData);


        for (int i = 1; i <= max; i++)
        {
            Transform numT = trans.Find(TAG_NUM + i);

            //超出了解锁开启的调料数量则跳出
            if (i > num) continue;

            //step.1
            //确认数量节点开启
            if (!numT.gameObject.activeSelf) continue;
            //step.2
            //找到该节点对应的变量
            StuffItemVO itemVO = bindVO.GetItemVO(i - 1);
            Transform sticTran = numT.Find(TAG_STICK);
            //find卡片图片
            for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
            {
                Transform ing = numT.Find(bindVO.stuffKeys[stuffInd]);
                itemVO.ChangeFoodImage(ing);

                if (sticTran == null) continue;
                Transform keyTran = sticTran.Find(bindVO.stuffKeys[stuffInd]);
                if (keyTran != null)
                {
                   itemVO.ChangeFoodImage(keyTran);
                }
            }

        }

    }


    #endregion
}
