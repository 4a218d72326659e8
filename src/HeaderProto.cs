/*
 * Names the integer values used for skill effect and skill info parameter slots, skill targets,
 * skill shapes and their bit flags, skill trigger timing, special item IDs, summon object
 * parameter slots, and state codes for level battles, mail, name colors, PvP points, abyss events,
 * world bosses and role property sources. The enums carry no logic. A member without an
 * initializer takes the previous member's value plus one, starting at 0. Member order is therefore
 * part of each value: inserting or moving a member shifts every value after it.
 */
using UnityEngine;

public partial class HeaderProto
{
    /// <summary>技能效果参数定义类（也符合BaseType中参数格式定义）</summary>
    public enum ESkillEffectPro
    {
        /// <summary>
        /// Slots run from 0 for HitCondition to 10 for OperationData1, so Probability is slot 6,
        /// OperationID is slot 8 and OperationData is slot 9.
        /// </summary>
        SKILL_EFFECT_PRO_HitCondition,		    // 命中目标条件（-1:自身受击 0:普通伤害 1:控制 2:治疗 3:减益 4:增益）
        SKILL_EFFECT_PRO_MonsterBodyTypeFlag,	// 伤害对目标体型的判断 
        SKILL_EFFECT_PRO_SelfCheckType,			// 释放者条件类型（需要SKILL_BUFF_CONDITION_TYPE）
        SKILL_EFFECT_PRO_SelfBuffID,				// 释放者条件（STrpgBuffType）
        SKILL_EFFECT_PRO_TgtCheckType,			// 目标获得条件类型（需要SKILL_BUFF_CONDITION_TYPE）
        SKILL_EFFECT_PRO_TgtBuffID,				// 目标获得条件（STrpgBuffType）
        SKILL_EFFECT_PRO_Probability,				// 概率（万分比）
        SKILL_EFFECT_PRO_Flag,				    // 标志位（主动，被动）
        SKILL_EFFECT_PRO_OperationID,				// 技能效果类型
        SKILL_EFFECT_PRO_OperationData,			// 技能效果参数																// 伤害比例/怪物休息时间/槽内容（和技能效果类型有关）
        SKILL_EFFECT_PRO_OperationData1			// 伤害比例/怪物休息时间/槽内容（和技能效果类型有关）
    };

