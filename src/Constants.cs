using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 怪物动作类型(和动作名对应)
/// </summary>
public enum AnimationStatus
{
    /// <summary>
    /// Every value is explicit, so members can be reordered freely; a new state takes the next
    /// unused number, 32, and old numbers are not reused.
    /// </summary>
    Stand_Idle = 0,         //站立-待机
    Stand_Move = 1,         //站立-移动
    Stand_Shoot = 2,        //站立-射击
    Stand_Grenade = 3,      //站立-手雷
    Stand_Died_Forward = 4, //站立-死亡-往前倒
    Stand_Died_Backward = 5,//站立-死亡-往后倒
    Stand_Hide_Right = 6,   //站立-躲藏-右
    Stand_Show_Right = 7,   //站立-现身-右
    Stand_Hide_Left = 8,    //站立-躲藏-左
    Stand_Show_Left = 9,    //站立-现身-左
    Stand_To_Squat = 10,    //站立-转蹲下

    Squat_Idle = 11,    //蹲下-待机
    Squat_Reload = 12,  //蹲下-换弹
    Squat_Shoot = 13,   //蹲下-射击
    Squat_Grenade = 14, //蹲下-手雷
    Died_General = 15,  //死亡-一般
    Died_HeadShot = 16, //死亡-爆头
    Squat_Hide_Left = 17,   //蹲下-躲藏-左
    Squat_Return_Left = 18, //蹲下-返回-左
    Squat_Hide_Right = 19,  //蹲下-躲藏-右
    Squat_Return_Right = 20,    //蹲下-返回-右
    Squat_To_Stand = 21,    //蹲下-转站立
    Stand_Move_Shot = 22,   //站立-边走边射
    
    Walk_Weapon = 23,   //持械-行走
    Walk_General = 24,  //空手-行走

    Stand_Patrol = 25,  //站立-巡逻
    Show = 26, //现身
    Stand_Reload = 27, //站立-瞄准-换弹

    Died_Left_General = 28,
    Died_Left_HeadShot = 29,
    Died_Right_General = 30,
    Died_Right_HeadShot = 31,
}

public enum ArmorType
{
    Armor0_PuTong = 0,     //普通装甲
    Armor1_JingYong,       //精英装甲
    Armor2_JunYong,        //军用装甲
    Armor3_JiaGu,          //加固装甲
    Armor4_FuHe,           //复合装甲

    /// <summary>
    /// Length is not a tier but the count of tiers before it, 5 here; new tiers go above it so it
    /// stays equal to the count.
    /// </summary>
    Length
}

// 按钮事件类型
public enum ButtonEventType
{
    /// <summary>
    /// Values are implicit from 0, so inserting anywhere but the end shifts every later value;
    /// Main_Exp is 24.
    /// </summary>
    Init_Any,
    Main_General,       //主界面-普通模式
    Main_Endless,       //主界面-无尽模式
    Main_PVP,
    Main_Mission,
    Main_Upgrade,
    Main_Equipment,     //装备
    Main_Shop,          //商店
    Main_Gem,           //宝石
    Main_Set,           //设置
    Main_Gift,          //礼包
    Main_SaleCurrency,  //礼包-金钱
    Main_SaleProp,      //礼包-道具
    Main_SaleWeapon,    //礼包-武器
    Main_SaleLimit,     //礼包-限购
    Main_SaleFirst,     //礼包-首次登陆
    Map_Play,           //普通模式-地图界面-开始游戏
    Endless_Play,       //无尽模式-开始游戏
    PK_Play,            //PK模式-开始游戏
    Ready_Play,         //开始游戏界面
    Register_Accept,    //报名-确认
    Register_Cancel,    //报名-取消
    Revive_Accept,      //复活确认
    Revive_Cancel,      //复活取消
    Main_Exp,           //主界面-获得经验
}
