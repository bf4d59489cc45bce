/*
 * Holds the game's tuning values, asset and UI names, display text and data tables as constants
 * and public static fields of a single class with no methods. Constants are fixed when compiled,
 * while the fields in the Variables region are mutable global state that any code can read or
 * overwrite and that lasts as long as the loaded class, not any one scene. Many tables are
 * parallel: rows line up by position with rows or counts elsewhere, such as mapData with
 * chapterData and MAP_LEVEL_COUNT, or the four mission arrays with each other. Adding a row in one
 * table needs the matching rows added in the others. Most table cells are strings, so their
 * readers must parse numeric cells.
 */
using UnityEngine;

/// <summary>
/// Every member is const or static, so nothing here needs an instance, and every value is shared by
/// all code that reads it.
/// </summary>
public class GameConst
{
    #region Const

    public const int INVINCIBLE_TIME = 3;                       // 刚开始无敌的时间
    /// <summary>
    /// The weaponData description for row 5 repeats "3 wins" as literal text, so changing this
    /// count does not change that text.
    /// </summary>
    public const int WEAPON_UNLOCK_CONDITION_PK_WIN_COUNT = 3;
    public const int MISSION_ENDLESS_COUNT = 10;
    /// <summary>
    /// In weaponData the lockIndex column holds only 0, 1 or 2, and value 2 appears on rows 20 to
    /// 24 only.
    /// </summary>
    public const int GUIDE_TRY_WEAPON_INDEX = 2;                // 首次开地图时奖励的试用武器对应的lockIndex
    public const int WATCH_VIDEO_REWARDS_COIN = 500;            // 观看添加资金视频时奖励的金钱数

    public const int REVIEW_REWARDS_GEM = 50;                   // 给我好评时奖励的砖石数量

    /// <summary>
    /// These three day counts equal the second column of boxGiftData (2, 4, 6), which is written as
    /// literal strings, so changing one side does not update the other.
    /// </summary>
    public const int BOX_WEAPON_DAY = 2;
    public const int BOX_SUPPORT_DAY = 4;
    public const int BOX_ARMOR_DAY = 6;

    public const int PK_POINT_MAX = 7;                          // PK点数上限
    /// <summary>
    /// With a full bar of 10, the costs below allow ten campaign runs at 1 point each or five
    /// survival runs at 2 points each before the bar is empty.
    /// </summary>
    public const int POWER_MAX = 10;                   // 体力值上限
    public const int POWER_GENERAL_COUNT = 1;                   // 战役模式消耗的体力点数
    public const int POWER_ENDLESS_COUNT = 2;                   // 无尽之路模式消耗的体力点数
    public const int POWER_PRICE = 50;                          // 购买体力点数需要的砖石数

    /// <summary>
    /// The four floors rise in order and line up by position with the four entries of PKLevelNames.
    /// Read as lower bounds, a score of 5000 is at least GOLD (4500) but below PLATINUM (6000), so
    /// it sits in the third group, "Gold Group".
    /// </summary>
    public const int PK_SCORE_COPPER = 0;                       // 铜级对战积分下限
    public const int PK_SCORE_SILVER = 2500;                    // 银级对战积分下限
    public const int PK_SCORE_GOLD = 4500;                      // 金级对战积分下限
    public const int PK_SCORE_PLATINUM = 6000;                  // 白金级对战积分下限
    /// <summary>
    /// Each win gain belongs to the tier of the floor with the same suffix. Only the top tier has a
    /// loss value, and it is stored as a negative number whose size (55) is larger than that tier's
    /// gain (50).
    /// </summary>
    public const int PK_ADD_SCORE_COPPER = 20;                  // 铜级对战加分数
    public const int PK_ADD_SCORE_SILVER = 30;                  // 银级对战加分数
    public const int PK_ADD_SCORE_GOLD = 40;                    // 金级对战加分数
    public const int PK_ADD_SCORE_PLATINUM = 50;                // 白金级对战加分数
    public const int PK_MINUS_SCORE_PLATINUM = -55;             // 白金级对战减分数
    /// <summary>
    /// Read as a linear rule per level, as the comments state, level 5 gives 2000 + 5 × 300 = 3500.
    /// </summary>
    public const int PK_WEAPON_SCORE_INITIAL = 2000;            // 等级为0时枪械品质
    public const int PK_WEAPON_SCORE_INTERVAL = 300;            // 每级间隔枪械品质
    /// <summary>
    /// On the same linear reading, 0.45 + 20 × 0.02 = 0.85, so the cap PK_HIT_RATE_MAX is reached
    /// at level 20 and higher levels add nothing.
    /// </summary>
    public const float PK_HIT_RATE_INITIAL = 0.45f;             // 等级为0时命中率
    public const float PK_HIT_RATE_INTERVAL = 0.02f;            // 每级间隔命中率
    public const float PK_HIT_RATE_MAX = 0.85f;                 // 命中率上限
    /// <summary>
    /// No limit is defined here for reaction time, unlike the hit rate cap above.
    /// </summary>
    public const float PK_REACT_TIME_INITIAL = 0.7f;            // 等级为0时反应速度
    public const float PK_REACT_TIME_INTERVAL = 0.03f;          // 每级间隔反应速度
    public const int PK_GRENADE_COUNT = 3;                      // PK模式下为每个玩家提供的手雷数量
    public const int PK_BLOOD_COUNT = 1;                        // PK模式下为每个玩家提供的药包数量
    public const float PK_REVIVE_TIME = 3f;                     // 死亡重生等待时间
    /// <summary>
    /// TEXT_REVIVAL_PRICE spells out the same 20 as literal text, so the two must be edited
    /// together.
    /// </summary>
    public const int REVIVAL_PRICE = 20;                        // 急救价格

    public const float RAGBOLL_POWER = 1.5f;                    // 敌人布娃娃效果爆破力度
    public const float WEAPON_SPREAD_DELAY_TIME = 0.3f;         // 枪支贴墙散射效果生效延迟时间
    /// <summary>
    /// Three, the same as the entry counts of TEXT_MAP_DIFFICULTY, SCORE_ENEMY and SCORE_HEAD_SHOT,
    /// the three TEXT_DIF strings, and the column counts of levelCoinReward and
    /// levelFirst3StarsGemReward.
    /// </summary>
    public const int DIFFCULTY_COUNT = 3;                       // 地图难易度等级数目
    /// <summary>
    /// Equals the row count of mapData and the number of indices in chapterData, which runs from 0
    /// to 34.
    /// </summary>
    public const int MAP_LEVEL_COUNT = 35;                      // 战役地图数目
    /// <summary>
    /// Equals the row count of chapterData and the entry count of mapUnlockStarCount.
    /// </summary>
    public const int MAP_AREA_COUNT = 6;                        // 战役地图区域数目

    /// <summary>
    /// The sound indices are consecutive from 0 to 4, and no two share a value.
    /// </summary>
    public const int SOUND_UI_LOCK_CLOSE = 0;                   // UI的锁闭合声音
    public const int SOUND_UI_LOCK_OPEN = 1;                    // UI的锁打开声音
    public const int SOUND_UI_ENTER = 2;                        // UI的进入音效
    public const int SOUND_UI_MISSION_COMPLETE = 3;             // 任务完成提示目音效
    public const int SOUND_UI_GET_ITEM = 4;                     // 物品获得音效

    /// <summary>
    /// 24 and 16 equal the Index column of the weaponData rows with those positions. Suffix 0 or 1
    /// pairs each index with the start and end talk lines, the scene index and the step value that
    /// carry the same suffix.
    /// </summary>
    public const int TRY_WEAPON_INDEX0 = 24;                    // 试用武器0对应的lockIndex
    public const int TRY_WEAPON_INDEX1 = 16;                    // 试用武器1对应的lockIndex

    /// <summary>
    /// The START and END lines are paired by the trailing digit, so a third trial weapon would need
    /// a new START and END pair as well as its index and scene constants.
    /// </summary>
    public const string TRY_WEAPON_START_TALK0 = "我们侦察到敌人布置了强力的狙击手，这把煌龙应该可以帮你解决问题。";
    public const string TRY_WEAPON_END_TALK0 = "感觉怎么样？现在你可以更便宜的获得这把强力武器哦。";
    public const string TRY_WEAPON_START_TALK1 = "嗨，我们刚得到了一个大家伙，你来测试一下它的威力吧。";
    public const string TRY_WEAPON_END_TALK1 = "想得到他吗？现在在打折哦。";

    public const int TRY_WEAPON_STEP0 = 0;
    public const int TRY_WEAPON_STEP1 = 1;
    public const float MISSION_TIME = 20f;                      // 副本任务时限

	/// <summary>
	/// Some scene indices share a value: SCENE_INDEX_GUIDE_SUPPORT and SCENE_INDEX_BOSS1 are both
	/// 5, and SCENE_INDEX_BOSS2 and SCENE_INDEX_TRY_WEAPON1 are both 11. A C# switch cannot list
	/// both constants of such a pair as separate case labels, because duplicate case values do not
	/// compile.
	/// </summary>
	public const int SCENE_INDEX_GUIDE_SNIPER = 2;				// 狙击教学场景对应的index
	public const int SCENE_INDEX_GUIDE_PROP = 3;				// 道具使用教学场景对应的index
	public const int SCENE_INDEX_GUIDE_ASASSINATE = 4;			// 爆头教学场景对应的index
	public const int SCENE_INDEX_GUIDE_SUPPORT = 5;				// 支援教学场景对应的index
    public const int SCENE_INDEX_BOSS1 = 5;                     // 第一个Boss场景对应的index
    public const int SCENE_INDEX_BOSS2 = 11;                    // 第二个Boss场景对应的index
    public const int SCENE_INDEX_TRY_WEAPON0 = 7;               // 试用武器0对应的SceneIndex
    public const int SCENE_INDEX_TRY_WEAPON1 = 11;              // 试用武器1对应的SceneIndex