    /// <summary>技能使用目标类型</summary>
    public enum ESkillObjType
    {
        /// <summary>
        /// Values run from 0 to 7 in the order listed, and SKILL_OBJ_MAX equals 8, the number of
        /// target types before it.
        /// </summary>
        SKILL_OBJ_SELF,						    // 自身
        SKILL_OBJ_TEAM,						    // 队友
        SKILL_OBJ_TEAM_EXCLOUD_SELF,			// 队友（排除自己）
        SKILL_OBJ_FRIENDLY_ROLE,				// 己方角色
        SKILL_OBJ_FRIENDLY,						// 己方
        SKILL_OBJ_ENEMY,						// 敌方
        SKILL_OBJ_ALL,						    // 所有
        SKILL_OBJ_ALL_EXCLOUD_SELF,				// 所有（排除自己）
        SKILL_OBJ_MAX
    };
    /// <summary>技能定位类型（PSkillType参数）</summary>
    public enum ESkillShape
    {
        /// <summary>
        /// The nine shapes take indices 0 to 8, and SKILL_SHAPE_MAX equals 9.
        /// </summary>
        SKILL_SHAPE_ZHANQIE,
        SKILL_SHAPE_SHOUHU,
        SKILL_SHAPE_HUIFU,
        SKILL_SHAPE_POHUAI,
        SKILL_SHAPE_MOFA,
        SKILL_SHAPE_AOSHU,
        SKILL_SHAPE_JIQIAO,
        SKILL_SHAPE_XUNJIE,
        SKILL_SHAPE_SHENSHENG,
        SKILL_SHAPE_MAX,
        /// <summary>
        /// Each flag is the bit at its shape's index, for example SKILL_SHAPE_FLAG_MOFA is 1
        /// &lt;&lt; 4 = 16. Several shapes can be combined with | and tested with &amp;, while
        /// SKILL_SHAPE_MAX is a count and not a flag.
        /// </summary>
        SKILL_SHAPE_FLAG_ZHANQIE = (1 << SKILL_SHAPE_ZHANQIE),
        SKILL_SHAPE_FLAG_SHOUHU = (1 << SKILL_SHAPE_SHOUHU),
        SKILL_SHAPE_FLAG_HUIFU = (1 << SKILL_SHAPE_HUIFU),
        SKILL_SHAPE_FLAG_POHUAI = (1 << SKILL_SHAPE_POHUAI),
        SKILL_SHAPE_FLAG_MOFA = (1 << SKILL_SHAPE_MOFA),
        SKILL_SHAPE_FLAG_AOSHU = (1 << SKILL_SHAPE_AOSHU),
        SKILL_SHAPE_FLAG_JIQIAO = (1 << SKILL_SHAPE_JIQIAO),
        SKILL_SHAPE_FLAG_XUNJIE = (1 << SKILL_SHAPE_XUNJIE),
        SKILL_SHAPE_FLAG_SHENSHENG = (1 << SKILL_SHAPE_SHENSHENG)
    };
    /// <summary>技能信息参数定义类（也符合BaseType中参数格式定义）</summary>
    public enum ESkillInfoPro
    {
        /// <summary>
        /// This is the only member, with value 0.
        /// </summary>
        SKILL_INFO_PRO_Cooldown,			    //冷却时间
    };
    /// <summary>技能触发类型（SKILL_TIMING_CONDITION_TYPE）</summary>
    public enum ESkillTimingConditionType
    {
        /// <summary>
        /// START is 0, END is 1 and HIT is 2.
        /// </summary>
        SKILL_TIMING_CONDITION_TYPE_START,			//起始阶段
        SKILL_TIMING_CONDITION_TYPE_END,				//结束阶段
        SKILL_TIMING_CONDITION_TYPE_HIT					//伤害阶段
    };
    // 查阅 item.xml 表, 此处为部分特殊的item ID 定义
    public enum ESpecialItemID
    {
        /// <summary>
        /// nonMoney is pinned to 1, so nonCash is 2 and cash is 3, and each must match its ID in
        /// the item table.
        /// </summary>
        SPECIALITEMID_nonMoney = 1, // 绑定钻石
        SPECIALITEMID_nonCash, // 绑定通宝
        SPECIALITEMID_cash // 通宝
    }
    public enum ESummonObjectPro
    {
        /// <summary>
        /// Slots run from 0 to 30 in the order listed, and Skilleffect0 through Skilleffect7 take
        /// 21 through 28, so Skilleffect3 is 24.
        /// </summary>
        SUMMONOBJECT_PRO_TargetType,
        SUMMONOBJECT_PRO_HitPer,
        SUMMONOBJECT_PRO_CriticalPer,
        SUMMONOBJECT_PRO_CriticalDmgPer,
        SUMMONOBJECT_PRO_AoeAimNum,
        SUMMONOBJECT_PRO_Mode,
        SUMMONOBJECT_PRO_PeriodTime,
        SUMMONOBJECT_PRO_Count,
        SUMMONOBJECT_PRO_AoeArea,
        SUMMONOBJECT_PRO_AoeAreaType,
        SUMMONOBJECT_PRO_AoeAreaData,
        SUMMONOBJECT_PRO_IgnoreDef,
        SUMMONOBJECT_PRO_IgnoreDefendAmount,
        SUMMONOBJECT_PRO_DamagePer,
        SUMMONOBJECT_PRO_BodyType_Small,
        SUMMONOBJECT_PRO_BodyType_Middle,
        SUMMONOBJECT_PRO_BodyType_Big,
        SUMMONOBJECT_PRO_BodyType_Boss,
        SUMMONOBJECT_PRO_SkillEffect,
        SUMMONOBJECT_PRO_Dmg,
        SUMMONOBJECT_PRO_AtkPowerPer,
        SUMMONOBJECT_PRO_Skilleffect0,
        SUMMONOBJECT_PRO_Skilleffect1,
        SUMMONOBJECT_PRO_Skilleffect2,
        SUMMONOBJECT_PRO_Skilleffect3,
        SUMMONOBJECT_PRO_Skilleffect4,
        SUMMONOBJECT_PRO_Skilleffect5,
        SUMMONOBJECT_PRO_Skilleffect6,
        SUMMONOBJECT_PRO_Skilleffect7,
        SUMMONOBJECT_PRO_MoveSpeed,
        SUMMONOBJECT_PRO_LifeTime,
    };
    // 传送方式
    public enum ETeleportType
    {
        TELEPORT_TYPE_KNOCK,	// 击退
        TELEPORT_TYPE_DRAG = 0,		// 拉入
    }
    public enum LEVEL_BATTLE_TYPE
    {
        /// <summary>
        /// Values run from 0 for NORMAL to 5 for FIRE_GRAGON.
        /// </summary>
        LEVEL_BATTLE_TYPE_NORMAL,   //普通关卡
        LEVEL_BATTLE_TYPE_ABYSS,    //深渊地宫关卡
        LEVEL_BATTLE_TYPE_WORLD_BOSS,   //世界boss
        LEVEL_BATTLE_TYPE_PET_TRAIN,    //宠物训练
        LEVEL_BATTLE_TYPE_MONEY_DUNGEONS,   //金币副本
        LEVEL_BATTLE_TYPE_FIRE_GRAGON   //火龙副本
    }

