/*
 * Runs the campaign map screen: it lists the levels of one chapter at a time, lets the player
 * switch chapter and difficulty, shows the selected level's brief, requirements and rewards, and
 * checks equipment before opening the ready panel. DoInit builds a pool of ItemMap rows sized to
 * the longest chapter, and UpdateMapList refills that pool whenever the chapter or difficulty
 * changes. Selection goes through SetItemMap and OnSelectIcon, which write the chosen map into
 * GameConst; UpdateInfoView then reads the panel's data back from GameConst. Update drives two
 * timed slide animations, and each one keeps UIManager.ShowBox on from its start until it
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;


public class PanelMap : PanelBasic {

    //-----------------------------------------------------------------------------------------
    //常量
    const int MAP_COUNT = 5;
    const int CONDITION_COUNT = 3;
    /// <summary>
    /// Height of one map row, used only to work out the total list height for scrolling; for
    /// example 8 levels give 8 * 150 = 1200.
    /// </summary>
    int MAP_ITEM_HEIGHT = 150;

    /// <summary>
    /// Duration of each half of the chapter switch slide (out, then in), so a full switch takes
    /// about 0.4 seconds.
    /// </summary>
    const float PLAY_CONTENT_ANIM_TIME = 0.2f;
    const float PLAY_INFO_ANIM_TIME = 0.3f;

    //-----------------------------------------------------------------------------------------
    //控件
    UILabel labelLockText;

    UILabel labelName;
    UILabel labelTarget;
    UILabel labelDif;

    UILabel labelSniperReqValue;

    UILabel labelRecommend;
    UILabel labelSelf;

    /// <summary>
    /// Both arrays hold CONDITION_COUNT entries, one per level condition.
    /// </summary>
    UILabel[] labelConditions;
    UISprite[] starConditions;

    ItemReward itemRewardCoin;
    ItemReward itemRewardExpCard;
    ItemReward itemRewardUpgradePart;

    GameObject itemInfoRoot;
    UILabel labelItemInfo;

    GameObject infoSniper;
    GameObject infoGeneral;

    GameObject buttonLeft;
    GameObject buttonRight;

    GameObject infoRoot;
    GameObject contentRoot;
    GameObject lockRoot;

    //Items
    UIScrollView mapItemsScrollView;
    GameObject itemsParent;

    GameObject mapArea;
    UISprite effect;
    UILabel labelNumber;
    UISprite spriteIcon0;
    UISprite spriteIcon1;

    //--
    //按钮及位置点
    UISprite spritePlay;

    //按钮-难度
    UIToggle toggleDifNormal;
    UIToggle toggleDifHard;
    UIToggle toggleDifElite;

    //难度选择
    Color COLOR_NORMAL = new Color(80f / 255, 215f / 255, 25f / 255);
    Color COLOR_HARD = new Color(240f / 255, 80f / 255, 5f / 255);
    Color COLOR_ELITE = new Color(240f / 255, 5f / 255, 5f / 255);

    //Animation
    Vector3 infoPosOffset = new Vector3(600, 0, 0);

    /// <summary>
    /// The row that currently carries the selection effect, so it can be taken off again before
    /// moving to another row.
    /// </summary>
    ItemMap itemMapSelected;
    /// <summary>
    /// The row matching the saved last map, set only while UpdateMapList runs during init;
    /// OnDifChange applies it once and then clears it.
    /// </summary>
    ItemMap lastItemMap;
    List<ItemMap> itemMapList = null;

    //滚动条
    int curChapterIndex = 0;

    /// <summary>
    /// Both values are in pixels; their difference is the scrollable range that SetItemMap uses.
    /// </summary>
    int mapItemHeightTotal;
    int mapItemsScrollViewHeight;

    //--
    //切换关底部分的动画

    Vector3 contentPos;

    /// <summary>
    /// Sign of the x offset chooses the slide direction; Update negates it between the out and in
    /// phases.
    /// </summary>
    Vector3 contentPosOffset;
    bool playContentAnim = false;
    bool playContentAnimOut = false;
    float playContentAnimTime = 0;

    Vector3 infoPos;
    Vector3 infoPosEnd;

    bool playInfoAnim = false;
    float playInfoAnimTime = 0;

    int maxLevelCount = 0;

    //-----------------------------------------------------------------------------------------

    public override void DoInit() {

        //基础部分
        GameTools.SetButton(this.gameObject, "Buttons_Down/Button_Play", OnButtonPlay);

        GameTools.SetButton(this.gameObject, "Top/Button_Left", OnButtonLeft);
        GameTools.SetButton(this.gameObject, "Top/Button_Right", OnButtonRight);

        //Items
        {
            itemsParent = this.transform.FindChild("Content/Items/Items").gameObject;
            labelNumber = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Title/Label_Index");
            effect = GameTools.GetComponent<UISprite>(this.gameObject, "Content/Effect");
            mapItemsScrollView = GameTools.GetComponent<UIScrollView>(this.gameObject, "Content/Items/Items");
            // Visible height of the scroll panel, read once here and used by SetItemMap to convert
            // a row position into a drag amount.
            mapItemsScrollViewHeight = (int)mapItemsScrollView.GetComponent<UIPanel>().GetViewSize().y;
        }

        //UITogglePanelDifficulty
        {
            toggleDifNormal = GameTools.GetToggle(this.gameObject, "Buttons_Down/Button_N", OnDifChange);
            toggleDifHard = GameTools.GetToggle(this.gameObject, "Buttons_Down/Button_H", OnDifChange);
            toggleDifElite = GameTools.GetToggle(this.gameObject, "Buttons_Down/Button_E", OnDifChange);
        }

        //右侧信息部分
        {
            labelLockText = GameTools.GetComponent<UILabel>(this.gameObject, "Top/Lock/Label_Text");

            //标题和难度
            labelName = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/Label_Name");
            labelTarget = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/Label_Target");
            labelDif = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/Label_Dif");

            //侦察兵关卡推荐值
            labelSniperReqValue = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/Sniper/Label_Req2/Label_Req_Value");

            //普通关卡推荐值
            labelRecommend = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/General/Label_Recommend");
            labelSelf = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/General/Label_Self");

            //三个条件
            labelConditions = new UILabel[CONDITION_COUNT];
            for (int i = 0; i < CONDITION_COUNT; ++i) {
                labelConditions[i] = GameTools.GetComponent<UILabel>(this.gameObject, "Content/Info/Labels/Label_Condition" + i);
            }
        }

        lockRoot = GameTools.GetGameObject(this.gameObject, "Top/Lock");
        infoRoot = GameTools.GetGameObject(this.gameObject, "Content/Info");
        contentRoot = GameTools.GetGameObject(this.gameObject, "Content");

        infoSniper = GameTools.GetGameObject(this.gameObject, "Content/Info/Labels/Sniper");
        infoGeneral = GameTools.GetGameObject(this.gameObject, "Content/Info/Labels/General");

        buttonLeft = GameTools.GetGameObject(this.gameObject, "Top/Button_Left");
        buttonRight = GameTools.GetGameObject(this.gameObject, "Top/Button_Right");

        //切换动画
        infoPosEnd = infoRoot.transform.localPosition;

        //Item奖励
        itemRewardCoin = GameTools.GetComponent<ItemReward>(this.gameObject, "Content/Info/Items/Item_Reward_Coin");
        itemRewardExpCard = GameTools.GetComponent<ItemReward>(this.gameObject, "Content/Info/Items/Item_Reward_ExpCard");
        itemRewardUpgradePart = GameTools.GetComponent<ItemReward>(this.gameObject, "Content/Info/Items/Item_Reward_UpgradePart");

        itemInfoRoot = this.transform.FindChild("Top/ItemInfo").gameObject;
        // The reward tooltip stays hidden until a reward item is selected.
        itemInfoRoot.SetActive(false);
        labelItemInfo = GameTools.GetComponent<UILabel>(itemInfoRoot, "Label_Text");

        //获取最大关卡数量
        for (int i = 0; i < 6; i++) {
            // Finds the longest chapter across the six chapters, so GameConst.chapterData must
            // have at least six entries.
            if (GameConst.chapterData[i].Length > maxLevelCount) {
                maxLevelCount = GameConst.chapterData[i].Length;
            }
        }

        //Items
        itemMapList = new List<ItemMap>();
        // Rows are created once here and reused for every chapter; UpdateMapList hides the rows a
        // shorter chapter does not need.
        for (int i = 0; i < maxLevelCount; ++i) {
            GameObject go = GameTools.Create("UI/Item_Map", itemsParent);
            ItemMap item = go.GetComponent<ItemMap>();
            itemMapList.Add(item);
        }

        //初始化地图列表
        UpdateMapList(true);
    }

    public void Update() {
        // Slides the info panel in from the right; the time is clamped to PLAY_INFO_ANIM_TIME so
        // the final frame lands exactly on infoPosEnd.
        if (playInfoAnim) {
            playInfoAnimTime += Time.deltaTime;
            if (playInfoAnimTime >= PLAY_INFO_ANIM_TIME) {
                playInfoAnimTime = PLAY_INFO_ANIM_TIME;
                playInfoAnim = false;
                UIManager.ShowBox(false);
            }
            infoRoot.transform.localPosition = infoPosEnd + Vector3.Lerp(infoPosOffset, Vector3.zero, playInfoAnimTime / PLAY_INFO_ANIM_TIME);
        }
        // Chapter switch is two phases: the content slides from zero out to contentPosOffset, then
        // the offset is negated and the list rebuilt, and the content slides in from the opposite
        // side back to zero. For example, isLeft gives +1000: out to +1000, then in from -1000.
        if (playContentAnim) {
            playContentAnimTime += Time.deltaTime;
            //收回动画
            if (playContentAnimOut) {
                //收回结束的话就变化内容
                if (playContentAnimTime >= PLAY_CONTENT_ANIM_TIME) {
                    //收回动画结束以后显示
                    playContentAnimTime = 0;
                    playContentAnimOut = false;
                    // Negating here makes the new chapter enter from the side opposite the one the
                    // old chapter left through.
                    contentPosOffset = -contentPosOffset;
                    // The list is rebuilt while the content is off screen, so the change of rows
                    // cannot be seen.
                    UpdateMapList(false);
                }
                //在这之前还是在收回动画阶段
                else {
                    //收回到外部
                    contentRoot.transform.localPosition = Vector3.Lerp(Vector3.zero, contentPosOffset, playContentAnimTime / PLAY_CONTENT_ANIM_TIME);
                }
            }
            //显示动画
            else {
                if (playContentAnimTime >= PLAY_CONTENT_ANIM_TIME) {
                    playContentAnimTime = PLAY_CONTENT_ANIM_TIME;
                    playContentAnim = false;
                    // Hides the box that PlayContentAnim showed, only once both phases are
                    // finished.
                    UIManager.ShowBox(false);
                }
                contentRoot.transform.localPosition = Vector3.Lerp(contentPosOffset, Vector3.zero, playContentAnimTime / PLAY_CONTENT_ANIM_TIME);
            }
        }
    }

    public void PlayInfoAnim() {
        // The box stays up until Update finishes the animation.
        UIManager.ShowBox(true);
        playInfoAnim = true;
        playInfoAnimTime = 0;
    }

    //播放动画-左侧内容栏关卡栏部分的换页动画
    public void PlayContentAnim(bool isLeft) {
        UIManager.ShowBox(true);
        playContentAnim = true;
        playContentAnimOut = true;
        playContentAnimTime = 0;
        // Left moves the content right (+1000) and right moves it left (-1000).
        contentPosOffset = new Vector3(isLeft ? 1000 : -1000, 0, 0);
    }

    public bool IsAreaUnlocked(int chapterIndex) {
        // A chapter opens once the player's total map stars reach that chapter's threshold in
        // GameConst.mapUnlockStarCount.
        return SystemManager.GetMapsStarCount() >= GameConst.mapUnlockStarCount[chapterIndex];
    }

    //根据章节和难度选项更新地图信息及列表
    public void UpdateMapList(bool isInit) {

        bool getLastMap = false;

        if (isInit) {
            GameConst.currentDifficulty = MapDifficulty.Normal;
        }
        // The saved last map is kept separately per difficulty and indexed by the difficulty's
        // enum value.
        int lastMapID = SystemManager.GetPlayerData().lastMapID[(int)GameConst.currentDifficulty];

        //初始化的时候单独处理这里
        //直接读取出来~
        if (isInit) {

            GameConst.currentDifficulty = MapDifficulty.Normal;

            // Searches chapters 0 to 5 for the map whose index equals the saved last map and opens
            // on that chapter; if none matches, curChapterIndex keeps its value.
            for (int i = 0; i < 6; i++) {
                for (int j = 0; j < GameConst.chapterData[i].Length; j++) {
                    Map map = SystemManager.GetPlayerData().maps[GameConst.chapterData[i][j]][(int)GameConst.currentDifficulty];
                    if (map.index == lastMapID) {
                        //根据上次的地图战斗记录
                        curChapterIndex = i;
                        getLastMap = true;
                        break;
                    }
                }
                if (getLastMap) {
                    break;
                }
            }
        }

        //获得关底关卡的情况
        ItemMap lastUnlockItem = null;

        //地图数目:根据曾经的章节索引
        int levelCount = GameConst.chapterData[curChapterIndex].Length;
        // Used by SetItemMap to scale a row's position into a scroll amount.
        mapItemHeightTotal = levelCount * MAP_ITEM_HEIGHT;

        //根据领取星星数赋值的开放
        bool isUnlock = SystemManager.IsMapAreaUnlock(curChapterIndex);

        // Walks the whole pool: rows past the chapter's level count are hidden, and the rest are
        // bound to this chapter's maps at the current difficulty.
        for (int i = 0; i < maxLevelCount; i++) {

            ItemMap item = itemMapList[i];

            //是否还在现在的一批数据中
            item.gameObject.SetActive((i < levelCount));

            if (i < levelCount) {
                //获得当前
                Map map = SystemManager.GetPlayerData().maps[GameConst.chapterData[curChapterIndex][i]][(int)GameConst.currentDifficulty];
                // The flag i == levelCount - 1 marks the chapter's last level. Selecting a row
                // calls OnSelectIcon, and unlocking one calls OnUnlockMap.
                item.Init(map, SystemManager.IsMapAreaUnlock(curChapterIndex), i == levelCount - 1, (m, im) => OnSelectIcon(m, im), OnUnlockMap);

                //计算下记录上一次的map
                if (map.index == lastMapID) {
                    // Remembers the row of the saved last map so it can be selected below.
                    lastUnlockItem = item;
                    if (isInit) {
                        lastItemMap = item;
                    }
                }
            }
        }

        labelLockText.text = string.Format("Complete the Chapter {0} {1}[-]to unlock", curChapterIndex, curChapterIndex < 3 ? "[50d719]Normal mode" : "[f05005]Hard mode");

        {

            labelNumber.text = string.Format("Chapter{0}", curChapterIndex + 1);

            //开启左右按钮
            buttonLeft.SetActive(curChapterIndex > 0);
            // Chapter indexes run from 0 to 5, so the arrows are hidden at both ends.
            buttonRight.SetActive(curChapterIndex < 5);

            lockRoot.SetActive(!isUnlock);
        }

        //右边面板也更新操作
        //上次的进度为最后进度

        //已经解锁的区域
        if (!isUnlock) {
            lastUnlockItem = itemMapList[0];
        } else {
            if (lastUnlockItem == null) {
                //区域解锁但是没有lastUnlockItem则相应选择最后一个unlock的map~
                for (int i = 0; i < levelCount; i++) {
                    if (itemMapList[i].GetMap().isOpen) {
                        lastUnlockItem = itemMapList[i];
                    }
                }
            }
            if (lastUnlockItem == null) {
                //还没有就选择第一个吧
                lastUnlockItem = itemMapList[0];
            }
        }

        //END
        if (!isInit) {
            SetItemMap(lastUnlockItem);
        }
    }

    public override void DoShow() {

        // The refresh request in GameConst.isUpdateMap is consumed once, and the flag is cleared
        // before the update runs.
        if (GameConst.isUpdateMap) {
            GameConst.isUpdateMap = false;
            SystemManager.UpdateMapView();
        }

        OnUpdateInfoView();

        // Advances the guide when it is waiting at one of these steps on this panel.
        if (GuideManager.IsInStep(15) ||
            GuideManager.IsInStep(29) ||
            GuideManager.IsInStep(53)) {
            GuideManager.StepContinue();
        }
    }

    public override void Back() {
        UIManager.GetInstance().BackMainPanel();
    }

    //将地图area指示作为区域的子物体播放动画
    public void SetMapIconArrowParent(GameObject parent) {
        // Moves the selection effect under the given area and sizes it to that area's sprite.
        GameTools.SetParent(effect.gameObject, parent);
        effect.width = (int)parent.GetComponent<UISprite>().width;
        effect.height = (int)parent.GetComponent<UISprite>().height;
        // Turning the object off and back on makes Unity run its OnEnable again, so the effect
        // restarts under its new parent.
        effect.gameObject.SetActive(false);
        effect.gameObject.SetActive(true);
    }

    //点击响应方法
    void OnSelectIcon(Map map, ItemMap item, bool showInfoAnim = true) {

        //进入地图不改变难度

        GameConst.mapType = map.mapType;
        GameConst.currentMap = map;
        GameConst.levelID = map.index + 1;

        //更新选中物体的显示
        UpdateSelectedItem(item);
        UpdateInfoView(showInfoAnim);
    }

    void OnDifChange() {
        // NGUI raises onChange both when a toggle turns on and when it turns off, so only the
        // toggle being switched on is handled.
        if (UIToggle.current.value) {
            if (UIToggle.current == toggleDifNormal) {

                effect.color = COLOR_NORMAL;
                GameConst.currentDifficulty = MapDifficulty.Normal;
            } else if (UIToggle.current == toggleDifHard) {

                effect.color = COLOR_HARD;
                GameConst.currentDifficulty = MapDifficulty.Hard;
            } else if (UIToggle.current == toggleDifElite) {

                effect.color = COLOR_ELITE;
                GameConst.currentDifficulty = MapDifficulty.Elite;
            }

            // Applies the row saved at init once, on the first difficulty change, and then clears
            // it. The UpdateMapList call that follows selects its own row.
            if (lastItemMap != null) {
                SetItemMap(lastItemMap);
                lastItemMap = null;
            }

            UpdateMapList(false);
        }
    }

    void SetItemMap(ItemMap im) {

        //首先调用选中响应方法~
        OnSelectIcon(im.GetMap(), im, false);

        //滚动条对应位置的偏移
        float offset = -im.transform.localPosition.y / (mapItemHeightTotal - mapItemsScrollViewHeight + 18);
        offset = Mathf.Clamp01(offset);
        mapItemsScrollView.SetDragAmount(0, offset, false);
        mapItemsScrollView.UpdatePosition();
    }

    void OnButtonLeft() {

        //左边的话第一张地图
        if (curChapterIndex > 0) {
            curChapterIndex--;
        }

        PlayContentAnim(true);
    }

    void OnButtonRight() {
        //最后一张地图
        if (curChapterIndex < 5) {
            curChapterIndex++;
        }

        PlayContentAnim(false);
    }

    /// <summary>
    /// OnButtonPlay
    /// </summary>
    void OnButtonPlay() {

        UmengManager.ButtonEvent(ButtonEventType.Map_Play);

        if (GuideManager.IsInStep(3)) {
            UmengManager.GuideEvent(GuideEventType.First_Ready);
        }

        //关卡是否解锁
        if (!GameConst.currentMap.isOpen) {
            UIManager.ShowMessageFly("Mission is lock");
            return;
        }

        GameConst.mapType = GameConst.currentMap.mapType;

        //-------------------------------------------------------------------------------
        //需要满足的条件
        bool isReady = false;
        int score = 0;
        int targetScore = 0;

        //侦察兵模式
        if (GameConst.mapType == MapType.Sniper) {

            targetScore = int.Parse(GameConst.mapData[GameConst.currentMap.index, (4 + (int)GameConst.currentDifficulty)]);

            //先检查主武器
            if (EquipmentManager.GetMainWeapon().type == 2) {
                isReady = true;
                score = EquipmentManager.GetWeaponScore(EquipmentManager.GetMainWeapon().index, EquipmentManager.GetMainWeapon().level);
                if (score >= targetScore) {
                    //使用主武器
                    GameConst.sniperLevelGunIndex = 0;
                }
            }

            // The deputy weapon is checked when the main one is missing or too weak; its score
            // then replaces the main weapon's score, and gun index 1 is used if it passes.
            if (!isReady || score < targetScore) {
                //再检查挂载武器
                if (EquipmentManager.GetDeputyWeapon().type == 2) {
                    isReady = true;
                    score = EquipmentManager.GetWeaponScore(EquipmentManager.GetDeputyWeapon().index, EquipmentManager.GetDeputyWeapon().level);
                    if (score >= targetScore) {
                        //使用挂载武器
                        GameConst.sniperLevelGunIndex = 1;
                    }
                }
            }
        }
        //-------------------------------------------------------------------------------


        if (GameConst.mapType == MapType.Sniper) {
            if (!isReady || score < targetScore) {
                // Shows the requirement dialog, which receives both whether a weapon of type 2
                // exists and the score needed.
                UIManager.ShowSniperRequire(isReady, targetScore);
            } else {
                ShowPanelReady();
            }
        } else {

            //---
            //检查武器是否满足需求
            targetScore = SystemManager.GetWeaponTargetScoreInCurrentMap();
            score = EquipmentManager.GetWeaponCurrentScore();
            //---

            if (score < targetScore) {
                // A shortfall in firepower only warns; the callback still lets the player continue
                // to the ready panel.
                UIManager.ShowWeaponRequire(() => {
                    ShowPanelReady();
                });
            } else {
                ShowPanelReady();
            }
        }
    }

    void ShowPanelReady() {
        // Shows the box, then opens the ready panel 0.1 seconds later through Invoke. Invoke finds
        // the target by its name string, so renaming ShowPanelReady_Invoke stops it from being
        // called.
        UIManager.ShowBox(true);
        Invoke("ShowPanelReady_Invoke", 0.1f);
    }

    void OnUnlockMap(Map map, ItemMap item) {
        // Moves the selection to the newly unlocked row, scrolls to it, and saves it as the last
        // map for the current difficulty.
        UpdateSelectedItem(item);
        //跳转到下一关
        SetItemMap(item);
        //保存上次的地图
        SystemManager.GetInstance().SaveLastMapID(map.index, GameConst.currentDifficulty);
    }

    //更新选中物体的显示
    void UpdateSelectedItem(ItemMap item) {

        if (itemMapSelected != null) {
            // Takes the arrow off the old row before placing it on the new one.
            itemMapSelected.UnSetMapIconArrowParent();
        }

        itemMapSelected = item;
        itemMapSelected.SetMapIconArrowParent();
    }

    void ShowPanelReady_Invoke() {
        UIManager.ShowBox(false);
        UIManager.GetInstance().ShowPanel("Panel_Ready");
    }

    public UISprite GetSpriteIcon0() {
        // Looked up on first request and cached afterwards.
        if (spriteIcon0 == null) {
            spriteIcon0 = GameTools.GetComponent<UISprite>(this.gameObject, "Item_Map0");
        }
        return spriteIcon0;
    }

    public UISprite GetSpriteIcon1() {
        if (spriteIcon1 == null) {
            spriteIcon1 = GameTools.GetComponent<UISprite>(this.gameObject, "Item_Map1");
        }
        return spriteIcon1;
    }

    //根据当前选择的地图信息更新显示,点击了不同关卡后会调用~
    public void OnUpdateInfoView() {
        UpdateInfoView(false);
    }

    public void UpdateInfoView(bool showInfoAnim) {

        //--------------------------------------------------------------------
        //当前选中的关卡
        Map map = GameConst.currentMap;
        // Leaves all labels unchanged when no map has been selected yet.
        if (map == null)
            return;

        //标题
        string title = (map.chapter + 1) + "-" + (map.progress + 1);
        labelName.text = title + " " + GameConst.mapData[map.index, 0];

        labelDif.text = SystemManager.GetMapDifficultyText(GameConst.currentDifficulty);

        for (int i = 0; i < CONDITION_COUNT; i++) {
            // Needs GetInfos to return at least CONDITION_COUNT entries for the map.
            labelConditions[i].text = LevelConditionsManager.GetInfos(map.index)[i];
        }

        //关卡信息 | 简报
        if (GameConst.mapType == MapType.Sniper) {
            infoSniper.SetActive(true);
            infoGeneral.SetActive(false);

            labelTarget.text = "Destroy all targets with the skeleton.You only have one chance";
            labelSniperReqValue.text = GameConst.mapData[GameConst.currentMap.index, (4 + (int)GameConst.currentDifficulty)];
        } else {
            //四个标题的显示
            int recommendAttackScore = SystemManager.GetWeaponTargetScoreInCurrentMap();
            int recommendDefenceScore = SystemManager.GetArmorTargetScoreInCurrentMap();

            int selfAttackScore = EquipmentManager.GetWeaponCurrentScore();
            int selfDefenceScore = EquipmentManager.GetArmorCurrentScore();

            infoSniper.SetActive(false);
            infoGeneral.SetActive(true);

            labelTarget.text = "Destroy all enemies";

            //INFO
            labelRecommend.text = string.Format("NEED: firepower{0} + [e1b40a]armor{1}[-]", recommendAttackScore, recommendDefenceScore);
            // Each of the player's scores gets one color tag when it meets the recommendation and
            // another when it falls short; [-] closes the tag.
            labelSelf.text = string.Format("Have: {2}firepower{0}[-] + {3}armor{1}[-]",
                                            selfAttackScore, selfDefenceScore,
                                            selfAttackScore >= recommendAttackScore ? "[64f724]" : "[f55640]",
                                            selfDefenceScore >= recommendDefenceScore ? "[64f724]" : "[f55640]");
        }

        //关卡的奖励相关显示

        MapReward mapReward = LevelRewardConst.GetLevelReward(GameConst.currentMap);

        //金币
        itemRewardCoin.Init("Item_Coin", mapReward.coin, OnSelectItemRewardCoin, HideItemRewardInfo);

        //经验卡等级(新)
        LevelExpCard levelExpCard = mapReward.expCard;
        itemRewardExpCard.Init("Exp", levelExpCard.count, OnSelectItemRewardExpCard, HideItemRewardInfo);

        UpgradePart upgradePart = mapReward.part;
        itemRewardUpgradePart.Init(PART_TITLE + upgradePart.type + "_" + upgradePart.quality + "_" + upgradePart.location,
                                    upgradePart.count, OnSelectItemRewardUpgradePart, HideItemRewardInfo);

        //Show end
        if (showInfoAnim) {
            PlayInfoAnim();
        }
    }

    void OnSelectItemRewardCoin() {
        string strInfoTitle = "强化装备所需要的常规货币。";
        itemInfoRoot.SetActive(true);
        labelItemInfo.text = strInfoTitle;
        // The tooltip is placed at the reward item that was selected.
        itemInfoRoot.transform.position = itemRewardCoin.transform.position;
    }

    void OnSelectItemRewardExpCard() {
        // The reward is fetched again here because it is not stored by UpdateInfoView; the exp
        // card type indexes both name and amount tables.
        MapReward mapReward = LevelRewardConst.GetLevelReward(GameConst.currentMap);
        string strInfoTitle = string.Format("{0}型经验牌，为武器升级提供{1}量经验。",
                LevelRewardConst.EXPCARD_TYPE[(int)mapReward.expCard.type],
                LevelRewardConst.EXPCARD_COUNT[(int)mapReward.expCard.type]);
        itemInfoRoot.SetActive(true);
        labelItemInfo.text = strInfoTitle;
        itemInfoRoot.transform.position = itemRewardExpCard.transform.position;
    }

    void OnSelectItemRewardUpgradePart() {
        MapReward mapReward = LevelRewardConst.GetLevelReward(GameConst.currentMap);
        string strInfoTitle = string.Format("{0}进阶到{1}品质所需要的材料。",
                                LevelRewardConst.UPGRADE_PART_TYPE[mapReward.part.type],
                                LevelRewardConst.UPGRADE_PART_QUALITY[mapReward.part.quality]);
        itemInfoRoot.SetActive(true);
        labelItemInfo.text = strInfoTitle;
        itemInfoRoot.transform.position = itemRewardUpgradePart.transform.position;
    }

    void ShowItemRewardInfo(string info) {
        itemInfoRoot.SetActive(true);
        labelItemInfo.text = info;
    }

    void HideItemRewardInfo() {
        itemInfoRoot.SetActive(false);
    }

    public UISprite GetPlayButton() {
        // Looked up on first request and cached afterwards.
        if (spritePlay == null) {
            spritePlay = GameTools.GetComponent<UISprite>(this.gameObject, "Buttons_Down/Button_Play");
        }
        return spritePlay;
    }
}