    /// <summary>
    /// These are scene names, compared as text; SCENE_NAME_GUIDE is the string "10", which is not
    /// the same as an int index like the SCENE_INDEX constants above.
    /// </summary>
    public const string SCENE_NAME_INIT = "Init";               // Init场景的名字
    public const string SCENE_NAME_MODELS = "Models";           // Models场景的名字
    public const string SCENE_NAME_MAIN = "Main";               // Main场景的名字
    public const string SCENE_NAME_ENDLESS = "Endless";         // 无尽之路场景的名字
    public const string SCENE_NAME_OTHER = "PK";                // 其它玩家场景的名字
    public const string SCENE_NAME_TANK = "Tank0";              // 坦克场景的名字
    public const string SCENE_NAME_GUIDE = "10";                // 狙击引导场景的名字

    /// <summary>
    /// Both multipliers are ints, while the damage constants below are floats, so an expression
    /// that combines them is evaluated in float.
    /// </summary>
    public const int CRITICAL_HIT_MULT = 2;                     // 子弹暴击倍数
    public const int HEAD_HIT_MULT = 3;                         // 子弹爆头伤害倍数

    public const int EXP_CARD_COUNT = 5;                        // 经验卡种类数目
    /// <summary>
    /// Three parts per equipment kind, matching the innermost dimension of upgradeParts. The three
    /// PART_QUALITY values below match its middle dimension.
    /// </summary>
    public const int PART_COUNT = 3;                            // 每种装备的零件数目
    /// <summary>
    /// These are inclusive top indices, so the bands are white 0–19 (20 levels), green 20–29 (10),
    /// blue 30–44 (15), and 45 up to EQUIPMENT_LEVEL_MAX 59 (15).
    /// </summary>
    public const int UPGRADE_LEVEL_WHITE = 19;                  // 白色装备最大等级索引
    public const int UPGRADE_LEVEL_GREEN = 29;                  // 绿色装备最大等级索引
    public const int UPGRADE_LEVEL_BLUE = 44;                  	// 蓝色装备最大等级索引
	public const int EQUIPMENT_LEVEL_MAX = 59;                  // 装备最高等级

    /// <summary>
    /// Equals the number of rows in giftData, one row per day.
    /// </summary>
    public const int GIFT_DAY_COUNT = 30;                       // 奖励礼包天数
    /// <summary>
    /// Equals the number of columns in each row of levelGiftData.
    /// </summary>
    public const int LEVEL_GIFT_COUNT = 6;                      // 副本通关奖品数据量

    public const int BULLET_VELOCITY = 100;                     // 子弹速度-.-!

    public const float DAMAGE_GRENADE = 1500.0f;                // 手雷伤害
    public const float DAMAGE_SUPPORT = 5000.0f;                // 爆兵伤害
    public const float DAMAGE_OILBARREL = 15000.0f;             // 油桶伤害

    /// <summary>
    /// The three quality values 0 to 2 index the middle dimension of upgradeParts, whose rows run
    /// from the plainest part names to the best.
    /// </summary>
    public const int PART_QUALITY_0 = 0;                        // 装备零件品质0
    public const int PART_QUALITY_1 = 1;                        // 装备零件品质1
    public const int PART_QUALITY_2 = 2;                        // 装备零件品质2

    public const int ANIMATION_ARM_IDLE = 0;                    // Arm在迅捷状态下的动作序列index
    public const int ANIMATION_ARM_SHOOT = 1;                   // Arm在射击状态下的动作序列index

    /// <summary>
    /// ITEM_TITLE_PART ends with an underscore, unlike ITEM_TITLE_EXPCARD.
    /// </summary>
    public const string ITEM_TITLE_EXPCARD = "Exp";             // 经验卡item预设名字
    public const string ITEM_TITLE_PART = "Part_";              // 装备零件预设名字

    #endregion

    #region UI&Effects

    /// <summary>
    /// Names in this region are strings, not references, so the compiler cannot check them against
    /// the prefabs or objects they name. A renamed asset needs the matching string changed here by
    /// hand.
    /// </summary>
    public const string PANEL_MAIN = "Panel_Main";                      // 主面板
    public const string PANEL_SET = "Panel_Set";                        // 设置面板
    public const string PANEL_EQUIPMENT = "Panel_Equipment";            // 装备面板
    public const string PANEL_SELECT_EQUIPMENT = "Panel_SelectEquipment"; // 选择战斗装备面板
    public const string PANEL_SHOP = "Panel_Shop";                      // 商店面板
    public const string PANEL_UPGRADE_LEVEL = "Panel_UpgradeLevel";     // 升级面板
    public const string PANEL_UPGRADE_QUALITY = "Panel_UpgradeQuality"; // 品质面板
    public const string PANEL_EXPCARDS = "Panel_ExpCards";              // 经验卡面板
    public const string PANEL_MAP = "Panel_Map";                        // 地图面板
    public const string PANEL_READY = "Panel_Ready";                    // 战前准备面板
    public const string PANEL_RANK = "Panel_Rank";                      // 排行榜面板
    public const string PANEL_MISSION = "Panel_Mission";                // 任务面板
    public const string PANEL_PK_MODE = "Panel_PK_Mode";                // PK模式界面
    public const string PANEL_PK_RANK = "Panel_PK_Rank";                // PK等级排行榜

    public const string POPUP_GIFT = "Popup_Gift";                      // 礼品弹窗
    public const string POPUP_GIFT_BAG = "Popup_GiftBag";               // 礼包弹窗
    public const string POPUP_CURRENCY_SHOP = "Popup_CurrencyShop";     // 货币商店弹窗
    public const string POPUP_EQUIP = "Popup_Equip";                    // 装备更换弹窗
    public const string POPUP_REGISTER = "Popup_Register";              // 注册昵称对话框
    public const string POPUP_RANK_REWARD = "Popup_RankReward";         // 排行榜领取奖励弹窗

	public const string ITEM_BOX = "Item_Box";                          // 箱子item预设
    public const string ITEM_REVIVE_COUNTDOWN = "Item_Revive_Countdown";// 复活倒计时item预设
    public const string ITEM_HIT = "Item_Hit";                          // 命中动画item预设
    public const string ITEM_EQUIPMENT_INFO = "Item_EquipmentInfo";     // 装备信息item预设
    public const string ITEM_EXPCARD = "Item_ExpCard";                  // 经验卡item预设
    public const string ITEM_SHOP = "Item_Shop";                        // 商店Item预设    
    public const string ITEM_GIFT = "Item_Gift";                        // 礼物Item预设
    public const string ITEM_LEVEL_GIFT = "Item_LevelGift";             // 副本通关奖品Item预设
    /// <summary>
    /// Four item names here (ITEM_MAP, ITEM_BUY_PROP, ITEM_MAP_AREA, ITEM_MAP_POINT) carry a "UI/"
    /// folder prefix, while the rest are bare names, so the two kinds are not interchangeable where
    /// a path is expected.
    /// </summary>
    public const string ITEM_MAP = "UI/Item_Map";                       // 地图Item预设
    public const string ITEM_BUY_PROP = "UI/Item_BuyProp";              // 购买道具Item预设
    public const string ITEM_POINT = "Item_Point";                      // 得分提示Item预设
    public const string ITEM_KILL_COUNT = "Item_KillCount";             // 击杀数Item预设
    public const string ITEM_HP_BAR = "Item_HPBar";                     // 血条Item预设
    public const string ITEM_MAP_AREA = "UI/Item_Map_Area";             // 地图区域Item预设
    public const string ITEM_MAP_POINT = "UI/Item_Map_Point";           // 地图关卡位置Item预设
    public const string ITEM_CURRENCY = "Item_Currency";                // 货币Item预设
    public const string ITEM_RELOADING = "Item_Reloading";              // 换弹Item预设
    public const string ITEM_GRENADE = "Item_Grenade";                  // 手雷使用Item预设
    public const string ITEM_RANK = "Item_Rank";                        // 排行榜项item预设
    public const string ITEM_PK_RANK = "Item_PK_Rank";                  // PK等级排行榜项
    public const string ITEM_RANK_REWARD = "Item_RankReward";           // 排行榜奖励项
    public const string ITEM_MISSION = "Item_Mission";                  // 任务itme预设
    public const string ITEM_MISSION_ICON = "Item_MissionIcon";         // 任务icon预设
    public const string ITEM_HITVIEW = "ItemHiView";                    // HitView正中准星点
    /// <summary>
    /// The parentheses are part of the names and must match character for character.
    /// </summary>
    public const string ITEM_FINGER_POSITION = "Item_Finger(Position)"; // 手指Item预设
    public const string ITEM_FINGER_SCALE = "Item_Finger(Scale)";       // 手指Item预设
    public const string ITEM_HINT = "Item_Hint";                        // 提示item预设
    public const string ITEM_TALK = "Item_Talk";                        // 时间以措辞item预设
    public const string ITEM_BOSS_WARNING = "Item_Boss_Warning";        // boss来袭警示item预设