    public enum MAIL_TYPE
    {
        mail_type_system,   //系统邮件
        mail_type_user,     //玩家之间
        mail_type_friend,   //好友之间
    }

    public enum MILITARY_NAME_COLOR_TYPE
    {
        /// <summary>
        /// Colors run from 0 for white to 4 for orange.
        /// </summary>
        MILITARY_NAME_COLOR_WHITE,  //白色
        MILITARY_NAME_COLOR_GREEN,  //绿色
        MILITARY_NAME_COLOR_BLUE,   //蓝色
        MILITARY_NAME_COLOR_PURPLE,    //紫色
        MILITARY_NAME_COLOR_ORANGE,    //橙色
    }

    public enum PVP_GET_POINTS_TYPE
    {
        PVP_GET_POINTS_TYPE_NORMAL,     //普通
        PVP_GET_POINTS_TYPE_LARGE,      //很大
        PVP_GET_POINTS_TYPE_SUPER       //超乎想象
    }
    public enum RS_ACTIVITY_ABYSS_STATE_TYPE
    {
        RS_ACTIVITY_ABYSS_STATE_NULL,       //不存在
        RS_ACTIVITY_ABYSS_STATE_TRIGGER,    //未进入
        RS_ACTIVITY_ABYSS_STATE_TRIGGER_OVER = 1,    //已经触发
        RS_ACTIVITY_ABYSS_STATE_OPEN,        //秘境开启
        RS_ACTIVITY_ABYSS_STATE_KILLED,      //秘境击杀boss
        RS_ACTIVITY_ABYSS_STATE_RUN,        //秘境消失
    }
    public enum WORLD_BOSS_STATUS_TYPE
    {
        /// <summary>
        /// States run from 0 for NORMAL to 6 for END.
        /// </summary>
        WORLD_BOSS_STATUS_TYPE_NORMAL,//正常
        WORLD_BOSS_STATUS_TYPE_PREPARE,//准备期
        WORLD_BOSS_STATUS_TYPE_BEGIN,//已开战
        WORLD_BOSS_STATUS_TYPE_RUN,//逃跑
        WORLD_BOSS_STATUS_TYPE_KILLED,//被杀死
        WORLD_BOSS_STATUS_TYPE_CALC,//伤害值结算中
        WORLD_BOSS_STATUS_TYPE_END,//结算结束
    }
    public enum RS_ROLE_PROERTY_TYPE
    {
        /// <summary>
        /// Values run from 0 to 4 in the order listed.
        /// </summary>
        RS_ROLE_PROPERTY_NULL,//未知属性
        RS_ROLE_PROPERTY_BASE,//基础属性
        RS_ROLE_PROPERTY_PET,//宠物属性
        RS_ROLE_PROPERTY_EQUIP,//装备属性
        RS_ROLE_PROPERTY_ONLINE,//在线属性（掌握、神技、勇魂、走行、临阵、界限、军阶，增量属性按军阶计算不用单独加）
    }
}
