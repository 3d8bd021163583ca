using UnityEngine;
//发送协议ID
public class MSG_GAME
{
    #region 请求登录/创建角色协议

    /// <summary>
    /// 请求登陆游戏服
    /// </summary>
    public const short MSG_C2S_LOGIN = 21000;
    /// <summary>
    /// 请求登陆游戏服返回
    /// </summary>
    public const short MSG_S2C_LOGIN_RET = 21001;

    #endregion

    #region 请求匹配协议
    /// <summary>
    /// 开始匹配
    /// </summary>
    public const short MSG_C2S_START_MATCHING = 1000;
    /// <summary>
    /// 匹配返回
    /// </summary>
    public const short MSG_S2C_START_MATCHING_RET = 1001;

    /// <summary>
    /// 匹配成功
    /// </summary>
    public const short MSG_S2C_MACTING_SUC = 1002;

    /// <summary>
    /// 取消匹配
    /// </summary>
    public const short MSG_C2S_CANCEL_MATCH = 1003;

    /// <summary>
    /// 取消匹配返回
    /// </summary>
    public const short MSG_S2C_CANCEL_MATCH_RET = 1004;
    /// <summary>
    /// 队长匹配
    /// </summary>
    public const short MSG_C2S_CAPTAIN_MATCHING = 1005;
    /// <summary>
    /// 队员匹配
    /// </summary>
    public const short MSG_C2S_MEMBER_MATCHING = 1006;
    #endregion

    #region 请求房间相关

    /// <summary>
    ///  请求准备
    /// </summary>
    public const short MSG_C2S_ENTER_READY = 2003;
    /// <summary>
    ///  请求准备返回
    /// </summary>
    public const short MSG_S2C_ENTER_READY_RET = 2004;
    /// <summary>
    ///  发送棋盘信息
    /// </summary>
    public const short MSG_S2C_ROOM_INFO = 2019;
    /// <summary>
    ///  广播玩家加入游戏
    /// </summary>
    public const short MSG_S2C_BROAD_USER_INTO = 2020;
    /// <summary>
    ///  广播玩家离开游戏
    /// </summary>
    public const short MSG_S2C_USER_LEAVE = 2021;
    /// <summary>
    ///  请求离开房间
    /// </summary>
    public const short MSG_C2S_LEAVE_GAME = 2024;

    /// <summary>
    ///  请求创建怪物
    /// </summary>
    public const short MSG_S2C_BROAD_MONSTER_CREATE_CHANGE = 4003;
    /// <summary>
    ///  测试怪物创建
    /// </summary>
    public const short MSG_C2S_MONSTER_TEST = 2026;


    /// <summary>
    ///  同步用户信息请求
    /// </summary>
    public const short MSG_C2S_SYNS = 2027;
    /// <summary>
    ///  同步用户返回
    /// </summary>
    public const short MSG_S2C_SYNS_RET = 2028;
    /// <summary>
    /// 进入房间
    /// </summary>
    public const short MSG_C2S_INTO_ROOM = 1005;

    #endregion

    #region 系统相关

    /// <summary>
    ///  心跳
    /// </summary>
    public const short MSG_C2S_SYSTEM_HEARTBEAT = 4007;
    ///// <summary>
    /////  心跳返回
    ///// </summary>
    public const short MSG_S2C_SYSTEM_HEARTBEAT = 4008;

    #endregion

    #region 游戏主要系统相关

    /// <summary>
    /// 广播杀死玩家
    /// </summary>
    public const short MSG_S2C_BROAD_KILL_USER = 4001;
    /// <summary>
    /// 玩家游戏结束退出
    /// </summary>
    public const short MSG_S2C_UKUSER_GAME_OVER = 4006;

    /// <summary>
    /// 广播掉落装备
    /// </summary>
    public const short MSG_BROAD_DROP_ITEM = 4002;
    /// <summary>
    /// 拾取物品
    /// </summary>
    public const short MSG_C2S_PICKUP_DROPITEM = 4004;

    /// <summary>
    /// 拾取物品返回
    /// </summary>
    public const short MSG_S2C_PICKIP_DROPITEM_RET = 4005;

    /// <summary>
    ///  玩家在游戏过程中退出
    /// </summary>
    public const short MSG_C2S_UK_LEAVE = 4009;
    /// <summary>
    /// 玩家进入地图完成
    /// </summary>
    public const short MSG_C2S_ENTER_MAP_SUC = 4012;

    #endregion

    #region buff
    /// <summary>
    /// 广播生命值 改变
    /// </summary>
    public const short MSG_S2C_BROAD_HP_CHANGE = 4014;
    #endregion
}