    public const string MESSAGE_BUY_POWER = "Message_BuyPower";         // 购买体力确认框
    public const string MESSAGE_FLY = "Message_Fly";                    // 飞字消息框
    public const string MESSAGE_PAY_RESULT = "Message_PayResult";       // 支付结果消息框
    public const string MESSAGE_TEXT = "Message_Text";                  // 显示文本消息框
    public const string MESSAGE_WAVE_POINT = "Message_WavePoint";       // 波数点消息框
    public const string MESSAGE_ASK = "Message_Ask";                    // 队列消息框
    public const string MESSAGE_REVIVAL = "Message_Revival";            // 急救消息框
    public const string MESSAGE_LEVEL_GIFT = "Message_LevelGift";       // 副本通关奖励领取消息框
    public const string MESSAGE_LEVEL_GIFT_GET_ALL = "Message_LevelGiftGetAll"; //副本通关奖励返利领取消息框
    public const string MESSAGE_MISSION = "Message_Mission";            // 副本任务消息框
    public const string MESSAGE_HINT = "Message_Hint";                  // 提示前往商店购买
    public const string MESSAGE_SNIPER_REQUIRE = "Message_Sniper_Require"; // 显示本关目标对话框
    public const string MESSAGE_WEAPON_REQUIRE = "Message_WeaponRequire";//显示武器需求
    public const string MESSAGE_ABOUT = "Message_About";                //显示关于对话框
    public const string MESSAGE_HELP = "Message_Help";                  //显示帮助对话框    
    public const string MESSAGE_UNLOCK = "Message_Unlock";              // 显示解锁条件
    public const string MESSAGE_MAP_OPEN = "Message_MapOpen";           // 显示地图解锁条件
    public const string MESSAGE_BOSS_WARNING = "Message_Boss_Warning";  // boss来袭警告

    public const string SALE_INFO = "Sale_Info";                        // 折扣信息预设
    public const string SALE_GUIDE_TRY_WEAPON = "Sale_Guide_Try_Weapon"; // 首次开地图时临时地图按钮的预设名字

    #endregion

    #region Enemy&Levels

    /// <summary>
    /// Type ids are grouped by tens: 0–4 basic units, 10–14 elite units, 20–22 bosses, 30–37
    /// mission and special units. Each elite id is its basic id plus 10, for example sniper 1 and
    /// elite sniper 11.
    /// </summary>
    public const int ENEMY_TYPE_PRIVATE = 0;			    // 敌人类型：士兵
    public const int ENEMY_TYPE_SNIPER = 1;                 // 敌人类型：狙击手
    public const int ENEMY_TYPE_HMG = 2;                    // 敌人类型：重型机枪手
    public const int ENEMY_TYPE_RPG = 3;					// 敌人类型：火炮手
    public const int ENEMY_TYPE_GRENADE = 4;				// 敌人类型：肉弹兵

    public const int ENEMY_TYPE_PRIVATE_ELITE = 10;			// 敌人类型：精英士兵
    public const int ENEMY_TYPE_SNIPER_ELITE = 11;          // 敌人类型：精英狙击手
    public const int ENEMY_TYPE_HMG_ELITE = 12;             // 敌人类型：精英重型机枪手
    public const int ENEMY_TYPE_RPG_ELITE = 13;		        // 敌人类型：精英火炮手
    public const int ENEMY_TYPE_GRENADE_ELITE = 14;			// 敌人类型：精英肉弹兵

    public const int ENEMY_TYPE_BOSS1 = 20;					// 敌人类型：boss1装甲车
    public const int ENEMY_TYPE_BOSS2 = 21;					// 敌人类型：boss2坦克
    public const int ENEMY_TYPE_BOSS3 = 22;					// 敌人类型：boss3战斗机
    public const int ENEMY_TYPE_HMG_MISSION_MOVE = 30;      // 敌人类型：移动任务重机枪手 
    public const int ENEMY_TYPE_PRIVATE_MISSION_PATROL = 31;// 敌人类型：巡逻任务士兵
    public const int ENEMY_TYPE_PRIVATE_MISSION_STRANGER = 32;// 敌人类型：搭救任务陌生人
    public const int ENEMY_TYPE_TANK_MISSION_MOVE = 33;     // 敌人类型：移动任务坦克
    public const int ENEMY_TYPE_TANK_MISSION_PATROL = 34;   // 敌人类型：巡逻任务坦克
    public const int ENEMY_TYPE_CAR_MISSION_MOVE = 35;      // 敌人类型：移动任务小车
    public const int ENEMY_TYPE_INTELLIGENT = 36;			// 敌人类型：高智慧数者

    public const int ENEMY_TYPE_BOSS3_GUIDE = 37; 			//敌人类型：引导场景的飞机

    /// <summary>
    /// Each prefab name starts with "Enemy" followed by the number of its ENEMY_TYPE constant, for
    /// example "Enemy11_Sniper(Elite)" for ENEMY_TYPE_SNIPER_ELITE 11, so ids and names must change
    /// together.
    /// </summary>
    public const string ENEMY_NAME_PRIVATE = "Enemy0_Private";              // 敌人预设名字：士兵
    public const string ENEMY_NAME_SNIPER = "Enemy1_Sniper";                // 敌人预设名字：狙击手
    public const string ENEMY_NAME_HMG = "Enemy2_HMG";                      // 敌人预设名字：重型机枪手
    public const string ENEMY_NAME_RPG = "Enemy3_RPG";                      // 敌人预设名字：火炮手
    public const string ENEMY_NAME_GRENADE = "Enemy4_Grenade";              // 敌人预设名字：肉弹兵

    public const string ENEMY_NAME_PRITATE_ELITE = "Enemy10_Private(Elite)"; // 敌人预设名字：精英士兵
    public const string ENEMY_NAME_SNIPER_ELITE = "Enemy11_Sniper(Elite)";  // 敌人预设名字：精英狙击手
    public const string ENEMY_NAME_HMG_ELITE = "Enemy12_HMG(Elite)";        // 敌人预设名字：精英重型机枪手
    public const string ENEMY_NAME_RPG_ELITE = "Enemy13_RPG(Elite)";        // 敌人预设名字：精英火炮手
    public const string ENEMY_NAME_GRENADE_ELITE = "Enemy14_Grenade(Elite)";// 敌人预设名字：精英肉弹兵

    public const string ENEMY_NAME_BOSS1 = "Enemy20_Boss1_ArmoredCar";      // 敌人预设名字：boss1装甲车
    public const string ENEMY_NAME_BOSS2 = "Enemy21_Boss2_Tank";            // 敌人预设名字：boss2坦克
    public const string ENEMY_NAME_BOSS3 = "Enemy22_Boss3_FightPlane";      // 敌人预设名字：boss3战斗机
    public const string ENEMY_NAME_BOSS3_GUIDE = "Enemy37_Boss3_FightPlane_Guide";		// 敌人预设名字：boss3引导战斗机
    public const string ENEMY_NAME_HMG_MISSION_MOVE = "Enemy30_HMG(MissionMove)"; // 敌人预设名字：移动任务重机枪手
    public const string ENEMY_NAME_PRIVATE_MISSION_PATROL = "Enemy31_Private(MissionPatrol)"; // 敌人预设名字：巡逻任务士兵
    public const string ENEMY_NAME_PRIVATE_MISSION_STRANGER = "Enemy32_Private(MissionStranger)"; // 敌人预设名字：搭救任务陌生人
    public const string ENEMY_NAME_TANK_MISSION_MOVE = "Enemy33_Tank(MissionMove)"; // 敌人预设名字：移动任务坦克
    public const string ENEMY_NAME_TANK_MISSION_PATROL = "Enemy34_Tank(MissionPatrol)"; // 敌人预设名字：巡逻任务坦克
    public const string ENEMY_NAME_CAR_MISSION_MOVE = "Enemy35_Car(MissionPatrol)"; // 敌人预设名字：移动任务小车
    public const string ENEMY_NAME_INTELLIGENT = "Enemy36_Intelligent"; // 敌人预设名字：高智慧数者

    /// <summary>
    /// Unity tags are compared as exact, case-sensitive strings, so each value here must match a
    /// tag defined in the project.
    /// </summary>
    public const string TAG_PLAYER = "Player";                              // 玩家Tag
    public const string TAG_ENEMY = "Enemy";                                // 敌人Tag
    public const string TAG_BUILDING = "Building";                          // 建筑Tag
    public const string TAG_METAL = "Metal";                                // 金属Tag
    public const string TAG_BULLET_PLAYER = "Bullet_Player";                // 玩家子弹Tag
    public const string TAG_BULLET_ENEMY = "Bullet_Enemy";                  // 敌人子弹Tag
	public const string TAG_UIBG = "UIBG";                                  // UIBG标记
    public const string TAG_OILBARREL = "OilBarrel";                        // 油桶的Tag

    /// <summary>
    /// Unity layers are indices from 0 to 31. A layer mask for raycasts is built as 1 &lt;&lt;
    /// layer, so LAYER_ENEMY 17 gives 1 &lt;&lt; 17 = 131072, and combining layers uses bitwise OR.
    /// </summary>
    public const int LAYER_DEFAULT = 0;                                     // 默认layer
    public const int LAYER_PLAYER = 9;				                        // 玩家的Layer
    public const int LAYER_ENEMY = 17;		                                // 敌人的Layer
    public const int LAYER_PLAYER_BODY = 19;		                        // 玩家身体的Layer
    public const int LAYER_GAME_BG = 22;			                        // 游戏场景背景的Layer
    public const int LAYER_BUTTON_SHOOT = 23;                               // 射击按钮Layer
    public const int LAYER_AUTO_AIM_COLLIDER = 24;							// 敌人的自动瞄准碰撞体Layer(Life死后不应该变化)


    /// <summary>
    /// Unlike the bare tags above, these are slash-separated paths, with a folder before the asset
    /// name.
    /// </summary>
    public const string BULLET_RAYHIT = "Bullets/RayHit";                   // 射线击中预设
    public const string PATH_BULLET_ENEMY = "Bullets/Bullets_Enemies";      // 敌人子弹预设路径
    public const string PATH_BULLET_PLAYER = "Bullets/Bullets_Player";      // 玩家子弹预设路径
    public const string PATH_EFFECT_BLOOD = "Effects/JiaXue";             // 血打振动预设
    public const string PATH_EFFECT_INFRARED = "Effects/Infrared";  // 红外线光点预设
    public const string PATH_EFFECT_FLARE = "Effects/Flare";                // 闪光预设

    #endregion

    #region SpecialMap

    /// <summary>
    /// There are four special map kinds, each with a Title_ string and a Sign_ string that share
    /// the same suffix.
    /// </summary>
    public const string SPECIAL_MAP_TITLE_TRY = "Title_Try";                // 临时地图标题
    public const string SPECIAL_MAP_TITLE_SNIPER = "Title_Sniper";          // 狙击地图标题
    public const string SPECIAL_MAP_TITLE_REWARDS = "Title_Rewards";        // 促销地图标题
    public const string SPECIAL_MAP_TITLE_ELITE = "Title_Elite";            // 精英地图标题
    public const string SPECIAL_MAP_SIGN_TRY = "Sign_Try";                  // 临时地图标记
    public const string SPECIAL_MAP_SIGN_SNIPER = "Sign_Sniper";            // 狙击地图标记
    public const string SPECIAL_MAP_SIGN_REWARDS = "Sign_Rewards";          // 促销地图标记
    public const string SPECIAL_MAP_SIGN_ELITE = "Sign_Elite";              // 精英地图标记

    #endregion

    #region Text

    /// <summary>
    /// Player-facing text is shown as written. Some strings carry color codes in square brackets
    /// that close with [-], and some are composite-format templates with {n} placeholders.
    /// </summary>
    public const string TEXT_PK_POINT_NOT_ENOUGH = "PK Point is not enough";                      // 没有足够的PK点数进行对战
    public const string TEXT_POWER_NOT_ENOUGH = "Action Point s not enough";                        // 没有足够的体力进行副本战
    public const string TEXT_ENDLESS_MODE_UNLOCK = "Survival mode is unlock";                 // 无尽之路解锁
    public const string TEXT_PK_MODE_UNLOCK = "PK mode is unlock";                      // PK模式解锁
    public const string TEXT_EQUIPMENT_UNLOCK = "Unlock Weapon";                // 枪械解锁
    public const string TEXT_EQUIPMENT_GOT = "Get Weapon";                // 枪械获得
    public const string TEXT_UNKNOWN = "Unknow";                              // 未知
    public const string TEXT_BUY = "BUY";                                  // 购买
    public const string TEXT_SALE_TITLE0 = "Lv MAX";                          // 优惠标识文本
    public const string TEXT_SALE_TITLE1 = "SALE";                          // 优惠标识文本
    public const string TEXT_MESSAGE_NO_EXPCARD = "Without 'EXP card'";    // 提示消息
    public const string TEXT_ENDLESS_CLOSE = "Coming soon";                    // 无尽之路模式即将开放提示文本
    public const string TEXT_MAP_TITLE = "mission";                            // 副本标题文本
    public const string TEXT_MESSAGE_WAVE = "wave";                           // 波数点所用波数文本
    /// <summary>
    /// Formatted with string.Format(TEXT_MAP_INDEX, 3) this gives "Chapter3". There is no space
    /// because the template has none.
    /// </summary>
    public const string TEXT_MAP_INDEX = "Chapter{0}";                         // 地图章节文本
    public const string TEXT_COIN = "Money";                                 // 购买的道具是金钱
    public const string TEXT_GEM = "Diamond";                                  // 购买的道具是砖石
    /// <summary>
    /// Both this and TEXT_GO_CURRENCY_SHOP begin mid-sentence and only read as a sentence with a
    /// subject put in front. For example, TEXT_COIN + " " + TEXT_LACK gives "Money is not enough".
    /// </summary>
    public const string TEXT_LACK = "is not enough";                                 // 资源不足提示文本
    public const string TEXT_GO_CURRENCY_SHOP = "is not enough.Please recharge";   // 金币不足提示文本
    public const string TEXT_REVIVAL = "Emergency treatment?";       // 是否花费砖石请求急救
    public const string TEXT_REVIVAL_PRICE = "20 diamonds";                     // 急救价格
    public const string TEXT_ACCEPT = "OK";                               // 是
    public const string TEXT_CANCEL = "Cancel";                               // 取消
    public const string TEXT_CURE = "YES";                                   // 急救确定
    public const string TEXT_ABANDON = "NO";                                // 急救取消
    public const string TEXT_GET = "Get: ";                                  // 获得物品
    public const string TEXT_NAME_INVALID = "Invalid name";                 // 排行榜昵称非法
    public const string TEXT_ASK_EXIT_GAME = "Do you want to quit the game?";             // 确定要退出游戏
    public const string TEXT_BACK = "BACK";                                 // 返回
    public const string TEXT_EXIT = "QUIT";                                 // 退出游戏
    public const string TEXT_SNIPER_LEVEL_CONDITION = "Destroy all targets with the skeleton.You only have one chance.";        // 显示关卡条件
    public const string TEXT_FAIL_REASON_GENERAL = "Player death";                        // 显示一般战斗失败原因
    public const string TEXT_FAIL_REASON_SNIPER = "Failed to destroy all targets";                 // 显示狙击战失败原因
    /// <summary>
    /// Same text as TEXT_FAIL_REASON_SNIPER, but a separate constant, so each can be changed
    /// without affecting the other.
    /// </summary>
    public const string TEXT_FAIL_REASON_SNIPER1 = "Failed to destroy all targets"; 				  // 显示狙击战2，3失败原因
    public const string TEXT_NO_VIDEO = "No video, wait a moment";                       // 没有视频提示文本
    /// <summary>
    /// The \n escapes split the text into separate lines when shown.
    /// </summary>
    public const string TEXT_ABOUT = "游戏名称：火线风暴\n公司名称：\n客服电话：\n客服信箱：\n"; //关于信息
    public const string TEXT_TARGET_SNIPER = "Destroy all targets with the skeleton.You only have one chance";       // 目标文本：摧毁本关所有骷髅奖励项
    public const string TEXT_TARGET_GENERAL = "Destroy all enemies";                   // 目标文本：消灭所有敌人
    /// <summary>
    /// TEXT_FIRE_SELF needs four arguments, because {2} and {3} sit where the color codes open
    /// before each value. For example, string.Format(TEXT_FIRE_SELF, 500, 300, "[faab09]",
    /// "[22edff]") gives "Have: [faab09]firepower500[-] + [22edff]armor300[-]". Passing fewer
    /// arguments than the highest index plus one makes string.Format throw FormatException.
    /// </summary>
    public const string TEXT_FIRE_RECOMMEND = "NEED: firepower{0} + [e1b40a]armor{1}[-]";            // 显示推荐战力文本
    public const string TEXT_FIRE_SELF = "Have: {2}firepower{0}[-] + {3}armor{1}[-]";                // 显示战力文本
    /// <summary>
    /// Each string opens with its own color code and has no [-] after it. TEXT_MAP_DIFFICULTY below
    /// holds the same three mode names without color codes.
    /// </summary>
    public const string TEXT_DIF_NORMAL = "[50d719]Normal mode";              // 显示副本难易度
    public const string TEXT_DIF_HARD = "[f05005]Hard mode";                // 显示副本难易度
    public const string TEXT_DIF_ELITE = "[f00505]Hell mode";               // 显示副本难易度

    public const string TEXT_LEVEL_LOCKED = "Mission is lock";                   // 关卡未解锁提示
    /// <summary>
    /// The [-] after {1} closes a color that the template never opens, so the opening code has to
    /// come from the arguments.
    /// </summary>
    public const string TEXT_MAP_OPEN = "Chapter{0} {1}[-]to unlock";                 // 开启新地图提示
    public const string TEXT_UNLOCK_INFO = "Complete the Chapter {0} {1}[-]to unlock"; // 显示副本具体解锁信息
    /// <summary>
    /// For example, string.Format(TEXT_MAP_MISSION_TITLE, 2, 3, "*") gives "Triumph2-3*".
    /// </summary>
    public const string TEXT_MAP_MISSION_TITLE = "Triumph{0}-{1}{2}"; // 显示副本名字
    /// <summary>
    /// The placeholders appear out of order in the text. string.Format(TEXT_MAP_MISSION_INFO,
    /// "Hard", 2, 3) gives "Complete the mission2-3 in the Hard mode".
    /// </summary>
    public const string TEXT_MAP_MISSION_INFO = "Complete the mission{1}-{2} in the {0} mode";       // 显示副本完成条件
    /// <summary>
    /// Both survival texts take the wave number as {0}, so a call with 12 yields "Fieldrunners12"
    /// and "Defeat the 12 wave enemy".
    /// </summary>
    public const string TEXT_ENDLESS_MISSION_TITLE = "Fieldrunners{0}";  // 显示无尽之路波数名字
    public const string TEXT_ENDLESS_MISSION_INFO = "Defeat the {0} wave enemy";     // 显示无尽之路波数完成条件
    public const string TEXT_MISSION_PANEL_TITLE_TODAY = "Daily task"; 	// 任务界面，每日任务
    public const string TEXT_MISSION_PANEL_TITLE_MAP = "Campaign task";		// 任务界面，副本任务
    public const string TEXT_MISSION_PANEL_TITLE_ENDLESS = "Survival task";	// 任务界面，穿越战线
    public const string TEXT_LOCK_ENDLESS = "Survival mode is lock";		        // 无尽路未解锁
    public const string TEXT_LOCK_PK = "PVP mode is lock";				   // 跨服对战未解锁


    #endregion

	#region PaymentText

	public const string TEXT_PAY_SUCCEED = "Payment success!";                   	//支付成功
	public const string TEXT_PAY_FAIL = "Payment failure!"; 						//支付失败

	#endregion
    #region Variables

    /// <summary>
    /// The fields from here on are static but not const or readonly, so they act as shared state
    /// that any code can change at any time.
    /// </summary>
    public static bool refreshGiftList = false;         // 是否使用切换排行榜刷新礼品列表
    public static Equipment shopEquipment = null;       // 购买的装备

    public static bool hasGotGift = false;              // 是否成功领取了礼包
    public static int waveIndex = 0;                    // 无尽之路模式闯关数
    public static int WaveCount = 0;                    // 一个剩下的敌人总数
    public static int sniperLevelGunIndex = 0;          // 狙击战中当前使用的枪
    /// <summary>
    /// These fields have no initializer, so they start at the C# defaults: 0 for floats and false
    /// for bools.
    /// </summary>
    public static float shootTime;                      // 按下发射按钮的时间
    public static bool isShowScope;                     // 是否开启瞄准模式
    public static bool isReloading;                     // 是否正在换弹
    public static bool isInvincible;                    // 是否无敌
    public static float playerHP;                       // 玩家HP
    public static bool isArmorEnough;                   // 护甲攻防是否超过150%火力
    public static bool isShowIntermediateWeapon;        // 现实是否切换武器中间状态:现实手雷提示，不发射子弹
    /// <summary>
    /// These reference fields start as null and stay null until some code assigns them, so readers
    /// must allow for null.
    /// </summary>
    public static Rank myRank;                          // 我的排行榜信息
    public static PKRank pkRank;                        // 我的PK排名信息

    /// <summary>
    /// Color is a struct, so code that reads one of these gets its own copy. Only assigning the
    /// static field itself changes the color for every later reader.
    /// </summary>
    public static Color COLOR_CONDITION_OK = new Color(1f, 0.83203125f, 0.203125f, 1f); // 完成条件颜色
    public static Color COLOR_CONDITION_FAIL = new Color(0.3984375f, 0.3984375f, 0.3984375f, 1f);// 未完成条件颜色
    public static Color COLOR_PK_RESULT_GREEN = new Color(0.4509804f, 0.7647059f, 0.05882353f);// PK对战结算结果胜出颜色
    public static Color COLOR_PK_RESULT_RED = new Color(0.8235294f, 0.039215688f, 0.078431375f);// PK对战结算结果失败颜色 
    /// <summary>
    /// These bracketed hex codes open a text color, and [-] closes it, as in the TEXT_FIRE_SELF
    /// template.
    /// </summary>
    public static string COLOR_COIN = "[faab09]";       // 金币文字颜色编码
    public static string COLOR_GEM = "[22edff]";        // 砖石文字颜色编码

    /// <summary>
    /// Despite its constant-style name, PK_HP is a mutable static float, so any assignment changes
    /// it for all later readers.
    /// </summary>
    public static float PK_HP = 2500f;                  // PK时，玩家固定血量
    public static bool isUpdateMap = false;             // 是否需要更新地图页面 

    /// <summary>
    /// Until assigned, the enum fields hold their zero value, currentMap holds null, and
    /// isMissionMap and isMissionShoot hold false.
    /// </summary>
    public static MapDifficulty currentDifficulty;      // 当前选择的挑战模式
    public static Map currentMap;                       // 当前地图
    public static bool isMissionMap;                    // 是否为任务地图
    public static MapType mapType;                      // 当前选择的地图
    public static bool isMissionShoot;                  // 完成射击狙击任务
    public static int levelID = 0;                    // 关卡ID

    /// <summary>
    /// Each array has three entries, as many as DIFFCULTY_COUNT. The arrays are shared and mutable,
    /// so a change to one element is seen by all code.
    /// </summary>
    public static int[] SCORE_ENEMY = new int[] { 10, 20, 30 };// 击败敌人获得的积分
    public static int[] SCORE_HEAD_SHOT = new int[] { 5, 10, 15 };// 爆头获得的额外积分

    /// <summary>
    /// All three boss bars use the same 200 by 10 size, while ordinary enemies use 90 by 7. Each is
    /// a separate field, so changing one does not change the others.
    /// </summary>
    public static Vector2 HP_BAR_BOSS1 = new Vector2(200, 10);         // boss战的血条参数
    public static Vector2 HP_BAR_BOSS2 = new Vector2(200, 10);         // boss战的血条参数
    public static Vector2 HP_BAR_BOSS3 = new Vector2(200, 10);         // boss战的血条参数
    public static Vector2 HP_BAR_ENEMY = new Vector2(90, 7);           // 血条参数

    /// <summary>
    /// These start at MainWeapon and LightWeapon, and stay there until some code assigns them.
    /// </summary>
    public static SelectionType selectionType = SelectionType.MainWeapon;// 武器选择界面状态
    public static EquipmentType equipmentType = EquipmentType.LightWeapon;   // 指定正在装备类型


    /// <summary>
    /// There are three entries, one per difficulty, with the same mode names as the TEXT_DIF
    /// strings but without color codes.
    /// </summary>
    public static string[] TEXT_MAP_DIFFICULTY = new string[]{
        "Normal mode",
        "Hard mode",
        "Hell mode"
    };// 显示额副本难易度相关文本

    /// <summary>
    /// Three names, matching the three columns of expCardData. The second name also appears as
    /// literal text in levelGiftData, so renaming it here does not update that table.
    /// </summary>
    public static string[] expCardName = new string[]{
		"EXP card (s)",
		"EXP card (m)",
		"EXP card (l)"
	};

    /// <summary>
    /// There are 30 rows of two strings, as many as GIFT_DAY_COUNT. The first column repeats 2, 0,
    /// 3, 7, 1 every five rows, while the second grows with each cycle. Rows starting "0" go from
    /// 2000 to 12000 in steps of 2000, rows starting "1" go from 50 to 300 in steps of 50, and the
    /// others go from 1 to 6. The last row is {"1", "300"}.
    /// </summary>
    public static string[,] giftData = new string[,]{
        {"2",   "1"},
        {"0",   "2000"},
        {"3",   "1"},
        {"7",   "1"},
        {"1",   "50"},
        {"2",   "2"},
        {"0",   "4000"},
        {"3",   "2"},
        {"7",   "2"},
        {"1",   "100"},
        {"2",   "3"},
        {"0",   "6000"},
        {"3",   "3"},
        {"7",   "3"},
        {"1",   "150"},
        {"2",   "4"},
        {"0",   "8000"},
        {"3",   "4"},
        {"7",   "4"},
        {"1",   "200"},
        {"2",   "5"},
        {"0",   "10000"},
        {"3",   "5"},
        {"7",   "5"},
        {"1",   "250"},
        {"2",   "6"},
        {"0",   "12000"},
        {"3",   "6"},
        {"7",   "6"},
        {"1",   "300"}
    };

    /// <summary>
    /// There are four rows of LEVEL_GIFT_COUNT (6) columns each, and the columns line up across
    /// rows. The first row rises from 0.95 to "1", the second holds amounts, the third holds names,
    /// and the fourth holds indices. In the third row, TEXT_COIN and TEXT_GEM are constants, "EXP
    /// card (m)" matches expCardName, and the other three match names in props. All cells are
    /// strings and need parsing.
    /// </summary>
    public static string[,] levelGiftData = new string[,]{
        {"0.95",  "0.96", "0.97",  "0.98", "0.99",  "1"},    // 几率
        {"60",  "2",    "1",    "1",    "1",    "40"},   // 数量
        {TEXT_COIN, "EXP card (m)", "Grenade", "Medical kit", "Bombardment", TEXT_GEM}, 
        {"0",                  "3",   "5",   "6",   "7",   "1"}// 道具索引
    };

    /// <summary>
    /// Both values fall within the weaponData Index range 0 to 24 and name rows 5 and 22.
    /// </summary>
    public static int[] saleHighWeapon = { 5, 22 };    // 卖出的高价武器索引

	/// <summary>
	/// There are 25 rows, and the Index column of each equals its row position, 0 to 24. Each row
	/// holds nine strings: index, lockIndex, display name, resource name, a price, the unit name
	/// from UnitType.Gem.ToString(), two more numbers and a description. The unit cell is filled by
	/// calling ToString on the enum when the class is first initialized, so it follows the enum
	/// member's name.
	/// </summary>
	public static string[,] weaponData = new string[,]{  
		// Index	lockIndex	Name            resIndex	    砖石     体力消耗  描述
        {"0",   "0",    "M4",          "Gun0_M4",       "0", 		UnitType.Gem.ToString(), "25",  "0",    "初始拥有"},
		{"1",   "0",    "AK47",          "Gun1_AK47",     "800", 		UnitType.Gem.ToString(), "30",  "0",    "正常出售"},
        {"2",   "0",    "Gale",    "Gun2_BaoFeng",  "1000", 	 		UnitType.Gem.ToString(), "35",  "0",    "正常出售"},
        {"3",   "0",    "Golden M4",   "Gun3_M4Gold",   "0", 	 		UnitType.Gem.ToString(), "30",  "0",    "[576572]Log on for third days to get"},
        {"4",   "1",    "Death deity",        "Gun4_SiShen",   "2250", 		UnitType.Gem.ToString(), "56",  "0",    "正常出售 25元礼包中包含"},
        {"5",   "1",    "Bullet Storm",   "Gun5_ZiDanFengBao","0",		UnitType.Gem.ToString(), "50",  "0",    "[576572]5 consecutive days to get 3 wins in PVP"},
        {"6",   "1",    "Wild",      "Gun6_KuangBao", "0", 		UnitType.Gem.ToString(), "56",  "0",    "[576572]Get 163 stars"},
        {"7",   "0",    "M16",      "Gun7_M16",      "1840", 		UnitType.Gem.ToString(), "30",  "0",    "正常出售"},
        {"8",   "0",    "Mellifers",     "Gun8_DuFeng",   "2000", 		UnitType.Gem.ToString(), "30",  "0",    "正常出售"},
        {"9",   "0",    "Terminator",      "Gun9_HuiMieZhe",   "1600",UnitType.Gem.ToString(),"32",  "0",    "正常出售"},
        {"10",  "1",    "Blood lion",     "Gun10_XueShi",  "3080", 		UnitType.Gem.ToString(), "60",  "0",    "正常出售"},
        {"11",  "1",    "X90",     "Gun11_X90",     "3150", 		UnitType.Gem.ToString(), "72",  "0",    "正常出售"},
        {"12",  "0",    "Hand of kill",      "Gun12_ShaLuZhiShou","0", 		UnitType.Gem.ToString(), "30",  "0",    "[576572]Get 188 stars"},
        {"13",  "1",    "King of desert", "Gun13_ShaMoZhiWang","0",	UnitType.Gem.ToString(),  "68",  "0",    "[576572]Reach the Gold group in PVP mode"},
        {"14",  "0",    "Falcon",    "Gun14_LieYing", "0",		UnitType.Gem.ToString(),  "34",  "0",    "[576572]Destroy 35 wave enemy in the Survival mode"},
        {"15",  "0",    "Flame",      "Gun15_HuoShe",  "4200", 		UnitType.Gem.ToString(), "32",  "0",    "正常出售"},
        {"16",  "1",    "Fury",  "Gun16_JuRenZhiNu","6350",		UnitType.Gem.ToString(),  "80",  "0",    "正常出售"},
        {"17",  "1",    "Death wheel", "Gun17_SiWangZhiLun", "6500",UnitType.Gem.ToString(),"200","0",   "正常出售"},
        {"18",  "0",    "Cobra",      "Gun18_YanJingShe","0",UnitType.Gem.ToString(),  "32",  "0",    "[576572]Destroy 50 wave enemy in the Survival mode"},
        {"19",  "1",    "Titan",    "Gun19_TaiTan",  "0",		UnitType.Gem.ToString(),  "96",  "0",    "[576572]Reach the master group in PVP mode"},
        {"20",  "2",    "Eagle eye",     "Gun20_YingYan", "0",UnitType.Gem.ToString(),"1",   "0",    "初始拥有"},
        {"21",  "2",    "Assassinn",     "Gun21_AnShaZhe","1500",   	UnitType.Gem.ToString(), "1",   "0",    "正常出售"},
        {"22",  "2",    "Sharpshooter",     "Gun22_ShenSheShou","2250",UnitType.Gem.ToString(),"9","0","正常出售 25元礼包中包含"},
        {"23",  "2",    "Death line","Gun23_SiGuang", "4200",UnitType.Gem.ToString(),"5", "0",      "正常出售"},
        {"24",  "2",    "Dragon",    "Gun24_HuangLong","6250",UnitType.Gem.ToString(),"1","0",        "正常出售"}
    };

	/// <summary>
	/// There are five rows of six strings: display name, resource name, a price, the unit name from
	/// UnitType.Gem.ToString(), a number and a description. Rows with price "0" carry a description
	/// instead of a sale note.
	/// </summary>
	public static string[,] armorData = new string[,]{
        {"Normal body armor",     "Armor0_PuTong",     "0",   UnitType.Gem.ToString(),     "0",    "初始拥有"},
        {"Police body armor",	"Armor1_JingYong",  "0",   UnitType.Gem.ToString(),     "0",    "[576572]Log on for 7th days to get"},
        {"Military body armor",     "Armor2_JunYong",    "1200",    UnitType.Gem.ToString(),    "0",    "正常出售"},
        {"Senior body armor",       "Armor3_JiaGu",      "2050",  UnitType.Gem.ToString(),    "0",    "正常出售"},
        {"Hybrid body armor",      "Armor4_FuHe",       "3550",   UnitType.Gem.ToString(),       "0",    "正常出售"}
	};

	/// <summary>
	/// There are three rows of seven strings. Row 0 is the medical kit, row 1 bombardment and row 2
	/// the grenade, and this row order is what the first column of buyPropData refers to. The
	/// fourth column holds 115, 275 and 115, the same single-unit prices used in buyPropData.
	/// </summary>
	public static string[,] props = new string[,]{    
		//name   resIndex   description           砖石     体力消耗   数据
        {"Medical kit",   "Prop_Blood",   "Resume 50% HP",    "115",      "50",   UnitType.Gem.ToString(), "20"},
        {"Bombardment","Prop_Support","Destroy a large number of enemies","275","0", UnitType.Gem.ToString(), "40"},
        {"Grenade",   "Prop_Grenade",   "Destroy many enemies",     "115",      "0",      UnitType.Gem.ToString(), "20"}
	};

	/// <summary>
	/// There are eight rows of three strings. The first three rows have "0" in the last column, and
	/// the remaining five have "1".
	/// </summary>
	public static string[,] currencyData = new string[,]{  
		//金币数    砖石数   需要砖石数
        {"10000",   "200",      "0"},       
        {"72000",   "1000",     "0"},           
        {"450000",  "2500",     "0"},
        {"100",     "200",      "1"},
        {"345",     "400",      "1"},
        {"720",     "800",      "1"},
        {"1500",    "1500",     "1"},
        {"9800",    "2500",     "1"},
	};

    /// <summary>
    /// There are six rows, one per map area, covering the indices 0 to 34 in order with none
    /// repeated. The first five rows hold six indices each and the last holds five, for a total of
    /// 35, which equals MAP_LEVEL_COUNT.
    /// </summary>
    public static int[][] chapterData = new int[][]{
        new int[]{ 0, 1, 2, 3, 4, 5 },
        new int[]{ 6, 7, 8, 9, 10,11 },
        new int[]{    12,13,14,15,16,17 },
        new int[]{    18,19,20,21,22,23 },
        new int[]{    24,25,26,27,28,29 },
        new int[]{    30,31,32,33,34}
    };  // 6个地图区位置信息

	/// <summary>
	/// There are 35 rows, one per index in chapterData, in the same order. Each row holds ten
	/// strings: the mission name, a mode digit, a code, a data name, then six numbers. Mode "2"
	/// appears only on rows whose data name ends in "(mission)", and mode "4" appears on the last
	/// row of each chapter. Row order matters, because chapterData refers to rows by position.
	/// </summary>
	public static string[,] mapData = new string[,]{ 
		//地图name       mode     mission NAME             AWARD    WEAPON    win_HP     win_FIRE     win_ARMOR   
		{"Mission1-1",  		 "0", 	"01", "MapData1",  		   "1800",   "4000", "8000"  , "100" , "375"   , "750"}, 	 // 任务1-1
		{"Mission1-2",  		 "0", 	"02", "MapData2",  		   "1820",   "4000", "8050"  , "100" , "375"   , "750"},        // 任务1-2
		{"Mission1-3",  		 "0", 	"03", "MapData3",  		   "1840",   "4000", "8050"  , "115" , "390"   , "780"},        // 任务1-3
        {"Mission1-4",  		 "2", 	"Mission0", "MapData3(mission)", "5000",   "7000", "14000" , "115" , "115"   , "230"},          // 任务1-4	
        {"Mission1-5",  "0", 	"04", "MapData4",  		           "1880",   "4250", "8500"  , "110" , "405"   , "810"},	     // 任务1-5
		{"Mission1-6",  		 "4",   "05", "MapData5",            "1900",   "4300",   "2600", "150" , "425"   , "850" },  // BOSS一
        {"Mission2-1",  		 "1", 	"06", "MapData6",            "2300",   "4350", "8700"  , "160" , "440"   , "900"},	     // 任务2-1
		{"Mission2-2",  		 "0", 	"07", "MapData7",            "2300",   "4400", "8800"  , "180" , "450"   , "900"},         // 任务2-2
        {"Mission2-3",       	 "2", 	"Mission1", "MapData7(mission)", "5200",     "7500", "15000" , "180" , "180"   , "360"},                                           // 任务2-3
		{"Mission2-4",  		 "0", 	"08", "MapData8",            "2400",   "4500", "9000"  , "180" , "485"   , "970"},         // 任务2-4       
		{"Mission2-5",  		 "1", 	"09", "MapData9",            "2450",   "4500", "9000"  , "180" , "485"   , "970"},         // 任务2-5
        {"Mission2-6",  		 "4", 	"10", "MapData10",  		   "2500",   "4750", "9500"  , "200" , "500"   , "1000"}, 	 // 任务2-6
		{"Mission3-1",  		 "0", 	"11", "MapData11",  		   "2550",   "4750", "9500"  , "215" , "500"   , "1058"}, 	 // 任务3-1
		{"Mission3-2",  		 "0", 	"12", "MapData12",           "3150",   "4750", "9565" ,  "215" , "500"   , "1076"},        // 任务3-2
		{"Mission3-3",  		 "0", 	"13", "MapData13",  		   "2600",   "4800", "9602"  , "220" , "520"   , "1054"},        // 任务3-3
        {"Mission3-4",       	 "2", 	"Mission2", "MapData13(mission)", "5500",     "8250", "16500" , "220" , "500"   , "525"},                                           // 任务3-4
		{"Mission3-5",  		 "0", 	"14", "MapData14",  		   "2650",   "4850", "9710" , "225" , "524"   , "1100"},        // 任务3-5
		{"Mission3-6",  		 "4", 	"15", "MapData15",  		   "2700",   "5000", "10002" , "230" , "650"   , "1300"},        // BOSS二
        {"Mission4-1",  		 "0", 	"05", "MapData16",           "4018",   "5220", "6750" , "425" , "675"   , "1350"},        // 精英模式
		{"Mission4-2",  		 "2", 	"05", "MapData16(mission)", "10700",   "13975",   "18160" , "615" , "980"   , "1900"},   		// 精英模式
		{"Mission4-3",  		 "0", 	"06", "MapData17",  		   "4150",   "5390", "7050"  , "450" , "722"   , "1520"},        // 精英模式
		{"Mission4-4",    		 "0", 	"Mission2", "MapData18",  		 "4270",   "5555", "7200"  , "480" , "760"   , "1560"},        // 精英模式
		{"Mission4-5",  		 "0", 	"07", "MapData19",  		   "4412",   "5764", "7415"  , "480" , "760"   , "1590"},        // 精英模式
		{"Mission4-6",  		 "4", 	"05", "MapData20",				"4625",   "6030", "7800"  , "520" , "835"   , "1650"},  		//BOSS一
		{"Mission5-1",  		 "0", 	"03", "MapData21",  		   "5560",   "7228", "9340"  , "765" , "1235"   , "2452"},        // 地狱模式
		{"Mission5-2",  		 "0", 	"06", "MapData22",  		   "5950",   "7735", "10025"  , "790" , "1260"   , "2525"},        // 地狱模式
		{"Mission5-3",  		 "0", 	"09", "MapData23",    		   "6040",   "7852", "10212"  , "825" , "1335"   , "2656"},        // 地狱模式
		{"Mission5-4",    		 "0", 	"08", "MapData24",  		   "6250",   "8125", "10500"  , "875" , "1440"   , "2804"},        // 地狱模式
		{"Mission5-5",  		 "2", 	"04", "MapData24(mission)",   "23500",   "30550",  "39625"  , "800" , "1200"   , "2560"},        // 地狱模式
		{"Mission5-6",  		 "4", 	"10", "MapData25",  		      "6514",   "8460", "11096"  , "930" , "1480"   , "2970"}, 	  // 地狱模式BOSS一
		{"Mission6-1",   "0", 	 "14", "MapData26",   "6750",   "8750", "11425"  , "900" , "1475"   , "2880"}, 	  // 任务6-1
		{"Mission6-2",   "0", 	 "04", "MapData27",   "7012",   "9100", "11850"  , "1025" , "1600"   , "3220"}, 	  // 任务6-2
		{"Mission6-3",   "0", 	 "13", "MapData28",   "7480",   "9720", "12230"  , "1250" , "2050"   , "3550"}, 	  // 任务6-3
		{"Mission6-4",   "0", 	 "12", "MapData29",   "7750",   "10015", "13065"  , "1475" , "2355"   , "3700"}, 	  // 任务6-4
		{"Mission6-5",   "4", 	 "15", "MapData30",   "8250",   "17554", "13940"  , "2000" , "3200"   , "4000"} 	  // 地狱模式BOSS三
	};

    /// <summary>
    /// There are six rising thresholds, one per map area, with the same count as the rows of
    /// chapterData. The first is 0, so the first area needs no stars.
    /// </summary>
    public static int[] mapUnlockStarCount = { 0, 25, 70, 135, 200, 270 };  //  解锁地图区域的星星数目
    
    /// <summary>
    /// Two rows of three columns, where column n belongs to expCardName[n]. For example, the
    /// largest card holds 5000 in the first row and 500 in the second.
    /// </summary>
    public static int[][] expCardData = new int[][]{
        new int[]{ 1000, 2000, 5000 },           // "经验卡(s)   经验值"
        new int[]{ 100, 200, 500 }               // "经验卡(s)   获得金钱数"
    };

    /// <summary>
    /// There are 36 rows of three ints, labeled Lv2 to Lv36 in their comments, plus all-zero rows
    /// where a fixed part quality reward applies. These zero rows sit at positions 0, 4, 9, 16, 20
    /// and 29. Moving a row shifts every later level.
    /// </summary>
    public static int[,] expCardRewards = new int[,]{
        {0, 0, 0},                              // 固定零件品质奖励         
        {1, 2, 1},                              //Lv2
        {2, 2, 1},                              //Lv3    经验卡(草色)
        {2, 2, 1},                              //Lv4
        {0, 0, 0},                              // 固定零件品质奖励      
        {2, 2, 1},                              //Lv6
        {3, 3, 2},                              //Lv7
        {2, 2, 1},                              //Lv8     经验卡(青色)
        {2, 2, 1},                              //Lv9
        {0, 0, 0},                              // 固定零件品质奖励        
        {2, 2, 1},                              //Lv11
        {2, 2, 1},                              //Lv12
        {3, 3, 2},                              //Lv13    经验卡(蓝色)
        {3, 3, 2},                              //Lv14
        {3, 3, 2},                              //Lv15
        {3, 3, 2},                              //Lv16    经验卡(紫色)
        {0, 0, 0},                              // 固定零件品质奖励
        {3, 3, 2},                              //Lv18    经验卡(紫色)
        {5, 4, 3},                              //Lv19    经验卡(金色)
        {4, 3, 3},                              //Lv20
        {0, 0, 0},                              // 固定零件品质奖励
        {4, 3, 3},                              //Lv22
        {4, 3, 3},                              //Lv23
        {4, 3, 3},                              //Lv24
        {5, 4, 4},                              //Lv25
        {5, 4, 3},                              //Lv26
        {5, 4, 3},                              //Lv27
        {5, 4, 3},                              //Lv28
        {5, 4, 3},                              //Lv29
        {0, 0, 0},                              // 固定零件品质奖励
        {8, 5, 4},                              //Lv31
        {5, 4, 3},                              //Lv32
        {5, 4, 3},                              //Lv33
        {5, 4, 3},                              //Lv34
        {5, 4, 3},                              //Lv35
        {10, 7, 5},                              //Lv36
    };    // 卡片装备后升级奖励系数

	/// <summary>
	/// The table is three by three by three. The first index is the equipment kind, the second is
	/// part quality (PART_QUALITY_0 to 2), and the third is the part (PART_COUNT is 3). For
	/// example, [1, 2, 0] is "Special Helmet".
	/// </summary>
	public static string[,,] upgradeParts = new string[,,]{
        {
            {"Metal barrel",        "Metal gun barrel ",       "Metal Clip"},
            {"Quality barrel",      "Quality gun barrel",      "Quality Clip"},            // 白色品质
            {"Alloy barrel","Alloy gun barrel","Alloy Clip"}
        },              // 枪械升级显示零件
        {
            {"Normal Helmet",       "Normal Armor",         "Normal Boots"},                //铜质
            {"Quality Helmet",      "Quality Armor",        "Quality Boots"},               // 银质
            {"Special Helmet",     "Special Armor",       "Special Boots"}                 // 金质
        },              // 护盾升级显示零件
        {
            {"铜质肩章",    "铜质勋章",     "铜质臂章"},
            {"银质肩章",    "银质勋章",     "银质臂章"},            // 草绿色品质
            {"金质肩章",     "金质勋章",    "金质臂章"}
        }               // 头盔升级显示零件
    };

    /// <summary>
    /// There are 36 rows of three columns, one column per difficulty, and row 0 is all zeros. In
    /// many rows, such as {200, 300, 500}, the second and third columns are 1.5 and 2.5 times the
    /// first, but some rows are rounded or set by hand.
    /// </summary>
    public static int[,] levelCoinReward = new int[,]{
        {0,0,0},
        {200, 300, 500},
        {200, 300, 500},
        {200, 300, 500},
        {100,150,250},
        {200, 300, 500},
        {500, 750, 1250},
        {350,525,875},
        {350,525,875},
        {180,260,440},
        {350,525,875},
        {350,525,875},
        {800, 1200, 2000},
        {500, 750, 1250},
        {500, 750, 1250},
        {500, 750, 1250},
        {250,380,630},
        {500, 750, 1250},
        {1250, 1875, 3125},
        {750,1125,1875},
        {380,570,950},
        {750,1125,1875},
        {750,1125,1875},
        {750,1125,1875},
        {1700,2550,4250},
        {850,1275,2125},
        {850,1275,2125},
        {850,1275,2125},
        {850,1275,2125},
        {430,650,1100},
        {2000,3000,5000},
        {1050,1575,2625},
        {1050,1575,2625},
        {1050,1575,2625},
        {1050,1575,2625},
        {2550,3825,6375}
    };

    /// <summary>
    /// This table has the same shape as levelCoinReward: 36 rows of three columns, with an all-zero
    /// row 0. Both tables must keep the same row order.
    /// </summary>
    public static int[,] levelFirst3StarsGemReward = new int[,]{
        {0, 0, 0},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {2, 5, 7},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {2, 5, 7},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {0, 2, 4},
        {5, 5, 7},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {5, 8, 10},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {0, 3, 5},
        {10, 8, 10},
        {0, 2, 5},
        {0, 2, 5},
        {0, 2, 5},
        {0, 2, 5},
        {10, 15, 20},
    };

    /// <summary>
    /// There are 15 rows, parallel to missionInfo, missionTitle and missionReward. Each row here
    /// has the same length as its missionInfo row, so target n of a mission matches description n.
    /// For example, row 9 has four targets and four headshot texts.
    /// </summary>
    public static int[][] missionTargetCount = new int[][]{
        new int[] { 1, 2, 3 },                      // 每日任务，战役模式中取得多少场胜利
        new int[] { 10, 20, 30, 40, 50 },           // 每日任务，无尽之路消灭多少敌人
        new int[] { 1 },                            // 每日任务，升级1次武器
        new int[] { 1 },                            // 每日任务，升级1次护甲
        new int[] { 1 },                            // 每日任务，购买1次砖石
        new int[] { 1, 3, 5 },                      // 每日任务，购买多少个手雷
        new int[] { 1, 3, 5 },                      // 每日任务，购买多少个药包
        new int[] { 1, 3, 5 },                      // 每日任务，购买多少个爆兵
        new int[] { 1 },                            // 每日任务，获得1把新武器
        new int[] { 10, 15, 25, 50 },           // 每日任务，爆头多少个敌人
        new int[] { 3, 5, 10 },                     // 每日任务，使用多少手雷
        new int[] { 1 },                            // 每日任务，战斗中急救1次
        new int[] { 1, 3, 5 },                      // 每日任务，使用多少爆兵
        new int[] { 1, 3, 5 },                      // 每日任务，使用多少药包
         new int[] { 1 },                      // 武器进阶1次
    };

    /// <summary>
    /// There are 15 rows, parallel to missionTargetCount. Each description repeats its target
    /// number as literal text, so changing a count needs the matching string changed too.
    /// </summary>
    public static string[][] missionInfo = new string[][] { 
        new string[] { "Get 1 victory in the Campaign mode", "Get 2 victory in the Campaign mode", "Get 3 victory in the Campaign mode" },
        new string[] { "Kill 10 enemies in the survival mode", "Kill 20 enemies in the survivalmode", "Kill 30 enemies in the survival mode", "Kill 40 enemies in the survival mode", "Kill 50 enemies in the survival mode" },
        new string[] { "Upgrade 1 weapon" },
        new string[] { "Upgrade 1 body armor" },
        new string[] { "Buy the biamond" },
        new string[] { "Get 1 Grenade", "Get 3 Grenade", "Get 5 Grenade" },
        new string[] { "Get 1 Medical kit", "Get 3 Medical kit", "Get 5 Medical kit" },
        new string[] { "Get 1 Bombardment", "Get 3 Bombardment", "Get 5 Bombardment" },
        new string[] { "Get a new weapon" },
        new string[] { "10 headshot", "15 headshot", "25 headshot", "50 headshot" },
        new string[] { "Use 3 Grenade", "Use 5 Grenade", "Use 10 Grenade" },
        new string[] { "Emergency treatment in the battle" },
        new string[] { "Use 1 Bombardment", "Use 3 Bombardment", "Use 5 Bombardment" },
        new string[] { "Use 1 Medical kit", "Use 3 Medical kit", "Use 5 Medical kit" },
        new string[] { "Advance a weapon" }
    };  // 完成任务的信息描述

    /// <summary>
    /// There are 15 titles, one per mission row, in the same order as missionInfo.
    /// </summary>
    public static string[] missionTitle = new string[] { 
        "Winner", "Crazy Killer","Weapon+" ,"Armor+", "Beauty diamond", "Give me more", "Save your life", "Air support", "Nice gun", "Good shoot", "Look out", "Never give up", "Boom", "I'm fine", "Change color"
    };                      // 任务标题汇总集合

    /// <summary>
    /// There are 15 rows, parallel to the other mission arrays. Each row alternates a reward type
    /// name from MissionRewardType and an amount, so it has two or four entries. For example, row 0
    /// means 200 of Coin and 2 of Gem.
    /// </summary>
    public static string[][] missionReward = new string[][]{
        new string[]{ MissionRewardType.Coin.ToString(), "200", MissionRewardType.Gem.ToString(), "2" },
        new string[]{ MissionRewardType.Coin.ToString(), "200", MissionRewardType.Gem.ToString(), "2" },
        new string[]{ MissionRewardType.Coin.ToString(), "150" },
        new string[]{ MissionRewardType.Coin.ToString(), "150" },
        new string[]{ MissionRewardType.Coin.ToString(), "500" },
        new string[]{ MissionRewardType.Coin.ToString(), "100" , MissionRewardType.Gem.ToString(), "2" },
        new string[]{ MissionRewardType.Coin.ToString(), "150" , MissionRewardType.Gem.ToString(), "2" },
        new string[]{ MissionRewardType.Coin.ToString(), "200", MissionRewardType.Gem.ToString(), "2"},
        new string[]{ MissionRewardType.Gem.ToString(), "5"},
        new string[]{ MissionRewardType.Coin.ToString(), "300"},
        new string[]{ MissionRewardType.Coin.ToString(), "150" , MissionRewardType.Gem.ToString(), "2"},
        new string[]{ MissionRewardType.Coin.ToString(), "200"},
        new string[]{ MissionRewardType.Coin.ToString(), "100" , MissionRewardType.Gem.ToString(), "3"},
        new string[]{ MissionRewardType.Coin.ToString(), "200", MissionRewardType.Gem.ToString(), "2"},
        new string[]{ MissionRewardType.Coin.ToString(), "500", MissionRewardType.Gem.ToString(), "5"},
    };            // 每个任务对应的奖励描述

	/// <summary>
	/// There are four names, matching the four PK_SCORE floors by position, lowest first.
	/// </summary>
	public static string[] PKLevelNames = new string[]{
		"Copper Group","Silver Group","Gold Group","Master Group"
		};

	/// <summary>
	/// There are six rows of five strings. The first column is a row index into props (2 for
	/// grenade, 0 for medical kit, 1 for bombardment), followed by a quantity and a price.
	/// Single-unit prices match the props table, while the five-pack of grenades costs 500 rather
	/// than 5 × 115 = 575.
	/// </summary>
	public static string[,] buyPropData = new string[,]{
        {"2", "1", "115", "2", "Prop_Grenade_1"},                 // 手雷：道具索引，购买数量，花费砖石数，…，预设名字
		{"2", "5", "500", "2", "Prop_Grenade_5"},
        {"0", "1", "115", "2", "Prop_Blood_1"},                 // 药包：道具索引，购买数量，花费砖石数，…，预设名字
		{"0", "5", "500", "2", "Prop_Blood_5"},  
        {"1", "1", "275", "2", "Prop_Support_1"},                 // 爆兵：道具索引，购买数量，花费砖石数，…，预设名字
        {"1", "3", "800", "2", "Prop_Support_3"}
	};

    /// <summary>
    /// There are three rows of two strings. The second column repeats BOX_WEAPON_DAY,
    /// BOX_SUPPORT_DAY and BOX_ARMOR_DAY (2, 4, 6) as literals, in that order.
    /// </summary>
    public static string[,] boxGiftData = new string[,]{
        {"5", "2"},//霰弹枪
        {"4", "4"},//支援武器
        {"6", "6"}//防弹衣
    };
    #endregion
}
