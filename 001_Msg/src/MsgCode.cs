/*
 * Declares the protocol's message codes as short constants on MsgCode and turns any code into a
 * Chinese label through the static GetInfo. Many requests have a twin of equal size and opposite
 * sign, such as CS_LOGIN 256 and SC_LOGIN -256. Some negative codes have no positive twin, and
 * some twins carry unrelated names. GetInfo runs eleven switch statements in a row on the same int
 * and returns from the first case that matches. Only the last switch has a default, so a code that
 * no case names gets the unknown label. GetInfo reads nothing but its argument and compile-time
 * constants.
 */
using System;
/// <summary>
/// 操作码
/// </summary>

public class MsgCode
{
    /// <summary>
    /// SC_ERROR -2457 and C_LOG 2457 have the same size and opposite signs. Both are labeled in the
    /// final switch of GetInfo, with unrelated texts, so negating a code can land on a constant of
    /// another feature.
    /// </summary>
    public const short SC_ERROR = -2457;
    /// <summary>
    /// GetInfo labels 153 as a heartbeat packet (心跳包) in its last switch, beside the GM pair 152
    /// and -152. No negative twin is declared.
    /// </summary>
    public const short C_IDLE = 153;
    public const short C_LOG = 2457;
    /// <summary>
    /// 4368 and -4368 pair up for the GET codes. The next value, 4369, is the SET code, for which
    /// no negative constant exists. GetInfo labels all three in its last switch.
    /// </summary>
    public const short CS_KV_GET = 4368;
    public const short SC_KV_GET = -4368;
    public const short CS_KV_SET = 4369;
    /// <summary>
    /// The login group follows the usual pattern: 256 with -256, 257 with -257 and 258 with -258.
    /// The reply for role creation is named S_CREATE_ROLE rather than SC_, so a search on the SC_
    /// prefix alone misses it.
    /// </summary>
    public const short CS_LOGIN = 256;
    public const short SC_LOGIN = -256;
    public const short CS_CREATE_ROLE = 257;
    public const short S_CREATE_ROLE = -257;
    public const short CS_RANDOM_NAME = 258;
    public const short SC_RANDOM_NAME = -258;
    /// <summary>
    /// CS_UPDATE_GUILDID has no negative twin. 344 and -344 share one label in GetInfo, and GetInfo
    /// calls both groups 引导 (guide).
    /// </summary>
    public const short CS_UPDATE_GUILDID = 343;
    public const short CS_GUILD_AWARD = 344;
    public const short SC_GUILD_AWARD = -344;
    public const short CS_SCENE_LOADED = 513;
    public const short SC_SCENE_LOADED = -513;
    /// <summary>
    /// Unlike most pairs, 519 and -519 get different labels in GetInfo: one for the request to
    /// teleport and one for the grant.
    /// </summary>
    public const short CS_SCENE_TRANSFER = 519;
    public const short SC_SCENE_TRANSFER = -519;
    /// <summary>
    /// Leaving an NPC through the server (Tool_Npc.ShowNUI with ui type 0). It has no reply code,
    /// and GetInfo does not label it.
    /// </summary>
    public const short CS_OUT_NPC = 520;
    /// <summary>
    /// From -529 to -535, the player enter, player leave and role state codes have no positive
    /// counterpart. Get-player-info pairs 533 with -533, and set-figure pairs 534 with -534.
    /// GetInfo labels the negative members in its sixth switch and the positive ones in its eighth.
    /// </summary>
    public const short S_SCENE_PLAYER_ENTER = -529;
    public const short S_SCENE_PLAYER_LEAVE = -530;
    public const short CS_GET_PLAYERINFO = 533;
    public const short SC_GET_PLAYERINFO = -533;
    public const short CS_SCENE_SET_FIGURE = 534;
    public const short S_SCENE_SET_FIGURE = -534;
    public const short S_SCENE_ROLE_STATE = -535;
    /// <summary>
    /// 352 and -352 share the revive label in GetInfo's second switch.
    /// </summary>
    public const short CS_PLAYER_RETURN = 352;
    public const short SC_PLAYER_RETURN = -352;
    /// <summary>
    /// All three camp battle codes are negative only: -2068, -2069 and -2070. GetInfo labels them
    /// as start, end by timeout counted as a loss, and early win.
    /// </summary>
    public const short S_CAMPBATTLE_START = -2068;
    public const short S_CAMPBATTLE_END = -2069;
    public const short S_CAMPBATTLE_WIN = -2070;
    /// <summary>
    /// Both creature move codes are positive only. The second name has a double underscore and must
    /// be spelled that way wherever it is referenced.
    /// </summary>
    public const short CS_SCENE_CREATURE_MOVING = 536;
    public const short CS_SCENE__CREATURE_MOVED = 537;
    /// <summary>
    /// CS_LOOT_CREATURES 353 pairs in value with SC_LOOG_CREATURES -353, and GetInfo labels both as
    /// 神兽抢夺.
    /// </summary>
    public const short CS_LOOT_CREATURES = 353;
    public const short SC_LOOG_CREATURES = -353;
    /// <summary>
    /// 2071 and -2071 carry the same text, but GetInfo matches them in different switches: -2071 in
    /// the third and 2071 in the seventh.
    /// </summary>
    public const short CS_CREATURE_POS = 2071;
    public const short SC_CREATURE_POS = -2071;
    /// <summary>
    /// Zone codes pair 514, 517 and 518 with their negatives. The moving and moved replies use the
    /// S_ prefix, not SC_.
    /// </summary>
    public const short CS_ZONE_INFO = 514;
    public const short SC_ZONE_INFO = -514;
    public const short CS_ZONE_MOVING = 517;
    public const short S_ZONE_MOVING = -517;
    public const short CS_ZONE_MOVED = 518;
    public const short S_ZONE_MOVED = -518;
    /// <summary>
    /// -544 has no positive twin and is labeled as a batched scene broadcast in GetInfo's last
    /// switch.
    /// </summary>
    public const short S_SCENE_BROAD_CAST = -544;
    /// <summary>
    /// Fight codes mostly lie between 768 and 823. Negating a request does not always give a
    /// constant of the same name: 769 pairs in value with S_FIGHT_ENTER, and 785 below pairs with
    /// S_FIGHT_MESSAGE.
    /// </summary>
    public const short CS_FIGHT_STRIKE = 769;
    public const short S_FIGHT_ENTER = -769;
    public const short CS_FIGHT_SLAY = 822;
    public const short SC_FIGHT_SLAY = -822;
    public const short CS_ENTER_NPC_FIGHT = 768;
    public const short CS_FIGHT_MOVE = 784;
    public const short CS_FIGHT_ATK = 785;
    public const short S_FIGHT_MESSAGE = -785;
    /// <summary>
    /// 800 has no negative twin. The turn and round codes -801 and -802 have no positive ones.
    /// GetInfo's last switch labels all three.
    /// </summary>
    public const short CS_FIGHT_TURN_FINISH = 800;
    public const short S_FIGHT_SET_TURN = -801;
    public const short S_FIGHT_FRESH_ROUND = -802;
    /// <summary>
    /// -819 has no positive twin and is labeled as fight settlement in GetInfo's ninth switch,
    /// inside its region for ladder battles.
    /// </summary>
    public const short S_FIGHT_BALANCE = -819;
    public const short CS_FIGHT_READY = 770;
    public const short S_FIGHT_READY = -770;
    /// <summary>
    /// 823 has no negative twin. GetInfo labels it as a countdown end in the ninth switch.
    /// </summary>
    public const short CS_FIGHT_TIMEOUT = 823;
    /// <summary>
    /// 771 and -771 get different labels. 771 is a request to change the auto-battle state, labeled
    /// in switch eight. -771 is the approval, labeled in switch ten.
    /// </summary>
    public const short CS_FIGHT_TRUSTEE = 771;
    public const short SC_FIGHT_TRUSTEE = -771;
    public const short CS_FIGHT_ESCAPE = 772;
    public const short CS_FIGHT_AI = 786;
    /// <summary>
    /// Secret codes run from 1361 to 1366. GetInfo stacks both signs of each pair onto a single
    /// return, so 1361 and -1361 give the same label. The formation codes -1365 and -1366 have no
    /// positive twin.
    /// </summary>
    public const short CS_SECRET_ENTER = 1361;
    public const short S_SECRET_ENTER = -1361;
    public const short CS_SECRET_EVENT_INFO = 1362;
    public const short SC_SECRET_EVENT_INFO = -1362;
    public const short CS_SECRET_HANDLE_EVENT = 1363;
    public const short SC_SECRET_HANDLE_EVENT = -1363;
    public const short CS_SECRET_LAVER = 1364;
    public const short S_SECRET_LAVER = -1364;
    public const short S_SECRET_FORMATION_INFO = -1365;
    public const short S_SECRET_FORMATION_CHANGE = -1366;
    /// <summary>
    /// CS_DUNGEON_CHAPTER_LIST 1537 pairs with SC_DUNGEON_LIST -1537. Both are labeled 获取副本章节信息.
    /// The negative dungeon codes are matched in GetInfo's fifth switch and the positive ones in
    /// its sixth, with identical texts.
    /// </summary>
    public const short CS_DUNGEON_CHAPTER_LIST = 1537;
    public const short SC_DUNGEON_LIST = -1537;
    public const short CS_DUNGEON_AREA_ENTER = 1538;
    public const short SC_DUNGEON_AREA_ENTER = -1538;
    public const short CS_DUNGEON_AREA_LEAVE = 1540;
    public const short SC_DUNGEON_AREA_LEAVE = -1540;
    public const short CS_DUNGEON_OPEN_BOX = 1541;
    public const short SC_DUNGEON_OPEN_BOX = -1541;
    /// <summary>
    /// The pay-count pair 1543 is declared ahead of the auto pair 1542, so value order and
    /// declaration order differ here.
    /// </summary>
    public const short CS_DUPLICATE_PAY_COUNT = 1543;
    public const short SC_DUPLICATE_PAY_COUNT = -1543;
    public const short CS_DUNGEON_AREA_AUTO = 1542;
    public const short SC_DUNGEON_AREA_AUTO = -1542;
    /// <summary>
    /// Item codes 1025 to 1027 pair with their negatives, and GetInfo labels both signs in its
    /// tenth switch.
    /// </summary>
    public const short CS_ITEM_PACK = 1025;
    public const short SC_ITEM_PACK = -1025;
    public const short CS_ITEM_USE = 1026;
    public const short SC_ITEM_USE = -1026;
    public const short CS_ITEM_COMPOUND = 1027;
    public const short SC_ITEM_COMPOUND = -1027;
    /// <summary>
    /// -340 has no 340 partner. GetInfo labels it as the rename broadcast, apart from the 337 pair.
    /// </summary>
    public const short CS_RENAME = 337;
    public const short SC_RENAME = -337;
    public const short S_RENAME = -340;
    /// <summary>
    /// Hero codes span 1281 to 1300. The decompose pair, 1299 and -1299, appears in no case of
    /// GetInfo, so both return 未知消息号.
    /// </summary>
    public const short CS_HERO_LIST = 1281;
    public const short SC_HERO_LIST = -1281;
    public const short CS_HERO_UPGRADE_QUALITY = 1282;
    public const short SC_HERO_UPGRADE_QUALITY = -1282;
    public const short CS_EQUIP_STRENGTHEN = 1283;
    public const short SC_EQUIP_STRENGTHEN = -1283;
    public const short CS_EQUIP_FORGE = 1284;
    public const short SC_EQUIP_FORGE = -1284;
    public const short CS_EQUIP_WASH = 1285;
    public const short SC_EQUIP_WASH = -1285;
    public const short CS_HERO_RUNE_INLAY = 1296;
    public const short SC_HERO_RUNE_INLAY = -1296;
    public const short CS_HERO_ADD_EXP = 1298;
    public const short SC_HERO_ADD_EXP = -1298;
    public const short CS_HERO_DECOMPOSE = 1299;
    public const short SC_HERO_DECOMPOSE = -1299;
    public const short CS_EQUIP_ALL_UPGRADE = 1300;
    public const short SC_EQUIP_ALL_UPGRADE = -1300;
    /// <summary>
    /// These constants from 1201 to 1207 share the number space of the message codes, but no case
    /// in GetInfo names them. Each of them therefore falls through all eleven switches to the
    /// default label.
    /// </summary>
    public const short HERO_NOT_EXIST = 1201;
    public const short HERO_EQUIP_EXIST = 1202;
    public const short HERO_GEM_OPEN = 1203;
    public const short HERO_EQUIP_GEM_EXIST = 1204;
    public const short HERO_EQUIP_MAX_LEVEL = 1205;
    public const short HERO_EQUIP_NOT_UP_QUALITY = 1206;
    public const short HERO_EQUIP_UP_QUALITY_MAX = 1207;
    /// <summary>
    /// Unlike the HERO_ constants above, 210 has a case in GetInfo's last switch, which returns
    /// 阵型不存在.
    /// </summary>
    public const short FORMATION_NOT_EXIST = 210;
    public const short CS_FORMATION_LIST = 338;
    public const short SC_FORMATION_LIST = -338;
    public const short CS_SET_FORMATION = 339;
    public const short SC_SET_FORMATION = -339;
    public const short CS_SKILL_UP = 1286;
    public const short SC_SKILL_UP = -1286;
    /// <summary>
    /// 1795 has no negative twin. The next value, 1796, is SC_PAY_BUY_SHOP, declared much later.
    /// </summary>
    public const short CS_SHOP_LIST = 1793;
    public const short SC_SHOP_LIST = -1793;
    public const short CS_SHOP_BUY = 1794;
    public const short SC_SHOP_BUY = -1794;
    public const short CS_SHOP_REFRESH = 1795;
    public const short CS_HERO_TAVERN_INFO = 1288;
    public const short SC_HERO_TAVERN_INFO = -1288;
    public const short CS_HERO_TAVERN_EXTRACT = 1289;
    public const short SC_HERO_TAVERN_EXTRACT = -1289;
    /// <summary>
    /// Activity codes 2049 to 2054 pair with their negatives. GetInfo matches the negative ones in
    /// switch three and the positive ones in switch seven, with the same texts.
    /// </summary>
    public const short CS_ACTIVITY_SIGN_LIST = 2049;
    public const short SC_ACTIVITY_SIGN_LIST = -2049;
    public const short CS_ACTIVITY_SIGN = 2050;
    public const short SC_ACTIVITY_SIGN = -2050;
    public const short CS_ACTIVITY_LOGIN_LIST = 2051;
    public const short SC_ACTIVITY_LOGIN_LIST = -2051;
    public const short CS_ACTIVITY_LOGIN_GET = 2052;
    public const short SC_ACTIVITY_LOGIN_GET = -2052;
    public const short CS_ACTIVITY_CARNIVAL_LIST = 2053;
    public const short SC_ACTIVITY_CARNIVAL_LIST = -2053;
    public const short CS_ACTIVITY_CARNIVAL_GET = 2054;
    public const short SC_ACTIVITY_CARNIVAL_GET = -2054;
    public const short CS_SYSTEM_STATE = 341;
    public const short SC_SYSTEM_STATE = -341;
    public const short CS_ACTIVITY_TOTALRECHARGE = 2067;
    public const short SC_ACTIVITY_TOTALRECHARGE = -2067;
    /// <summary>
    /// VIP codes 2305 to 2310 pair with their negatives. -2311, declared further down, stands
    /// alone. As with the activity codes, the two signs are labeled in different switches.
    /// </summary>
    public const short CS_VIP_DAY_GIFT = 2305;
    public const short SC_VIP_DAY_GIFT = -2305;
    public const short CS_VIP_MONEY_TREE_INFO = 2306;
    public const short SC_VIP_MONEY_TREE_INFO = -2306;
    public const short CS_VIP_MONEY_TREE = 2307;
    public const short SC_VIP_MONEY_TREE = -2307;
    public const short CS_VIP_DIAMOND_INFO = 2308;
    public const short SC_VIP_DIAMOND_INFO = -2308;
    public const short CS_VIP_DIAMOND = 2309;
    public const short SC_VIP_DIAMOND = -2309;
    public const short CS_VIP_GIFT = 2310;
    public const short SC_VIP_GIFT = -2310;
    /// <summary>
    /// Gem codes 2385 to 2390 pair with their negatives, and both signs are labeled in GetInfo's
    /// seventh switch.
    /// </summary>
    public const short CS_GEM_HERO_UPGRADE = 2385;
    public const short SC_GEM_HERO_UPGRADE = -2385;
    public const short CS_GEM_UPGRADE = 2386;
    public const short SC_GEM_UPGRADE = -2386;
    public const short CS_GEM_RESOLVE = 2387;
    public const short SC_GEM_RESOLVE = -2387;
    public const short CS_GEM_INLAY = 2388;
    public const short SC_GEM_INLAY = -2388;
    public const short CS_GEM_THOMAS_INFO = 2389;
    public const short SC_GEM_THOMAS_INFO = -2389;
    public const short CS_GEM_THOMAS = 2390;
    public const short SC_GEM_THOMAS = -2390;
    /// <summary>
    /// Quest codes occupy 2641 to 2648. The pairs stop at 2644. 2645 and 2646 are positive only,
    /// and -2643, -2647 and -2648 are negative only. Their declarations are spread across the
    /// class.
    /// </summary>
    public const short CS_QUEST_INFO = 2641;
    public const short SC_QUEST_INFO = -2641;
    public const short CS_QUEST_AWARD = 2642;
    public const short SC_QUEST_AWARD = -2642;
    public const short S_QUEST_COMPLETE = -2643;
    public const short CS_QUEST_LIVENESS_AWARD = 2644;
    public const short SC_QUEST_LIVENESS_AWARD = -2644;
    public const short CS_QUEST_CLIENT_PROGRESS = 2645;
    public const short CS_HERO_EQUIP_OPEN = 1297;
    public const short SC_HERO_EQUIP_OPEN = -1297;
    /// <summary>
    /// Local arena codes run 2564 to 2569 and are interleaved with the ladder codes from 2561 to
    /// 2577. The fight request 2566 has no negative twin.
    /// </summary>
    public const short CS_ARENA_LOCAL_INFO = 2564;
    public const short SC_ARENA_LOCAL_INFO = -2564;
    public const short CS_ARENA_LOCAL_OPPONENT_INFO = 2565;
    public const short SC_ARENA_LOCAL_OPPONENT_INFO = -2565;
    public const short CS_ARENA_LOCAL_OPPONENT_FIGHT = 2566;
    public const short CS_ARENA_LOCAL_BATTLE_LOG = 2567;
    public const short SC_ARENA_LOCAL_BATTLE_LOG = -2567;
    public const short CS_ARENA_LOCAL_PAY_COUNT = 2569;
    public const short SC_ARENA_LOCAL_PAY_COUNT = -2569;
    public const short CS_LADDER_INFO = 2561;
    public const short SC_LADDER_INFO = -2561;
    /// <summary>
    /// 2562 has no reply code, while the cancel request 2563 pairs with -2563.
    /// </summary>
    public const short CS_LADDER_MATCHING = 2562;
    public const short CS_LADDER_CANCEL_MATCHING = 2563;
    public const short SC_LADDER_CANCEL_MATCHING = -2563;
    public const short CS_LADDER_PAY_COUNT = 2568;
    public const short SC_LADDER_PAY_COUNT = -2568;
    public const short CS_LADDER_BOX_LIST = 2576;
    public const short SC_LADDER_BOX_LIST = -2576;
    public const short CS_LADDER_BOX_AWARD = 2577;
    public const short SC_LADDER_BOX_AWARD = -2577;
    /// <summary>
    /// Mail codes 593 to 596 pair with their negatives. -597 is negative only. GetInfo labels the
    /// negative ones in switch eight and the positive ones in switch nine.
    /// </summary>
    public const short CS_MAIL_INFO = 593;
    public const short SC_MAIL_INFO = -593;
    public const short CS_MAIL_DEL = 594;
    public const short SC_MAIL_DEL = -594;
    public const short CS_MAIL_GET = 595;
    public const short SC_MAIL_GET = -595;
    public const short CS_MAIL_OPEN = 596;
    public const short SC_MAIL_OPEN = -596;
    public const short S_MAIL_NEW = -597;
    public const short S_REMIND = -342;
    public const short CS_QUEST_CLIENT_COMPLETE = 2646;
    /// <summary>
    /// Legion codes span 1105 to 1144 and are the first ones GetInfo checks. -1127 and the notice
    /// codes -1138, -1139 and -1144 have no positive twin. The invite pair 1143 and -1143 is
    /// declared further down.
    /// </summary>
    public const short CS_LEGION_INFO = 1105;
    public const short SC_LEGION_INFO = -1105;
    public const short CS_LEGION_CREATE = 1106;
    public const short SC_LEGION_CREATE = -1106;
    public const short CS_LEGION_MEMBER_INFO = 1107;
    public const short SC_LEGION_MEMBER_INFO = -1107;
    public const short CS_LEGION_LEAVE = 1108;
    public const short SC_LEGION_LEAVE = -1108;
    public const short CS_LEGION_KICK_MEMBER = 1109;
    public const short SC_LEGION_KICK_MEMBER = -1109;
    public const short CS_LEGION_APPLY_INFO = 1110;
    public const short SC_LEGION_APPLY_INFO = -1110;
    public const short CS_LEGION_LIST = 1111;
    public const short SC_LEGION_LIST = -1111;
    public const short CS_LEGION_APPLY = 1112;
    public const short SC_LEGION_APPLY = -1112;
    public const short CS_LEGION_APPLY_ALLOW = 1113;
    public const short SC_LEGION_APPLY_ALLOW = -1113;
    public const short CS_LEGION_APPLY_REFUSE = 1120;
    public const short SC_LEGION_APPLY_REFUSE = -1120;
    public const short CS_LEGION_TRANSFER_CAPTAIN = 1121;
    public const short SC_LEGION_TRANSFER_CAPTAIN = -1121;
    public const short SC_LEGION_NOT_ADD = -1127;
    public const short CS_LEGION_DIPLOMACY_LIST = 1122;
    public const short SC_LEGION_DIPLOMACY_LIST = -1122;
    public const short CS_LEGION_DIPLOMACY_APPLY = 1123;
    public const short SC_LEGION_DIPLOMACY_APPLY = -1123;
    public const short CS_LEGION_DIPLOMACY_ALLOW = 1124;
    public const short SC_LEGION_DIPLOMACY_ALLOW = -1124;
    public const short CS_LEGION_DIPLOMACY_REFUSE = 1125;
    public const short SC_LEGION_DIPLOMACY_REFUSE = -1125;
    public const short CS_LEGION_EDIT_NOTICE = 1126;
    public const short SC_LEGION_EDIT_NOTICE = -1126;
    public const short CS_LEGION_DONATE = 1128;
    public const short SC_LEGION_DONATE = -1128;
    public const short CS_LEGION_HELP = 1129;
    public const short SC_LEGION_HELP = -1129;
    public const short CS_LEGION_RED_PACK = 1136;
    public const short SC_LEGION_RED_PACK = -1136;
    public const short CS_LEGION_HANDLE_EVENT = 1137;
    public const short SC_LEGION_HANDLE_EVENT = -1137;
    public const short S_LEGION_KICK_NOTICE = -1138;
    public const short S_LEGION_ADD_NOTICE = -1139;
    public const short CS_LEGION_BUILDING_INFO = 1140;
    public const short SC_LEGION_BUILDING_INFO = -1140;
    public const short CS_LEGION_BUILDING_UP = 1141;
    public const short SC_LEGION_BUILDING_UP = -1141;
    public const short CS_LEGION_BUILDING_POS = 1142;
    public const short SC_LEGION_BUILDING_POS = -1142;
    public const short S_LEGION_REQ_NOTICE = -1144;
    public const short CS_ROLE_DIAMOND_RESURGENCE = 345;
    public const short SC_ROLE_DIAMOND_RESURGENCE = -345;
    public const short CS_RANK_INFO = 354;
    public const short SC_RANK_INFO = -354;
    /// <summary>
    /// 849 lies inside the fight range. The tower info and award pairs sit at 355 and 356.
    /// </summary>
    public const short CS_SHINTOWER = 849;
    public const short CS_SHINTOWER_INFO = 355;
    public const short SC_SHINTOWER_INFO = -355;
    public const short CS_SHINTOWER_AWARD = 356;
    public const short SC_SHINTOWER_AWARD = -356;
    public const short CS_ROLE_BUY_ENERGY = 357;
    public const short SC_ROLE_BUY_ENERGY = -357;
    public const short CS_GMCMD = 152;
    public const short SC_GMCMD = -152;
    public const short S_ROLE_LEVEL_UP = -358;
    /// <summary>
    /// 260 has no reply code. It is labeled in GetInfo's eighth switch, after the mail codes.
    /// </summary>
    public const short CS_SYTALIA_LOGIN = 260;
    /// <summary>
    /// Despite its SC_ prefix, this value is positive. A test on the sign alone would group it with
    /// the requests. Its label says it is the result of buying a paid shop item.
    /// </summary>
    public const short SC_PAY_BUY_SHOP = 1796;
    /// <summary>
    /// The reply for 1797 is spelled SC_GetMonth_Lif_AWARD and must be referenced exactly so.
    /// </summary>
    public const short CS_GetMonth_Life_AWARD = 1797;
    public const short SC_GetMonth_Lif_AWARD = -1797;
    public const short CS_PAY_CLIENT_BUY_SHOP = 1798;
    public const short SC_PAY_CLIENT_BUY_SHOP = -1798;
    public const short CS_LIVENESS_INFO = 2072;
    public const short SC_LIVENESS_INFO = -2072;
    /// <summary>
    /// -1544 and -1545 are negative only. 1552 pairs with -1552. GetInfo labels all four as the
    /// main-city monster spawn (主城刷怪).
    /// </summary>
    public const short S_DUPLICATE_TIME_START = -1544;
    public const short S_DUPLICATE_TIME_END = -1545;
    public const short CS_DUPLICATE_TIME = 1552;
    public const short SC_DUPLICATE_TIME = -1552;
    /// <summary>
    /// 820 pairs with S_FIGHT_COMPARE_REQ -820. The follow-up 821 has no negative. GetInfo labels
    /// all three as player sparring (玩家切磋).
    /// </summary>
    public const short CS_FIGHT_COMPARE_REQ = 820;
    public const short S_FIGHT_COMPARE_REQ = -820;
    public const short CS_FIGHT_COMPARE = 821;
    public const short CS_LEGION_INVITE = 1143;
    public const short S_LEGION_INVITE = -1143;
    public const short S_SEND_NOTICE = -360;
    public const short S_QUEST_COMPLETE_PROGRESS = -2647;
    /// <summary>
    /// Story codes run 1617 to 1623. The fight request 1618 has no reply, and the completion code
    /// -1623 has no request. 1622 below also belongs to this range.
    /// </summary>
    public const short CS_STORY_INFO = 1617;
    public const short SC_STORY_INFO = -1617;
    public const short CS_STORY_FIGHT = 1618;
    public const short CS_STORY_NODE_BOX = 1619;
    public const short SC_STORY_NODE_BOX = -1619;
    public const short CS_STORY_BOX_AWARD = 1620;
    public const short SC_STORY_BOX_AWARD = -1620;
    public const short S_STORYNODE_COMPLETE = -1623;
    public const short CS_STORY_SWEEP = 1621;
    public const short SC_STORY_SWEEP = -1621;
    /// <summary>
    /// Team codes run 2657 to 2675. 2657 pairs in value with S_TEAM_REQ, and 2658 with S_TEAM_INFO.
    /// 2672 and -2675 appear in no case of GetInfo and get the unknown label.
    /// </summary>
    public const short CS_TRAM_INVITE = 2657;
    public const short S_TEAM_REQ = -2657;
    public const short CS_TEAMAGREE = 2658;
    public const short S_TEAM_INFO = -2658;
    public const short S_TEAM_ADD_INFO = -2659;
    public const short CS_TEAM_EXIT = 2660;
    public const short SC_TEAM_EXIT = -2660;
    public const short S_TEAM_NOTIFY = -2661;
    public const short CS_CREATETEAM_REQ = 2662;
    public const short CS_TEAM_LIST = 2663;
    public const short SC_TEAM_LIST = -2663;
    public const short CS_TEAM_CHANGE_TYPE = 2664;
    public const short SC_TEAM_CHANGE_TYPE = -2664;
    public const short CS_TEAM_INFO = 2665;
    public const short CS_TEAM_CHANGE_CAPTAIN = 2672;
    public const short CS_TEAM_KICK = 2673;
    public const short CS_TEAM_APPLY = 2674;
    public const short S_TEAM_REFUSE = -2675;
    /// <summary>
    /// Friend codes run 361 to 374. 368 pairs in value with S_ADD_FIREND_REQUEST, and -373 has no
    /// positive twin.
    /// </summary>
    public const short CS_FIREND_LIST = 361;
    public const short SC_FRIEND_LIST = -361;
    public const short CS_ADD_FIREND = 368;
    public const short S_ADD_FIREND_REQUEST = -368;
    public const short CS_REMOVE_FIREND = 369;
    public const short SC_REMOVE_FIREND = -369;
    public const short CS_BLOCK_FIREND = 370;
    public const short SC_BLOCK_FIREND = -370;
    public const short CS_RANDOM_FRIEND = 371;
    public const short SC_RANDOM_FRIEND = -371;
    public const short CS_FRIEND_ADD_CONFIRM = 372;
    public const short SC_FRIEND_ADD_CONFIRM = -372;
    public const short S_FRIEND_ADD_CONFIRM = -373;
    public const short CS_FRIEND_FIND = 374;
    public const short SC_FRIEND_FIND = -374;
    public const short CS_DUPLICATE_EXTRACT = 1622;
    public const short SC_DUPLICATE_EXTRACT = -1622;
    public const short S_VIP_FREE_TIME = -2311;
    public const short S_QUEST_TRIGGER_QUEST = -2648;
    /// <summary>
    /// Chat codes 1873 and 1874 pair with their negatives and are labeled in GetInfo's last switch.
    /// </summary>
    public const short CS_CHAT_SERVER_LOGION = 1873;
    public const short SC_CHAT_SERVER_LOGION = -1873;
    public const short CS_CHAT_SEND_MESSAGE = 1874;
    public const short S_CHAT_SEND_MESSAGE = -1874;

    /// <summary>
    /// These are instance fields, not constants. Reading them needs a MsgCode object, any code can
    /// reassign them, and C# cannot use them as case labels. GetInfo(1101) falls to the default
    /// label. GetInfo(1105) returns the legion-info text, because CS_LEGION_INFO has the same
    /// value.
    /// </summary>
    public short DIAMOND_NOT_ENOUG = 1001;
    public short GOLD_NOT_ENOUG = 1010;
    public short SILVER_NOT_ENOUG = 1020;
    public short ENERGY_NOT_ENOUG = 1030;
    public short GEM_EXP_NOT_ENOUG = 1040;
    public short ITEM_NOT_EXIST = 1101;
    public short ITEM_NUM_ENOUG = 1102;
    public short ITEM_NOT_USE = 1103;
    public short ITEM_NOT_COMPOUND = 1104;
    public short ITEM_COMPOUND_ENOUG = 1105;

    /// <summary>
    /// Short constants widen to int, so each case label is an int constant. A code outside the
    /// short range can only reach the default. Each switch either returns or falls out to the next,
    /// so at most one case fires per call. Example: GetInfo(-256) finds no match in the first nine
    /// switches and returns 登陆 from SC_LOGIN in the tenth. C# allows the same value in two
    /// different switches, and the earlier one would win.
    /// </summary>
    public static String GetInfo(int code)
    {
        #region 军团操作
        // Legion codes are checked first, inside a #region. The region markers only fold the
        // editor view and change nothing at run time.
        switch (code)
        {
            case CS_LEGION_INFO:
                return "获取军团信息";
            case SC_LEGION_INFO:
                return "获取军团信息";
            case CS_LEGION_CREATE:
                return "军团创建";
            case SC_LEGION_CREATE:
                return "军团创建";
            case CS_LEGION_MEMBER_INFO:
                return "获取成员信息";
            case SC_LEGION_MEMBER_INFO:
                return "获取成员信息";
            case CS_LEGION_LEAVE:
                return "离开军团";
            case SC_LEGION_LEAVE:
                return "离开军团";
            case CS_LEGION_KICK_MEMBER:
                return "军团踢出成员";
            case SC_LEGION_KICK_MEMBER:
                return "军团踢出成员";
            case CS_LEGION_APPLY_INFO:
                return "成员申请列表";
            case SC_LEGION_APPLY_INFO:
                return "成员申请列表";
            case CS_LEGION_LIST:
                return "军团列表";
            case SC_LEGION_LIST:
                return "军团列表";
            case CS_LEGION_APPLY:
                return "军团申请加入";
            case SC_LEGION_APPLY:
                return "军团申请加入";
            case CS_LEGION_APPLY_ALLOW:
                return "军团申请批准";
            case SC_LEGION_APPLY_ALLOW:
                return "军团申请批准";

            case CS_LEGION_APPLY_REFUSE:
                return "军团申请拒绝";
            case SC_LEGION_APPLY_REFUSE:
                return "军团申请拒绝";
            case CS_LEGION_TRANSFER_CAPTAIN:
                return "转移军团长";
            case SC_LEGION_TRANSFER_CAPTAIN:
                return "转移军团长";
            case SC_LEGION_NOT_ADD:
                return "没有加入任何军团";

            case CS_LEGION_DIPLOMACY_LIST:
                return "军团外交申请列表";
            case SC_LEGION_DIPLOMACY_LIST:
                return "军团外交申请列表";
            case CS_LEGION_DIPLOMACY_APPLY:
                return "军团外交申请";
            case SC_LEGION_DIPLOMACY_APPLY:
                return "军团外交申请";
            case CS_LEGION_DIPLOMACY_ALLOW:
                return "军团外交 申请批准";
            case SC_LEGION_DIPLOMACY_ALLOW:
                return "军团外交 申请批准";
            case CS_LEGION_DIPLOMACY_REFUSE:
                return "军团外交 申请拒绝";
            case SC_LEGION_DIPLOMACY_REFUSE:
                return "军团外交 申请拒绝";
            case CS_LEGION_EDIT_NOTICE:
                return "军团外交 公告编辑";
            case SC_LEGION_EDIT_NOTICE:
                return " 军团外交公告编辑";

            case CS_LEGION_DONATE:
                return "军团捐献";
            case SC_LEGION_DONATE:
                return "军团捐献";
            case CS_LEGION_HELP:
                return "请求军团帮助";
            case SC_LEGION_HELP:
                return "请求军团帮助";
            case CS_LEGION_RED_PACK:
                return "军团红包";
            case SC_LEGION_RED_PACK:
                return "军团红包";
            case CS_LEGION_HANDLE_EVENT:
                return "军团事件处理";
            case SC_LEGION_HANDLE_EVENT:
                return "军团事件处理";
            case S_LEGION_KICK_NOTICE:
                return "被踢出公会通知";
            case S_LEGION_ADD_NOTICE:
                return "加入了军团通知";

            case CS_LEGION_BUILDING_INFO:
                return "军团建筑信息";
            case SC_LEGION_BUILDING_INFO:
                return "军团建筑信息";
            case CS_LEGION_BUILDING_UP:
                return "建筑升级";
            case SC_LEGION_BUILDING_UP:
                return "建筑升级";
            case CS_LEGION_BUILDING_POS:
                return "占领建筑位置";
            case SC_LEGION_BUILDING_POS:
                return "占领建筑位置";
            case S_LEGION_REQ_NOTICE:
                return "新成员请求加入";

            case CS_LEGION_INVITE:
                return "[工会邀请]客户端邀请玩家";
            case S_LEGION_INVITE:
                return "[工会邀请]服务器反馈";
        }
        #endregion
        // Holds guide, revive, rename, formation, rank, tower, energy, notice and friend labels.
        // Friend requests and their replies often use different texts, such as 595 versus 597 for
        // the confirm flow.
        switch (code)
        {
            case CS_UPDATE_GUILDID:
                return "更新引导ID";
            case CS_GUILD_AWARD:
                return "获取引导奖励";
            case SC_GUILD_AWARD:
                return "获取引导奖励";
            case CS_PLAYER_RETURN:
                return "玩家复活";
            case SC_PLAYER_RETURN:
                return "玩家复活";
            case CS_LOOT_CREATURES:
                return "神兽抢夺";
            case SC_LOOG_CREATURES:
                return "神兽抢夺";
            case CS_RENAME:
                return "更改名字";
            case SC_RENAME:
                return "更改名字";
            case S_RENAME:
                return "更改名字广播";

            #region 出征
            case CS_FORMATION_LIST:
                return "阵型列表";
            case SC_FORMATION_LIST:
                return "阵型列表";
            case CS_SET_FORMATION:
                return "设置阵型";
            case SC_SET_FORMATION:
                return "设置阵型";
            #endregion

            case CS_SYSTEM_STATE:
                return "玩家系统状态信息";
            case SC_SYSTEM_STATE:
                return "玩家系统状态信息";
            case S_REMIND:
                return "功能提醒推送";
            case CS_ROLE_DIAMOND_RESURGENCE:
                return "玩家钻石复活";
            case SC_ROLE_DIAMOND_RESURGENCE:
                return "玩家钻石复活";

            #region 排行榜
            case CS_RANK_INFO:
                return "获取排行榜信息";
            case SC_RANK_INFO:
                return "获取排行榜信息";
            #endregion

            #region 爬塔
            case CS_SHINTOWER_INFO:
                return "爬塔信息";
            case SC_SHINTOWER_INFO:
                return "爬塔信息";
            case CS_SHINTOWER_AWARD:
                return "爬塔奖励领取";
            case SC_SHINTOWER_AWARD:
                return "爬塔奖励领取";
            #endregion

            case CS_ROLE_BUY_ENERGY:
                return "玩家体力购买";
            case SC_ROLE_BUY_ENERGY:
                return "玩家体力购买";
            case S_ROLE_LEVEL_UP:
                return "玩家升级";
            //{{公告
            case S_SEND_NOTICE:
                return "服务器推送公告信息";
            //}}

            //{{好友
            case CS_FIREND_LIST:
                return "获取好友列表";
            case SC_FRIEND_LIST:
                return "获取好友列表";

            case CS_ADD_FIREND:
                return "添加好友";
            case S_ADD_FIREND_REQUEST:
                return "收到添加好友请求 放到请求列表";

            case CS_REMOVE_FIREND:
                return "移除好友";
            case SC_REMOVE_FIREND:
                return "移除好友";

            case CS_BLOCK_FIREND:
                return "添加黑名单";
            case SC_BLOCK_FIREND:
                return "添加黑名单";

            case CS_RANDOM_FRIEND:
                return "随机推荐玩家";
            case SC_RANDOM_FRIEND:
                return "随机推荐玩家";

            case CS_FRIEND_ADD_CONFIRM:
                return "确认反馈好友请求";
            case SC_FRIEND_ADD_CONFIRM:
                return "收到对方处理好友请求消息 ";
            case S_FRIEND_ADD_CONFIRM:
                return "处理好友请求方 收到反馈";

            case CS_FRIEND_FIND:
                return "查找指定好友";
            case SC_FRIEND_FIND:
                return "查找指定好友";
            //}}
        }
        // Mixes camp battle, hero, activity replies, quest replies, liveness and team labels. For
        // most of the activity and quest codes, only the negative values are matched here; the
        // positive ones come later in switch seven.
        switch (code)
        {
            case S_CAMPBATTLE_START:
                return "阵营战开始";
            case S_CAMPBATTLE_END:
                return "阵营战结束：失败（时间到）";
            case S_CAMPBATTLE_WIN:
                return "阵营战胜利（提前结束）";
            case SC_CREATURE_POS:
                return "获取神兽坐标";

            #region 英雄/神兽动态配置
            case CS_HERO_LIST:
                return "获取英雄列表";
            case SC_HERO_LIST:
                return "获取英雄列表";
            case CS_HERO_UPGRADE_QUALITY:
                return "英雄升级品质";
            case SC_HERO_UPGRADE_QUALITY:
                return "英雄升级品质";
            case CS_EQUIP_STRENGTHEN:
                return "装备强化";
            case SC_EQUIP_STRENGTHEN:
                return "装备强化";
            case CS_EQUIP_FORGE:
                return "装备打造";
            case SC_EQUIP_FORGE:
                return "装备打造";
            case CS_EQUIP_WASH:
                return "装备洗练";
            case SC_EQUIP_WASH:
                return "装备洗练";
            case CS_HERO_RUNE_INLAY:
                return "符文镶嵌";
            case SC_HERO_RUNE_INLAY:
                return "符文镶嵌";
            case CS_EQUIP_ALL_UPGRADE:
                return "一键升级装备";
            case SC_EQUIP_ALL_UPGRADE:
                return "一键升级装备";
            case CS_HERO_ADD_EXP:
                return "增加英雄经验";
            case SC_HERO_ADD_EXP:
                return "增加英雄经验";
            case CS_SKILL_UP:
                return "英雄技能升级";
            case SC_SKILL_UP:
                return "英雄技能升级";
            //酒馆
            case CS_HERO_TAVERN_INFO:
                return "酒馆：抽取信息";
            case SC_HERO_TAVERN_INFO:
                return "酒馆：抽取信息";
            case CS_HERO_TAVERN_EXTRACT:
                return "酒馆：英雄抽取";
            case SC_HERO_TAVERN_EXTRACT:
                return "酒馆：英雄抽取";
            #endregion

            //{{每日签到
            case SC_ACTIVITY_SIGN_LIST:
                return "签到信息列表";
            case SC_ACTIVITY_SIGN:
                return "签到";
            case SC_ACTIVITY_LOGIN_LIST:
                return "获取登录活动信息";
            case SC_ACTIVITY_LOGIN_GET:
                return "登录活动，获取奖励";
            case SC_ACTIVITY_CARNIVAL_LIST:
                return "开服7天乐信息列表";
            case SC_ACTIVITY_CARNIVAL_GET:
                return "开服七天乐领取";
            case SC_ACTIVITY_TOTALRECHARGE:
                return "充值奖励";
            //}}
            //{{任务
            case SC_QUEST_INFO:
                return "服务器反馈任务信息";
            case SC_QUEST_AWARD:
                return "服务器反馈任务领奖";
            case S_QUEST_COMPLETE:
                return "任务完成推送";
            case SC_QUEST_LIVENESS_AWARD:
                return "活跃度奖励领取";
            //}}

            case CS_HERO_EQUIP_OPEN:
                return "装备开启";
            case SC_HERO_EQUIP_OPEN:
                return "装备开启";

            case SC_LIVENESS_INFO:
                return "玩家活跃度信息";
            case S_QUEST_COMPLETE_PROGRESS:
                return "服务器推送任务进度";

            #region 队伍
            case CS_TEAM_EXIT:
                return "离开队伍";
            case SC_TEAM_EXIT:
                return "离开队伍";
            case S_TEAM_INFO:
                return "队伍信息";
            case S_TEAM_ADD_INFO:
                return "队伍新加入成员";
            case S_TEAM_NOTIFY:
                return "队伍通知";
            case CS_TRAM_INVITE:
                return "组队请求";
            case S_TEAM_REQ:
                return "组队请求";
            case CS_TEAMAGREE:
                return "同意玩家加入队伍";
            case CS_CREATETEAM_REQ:
                return "创建队伍";
            case CS_TEAM_LIST:
                return "获取队伍列表";
            case SC_TEAM_LIST:
                return "获取队伍列表";
            case CS_TEAM_CHANGE_TYPE:
                return "队伍类型更改";
            case SC_TEAM_CHANGE_TYPE:
                return "队伍类型更改";
            case CS_TEAM_INFO:
                return "上线后请求玩家当前队伍";
            case CS_TEAM_APPLY:
                return "请求加入队伍";
            case CS_TEAM_KICK:
                return "剔出队伍";
            #endregion

            case S_QUEST_TRIGGER_QUEST:
                return "触发新任务";
        }
        #region 本服竞技场
        // Arena and ladder codes. The ladder #region opens inside the switch and closes after it,
        // which is legal because regions ignore block structure.
        switch (code)
        {
            case CS_ARENA_LOCAL_INFO:
                return "本服竞技场信息（非跨服天梯)";
            case SC_ARENA_LOCAL_INFO:
                return "本服竞技场信息（非跨服天梯)";
            case CS_ARENA_LOCAL_OPPONENT_INFO:
                return "本服竞技场对手信息（非跨服天梯)";
            case SC_ARENA_LOCAL_OPPONENT_INFO:
                return "本服竞技场对手信息（非跨服天梯)";
            case CS_ARENA_LOCAL_OPPONENT_FIGHT:
                return "选定对手进行战斗";
            case CS_ARENA_LOCAL_BATTLE_LOG:
                return "战报";
            case SC_ARENA_LOCAL_BATTLE_LOG:
                return "战报";
            case CS_ARENA_LOCAL_PAY_COUNT:
                return "竞技场次数购买（非跨服天梯)";
            case SC_ARENA_LOCAL_PAY_COUNT:
                return "竞技场次数购买（非跨服天梯)";
            #endregion
            #region 天梯
            case CS_LADDER_INFO:
                return "天梯信息";
            case SC_LADDER_INFO:
                return "天梯信息";
            case CS_LADDER_MATCHING:
                return "天梯匹配";
            case CS_LADDER_CANCEL_MATCHING:
                return "天梯取消匹配";
            case SC_LADDER_CANCEL_MATCHING:
                return "天梯取消匹配";
            case CS_LADDER_PAY_COUNT:
                return "天梯次数购买(跨服天梯)";
            case SC_LADDER_PAY_COUNT:
                return "天梯次数购买(跨服天梯)";
            case CS_LADDER_BOX_LIST:
                return "获得宝箱列表";
            case SC_LADDER_BOX_LIST:
                return "获得宝箱列表";
            case CS_LADDER_BOX_AWARD:
                return "领取奖励";
            case SC_LADDER_BOX_AWARD:
                return "领取奖励";
        }
        #endregion
        // Matches bare negative literals with no named constant in this class. Their labels read
        // as connection states: -1 dropped, -2 not connected, -3 cannot connect, -9 connected, and
        // -7 as an SDK message. No constant in the class uses these values, so they cannot clash
        // with a named code.
        switch (code)
        {
            case -1:
                return "掉线了";
            case -2:
                return "未连接";
            case -3:
                return "无法连接服务器";
            case -9:
                return "连接成功";
            case -7:
                return "SDK消息";
            //{{副本
            case SC_DUNGEON_LIST:
                return "获取副本章节信息";
            case SC_DUNGEON_AREA_ENTER:
                return "FB 进入一个区域";
            case SC_DUNGEON_AREA_LEAVE:
                return "FB 离开区域";
            case SC_DUNGEON_OPEN_BOX:
                return "FB 宝箱领取";
            case SC_DUPLICATE_PAY_COUNT:
                return "FB 次数购买";
            case SC_DUNGEON_AREA_AUTO:
                return "FB 副本扫荡";
            case S_DUPLICATE_TIME_START:
                return "主城刷怪触发";
            case S_DUPLICATE_TIME_END:
                return "主城刷怪结束";
            case SC_DUPLICATE_TIME:
                return "【主城刷怪】收到服务器反馈怪物信息";
            //}}
        }
        // Scene, positive dungeon and negative VIP and story codes. CS_ZONE_INFO and SC_ZONE_INFO
        // get different texts, one for the request and one for the pushed answer.
        switch (code)
        {
            //{{场景
            case CS_SCENE_LOADED:
                return "进入场景";
            case SC_SCENE_LOADED:
                return "进入场景";
            case CS_SCENE_TRANSFER:
                return "客户端请求传送";
            case SC_SCENE_TRANSFER:
                return "服务器同意传送";
            case S_SCENE_PLAYER_ENTER:
                return "推送场景内移动消息";
            case S_SCENE_PLAYER_LEAVE:
                return "推送有玩家离开区域消息";
            case SC_GET_PLAYERINFO:
                return "玩家PlayerInfo获取";
            case S_SCENE_SET_FIGURE:
                return "更换形象";
            case S_SCENE_ROLE_STATE:
                return "玩家状态变更";
            case CS_ZONE_INFO:
                return "请求区域内玩家信息";
            case SC_ZONE_INFO:
                return "服务器推送区域内玩家信息";
            case CS_ZONE_MOVING:
                return "移动开始";
            case S_ZONE_MOVING:
                return "移动开始";
            case CS_ZONE_MOVED:
                return "移动结束";
            case S_ZONE_MOVED:
                return "移动结束";
            //FB
            case CS_DUNGEON_CHAPTER_LIST:
                return "获取副本章节信息";
            case CS_DUNGEON_AREA_ENTER:
                return "FB 进入一个区域";
            case CS_DUNGEON_AREA_LEAVE:
                return "FB 离开区域";
            case CS_DUNGEON_OPEN_BOX:
                return "FB 宝箱领取";
            case CS_DUPLICATE_PAY_COUNT:
                return "FB 次数购买";
            case CS_DUNGEON_AREA_AUTO:
                return "FB 副本扫荡";
            case SC_VIP_DAY_GIFT:
                return "vip每日礼包";
            case SC_VIP_MONEY_TREE_INFO:
                return "获取摇钱树信息";
            case SC_VIP_MONEY_TREE:
                return "使用摇钱树";
            case SC_VIP_DIAMOND_INFO:
                return "点钻信息";
            case SC_VIP_DIAMOND:
                return "使用点钻";
            case SC_VIP_GIFT:
                return "vip礼包(豪礼)";
            //}}

            //剧情
            case SC_STORY_INFO:
                return "剧情信息";
            case SC_STORY_NODE_BOX:
                return "剧情战斗节点宝箱奖励";
            case SC_STORY_BOX_AWARD:
                return "剧情宝箱奖励";
            case SC_STORY_SWEEP:
                return "剧情扫荡";
            case S_STORYNODE_COMPLETE:
                return "剧情节点完成";

            case SC_DUPLICATE_EXTRACT:
                return "战场结算抽排";

            case S_VIP_FREE_TIME:
                return "VIP免费时间到期";
        }
        // Shop, positive activity and VIP, gem, quest, payment, liveness, story and secret labels.
        switch (code)
        {
            //{{npc采集
            case CS_CREATURE_POS:
                return "获取神兽坐标";
            //}}

            //{{商品
            case CS_SHOP_LIST:
                return "获取商品列表";
            case SC_SHOP_LIST:
                return "获取商品列表";
            case CS_SHOP_BUY:
                return "商品购买";
            case SC_SHOP_BUY:
                return "商品购买";
            case CS_SHOP_REFRESH:
                return "商城刷新";
            //}}

            //{{每日签到
            case CS_ACTIVITY_SIGN_LIST:
                return "签到信息列表";
            case CS_ACTIVITY_SIGN:
                return "签到";
            case CS_ACTIVITY_LOGIN_LIST:
                return "获取登录活动信息";
            case CS_ACTIVITY_LOGIN_GET:
                return "登录活动，获取奖励";
            case CS_ACTIVITY_CARNIVAL_LIST:
                return "开服7天乐信息列表";
            case CS_ACTIVITY_CARNIVAL_GET:
                return "开服七天乐领取";
            case CS_ACTIVITY_TOTALRECHARGE:
                return "充值奖励";
            //}}

            case CS_VIP_DAY_GIFT:
                return "vip每日礼包";
            case CS_VIP_MONEY_TREE_INFO:
                return "获取摇钱树信息";
            case CS_VIP_MONEY_TREE:
                return "使用摇钱树";
            case CS_VIP_DIAMOND_INFO:
                return "点钻信息";
            case CS_VIP_DIAMOND:
                return "使用点钻";
            case CS_VIP_GIFT:
                return "vip礼包(豪礼)";

            case CS_GEM_HERO_UPGRADE:
                return "英雄身上的宝石升级";
            case SC_GEM_HERO_UPGRADE:
                return "英雄身上的宝石升级";
            case CS_GEM_UPGRADE:
                return "宝石升级";
            case SC_GEM_UPGRADE:
                return "宝石升级";
            case CS_GEM_RESOLVE:
                return "宝石分解";
            case SC_GEM_RESOLVE:
                return "宝石分解";
            case CS_GEM_INLAY:
                return "宝石镶嵌";
            case SC_GEM_INLAY:
                return "宝石镶嵌";
            case CS_GEM_THOMAS_INFO:
                return "宝石迷阵信息";
            case SC_GEM_THOMAS_INFO:
                return "宝石迷阵信息";
            case CS_GEM_THOMAS:
                return "宝石迷阵抽取";
            case SC_GEM_THOMAS:
                return "宝石迷阵抽取";

            #region 任务
            case CS_QUEST_INFO:                  //请求任务信息
                return "客户端请求任务信息";
            case CS_QUEST_AWARD:                 //领取任务
                return "客户端请求任务领奖";
            case CS_QUEST_LIVENESS_AWARD:        //领取特殊任务奖励(活跃度)
                return "活跃度奖励领取";
            case CS_QUEST_CLIENT_PROGRESS:
                return "客户端主线任务进度";
            case CS_QUEST_CLIENT_COMPLETE:
                return "客户端推送任务完成";
            #endregion

            case SC_PAY_BUY_SHOP:
                return "购买支付商品返回";
            case CS_GetMonth_Life_AWARD:
                return "购买月卡终身卡的奖励领取";
            case SC_GetMonth_Lif_AWARD:
                return "购买月卡终身卡的奖励领取";
            case CS_PAY_CLIENT_BUY_SHOP:
                return "客户端购买商品前发送获得购买商品密钥";
            case SC_PAY_CLIENT_BUY_SHOP:
                return "客户端购买商品前发送获得购买商品密钥";

            //{{玩家活跃度信息
            case CS_LIVENESS_INFO:
                return "玩家活跃度信息";
            //}}

            //剧情
            case CS_STORY_INFO:
                return "申请剧情信息";
            case CS_STORY_FIGHT:
                return "申请剧情战斗";
            case CS_STORY_NODE_BOX:
                return "剧情战斗节点宝箱奖励";
            case CS_STORY_BOX_AWARD:
                return "申请剧情宝箱奖励消息";
            case CS_STORY_SWEEP:
                return "申请剧情扫荡";
            case CS_DUPLICATE_EXTRACT:
                return "战场结算抽排";

            #region 秘境
            // Stacked labels share one return, so both signs of each secret pair produce the same
            // text.
            case CS_SECRET_ENTER:
            case S_SECRET_ENTER:
                return "进入秘境";
            case CS_SECRET_EVENT_INFO:
            case SC_SECRET_EVENT_INFO:
                return "秘境事件";
            case CS_SECRET_HANDLE_EVENT:
            case SC_SECRET_HANDLE_EVENT:
                return "秘境事件处理";
            case CS_SECRET_LAVER:
            case S_SECRET_LAVER:
                return "秘境离开";
            case S_SECRET_FORMATION_INFO:
                return "秘境阵型信息";
            case S_SECRET_FORMATION_CHANGE:
                return "秘境阵型信息发生变化";
            #endregion
        }
        // Positive login codes, scene requests, fight requests and negative mail codes. The login
        // replies are matched later, in switch ten.
        switch (code)
        {
            // 登陆 s
            case CS_LOGIN:
                return "登陆";
            case CS_CREATE_ROLE:
                return "创建角色";
            case CS_RANDOM_NAME:
                return "随机名称";
            // login e

            #region 场景
            case CS_GET_PLAYERINFO:
                return "玩家PlayerInfo获取";
            case CS_SCENE_SET_FIGURE:
                return "更换形象";
            case CS_SCENE_CREATURE_MOVING:
                return "神兽移动-开始";
            case CS_SCENE__CREATURE_MOVED:
                return "神兽移动-移动结束";
            #endregion
            // 战斗 s
            case CS_FIGHT_STRIKE:
                return "挑战玩家";
            case CS_ENTER_NPC_FIGHT:
                return "npc触发进入战斗";
            case CS_FIGHT_READY:
                return "战斗就绪Ready";
            case CS_FIGHT_TRUSTEE:
                return "请求切换本场战斗的托管状态";
            case CS_FIGHT_ESCAPE:
                return "逃跑";
            // 战斗 e
            // 邮件 s
            case SC_MAIL_INFO:
                return "获取邮件列表";
            case SC_MAIL_DEL:
                return "邮件删除";
            case SC_MAIL_GET:
                return "邮件附件获取";
            case SC_MAIL_OPEN:
                return "邮件打开";
            case S_MAIL_NEW:
                return "推送新邮件";
            // 邮件 e

            case CS_SYTALIA_LOGIN:
                return "R2GAMES登陆";
        }
        // Fight settlement, skill switch, timeout, positive mail and sparring codes.
        switch (code)
        {
            #region 天梯战场
            case S_FIGHT_BALANCE:
                return "战斗结算";
            case CS_FIGHT_SLAY:
                return "切换大招";
            case SC_FIGHT_SLAY:
                return "切换大招";
            case CS_FIGHT_TIMEOUT:
                return "倒计时结束";
            #endregion
            #region 邮件
            case CS_MAIL_INFO:
                return "获取邮件列表";
            case CS_MAIL_DEL:
                return "邮件删除";
            case CS_MAIL_GET:
                return "邮件附件获取";
            case CS_MAIL_OPEN:
                return "邮件打开";
            #endregion
            #region 切磋
            case CS_FIGHT_COMPARE_REQ:
                return "【玩家切磋】客户端战斗切磋请求";
            case S_FIGHT_COMPARE_REQ:
                return "【玩家切磋】服务器反馈同意战斗";
            case CS_FIGHT_COMPARE:
                return "【玩家切磋】客户端同意战斗";
            #endregion
        }
        // Login replies, the fight enter and move codes, and item codes.
        switch (code)
        {
            case SC_LOGIN:
                return "登陆";
            case S_CREATE_ROLE:
                return "创建角色";
            case SC_RANDOM_NAME:
                return "随机名称";
            case S_FIGHT_ENTER:
                return "进入战斗";
            case CS_FIGHT_MOVE:
                return "战斗中移动";
            case CS_FIGHT_ATK:
                return "请求释放技能";
            case SC_FIGHT_TRUSTEE:
                return "同意切换本场战斗的托管状态";
            case CS_FIGHT_AI:
                return "AI请求";
            case CS_ITEM_PACK:
                return "获取包裹信息";
            case SC_ITEM_PACK:
                return "获取包裹信息";
            case CS_ITEM_USE:
                return "道具使用";
            case SC_ITEM_USE:
                return "道具使用";
            case CS_ITEM_COMPOUND:
                return "道具合成";
            case SC_ITEM_COMPOUND:
                return "道具合成";
        }
        // The last switch is the only one with a default. It catches chat, turn control, GM,
        // heartbeat, the GET and SET codes, the error push and a few leftover codes.
        switch (code)
        {
            #region 世界聊天
            case CS_CHAT_SERVER_LOGION:
                return "聊天服务器登录";
            case SC_CHAT_SERVER_LOGION:
                return "聊天服务器登录";
            case CS_CHAT_SEND_MESSAGE:
                return "聊天信息";
            case S_CHAT_SEND_MESSAGE:
                return "聊天信息";
            #endregion

            case S_FIGHT_FRESH_ROUND:
                return "大回合开始";
            case S_FIGHT_SET_TURN:
                return "设置行动方";
            case CS_FIGHT_TURN_FINISH:
                return "行动完成";
            case S_FIGHT_MESSAGE:
                return "战斗报文";
            case CS_GMCMD:
                return "GM信息";
            case SC_GMCMD:
                return "GM信息";
            case C_IDLE:
                return "心跳包";
            case CS_KV_GET:
                return "网络GET";
            case SC_KV_GET:
                return "网络GET";
            case CS_KV_SET:
                return "网络SET";
            case SC_ERROR:
                return "服务器推送的Error包";
            case S_SCENE_BROAD_CAST:
                return "场景批量广播信息";
            case FORMATION_NOT_EXIST:
                return "阵型不存在";
            case CS_SHINTOWER:
                return "进行爬塔";
            case CS_DUPLICATE_TIME:
                return "【主城刷怪】客户端请求怪物信息";
            // The label here is just the constant's own name.
            case C_LOG:
                return "C_LOG";

            // Reached only when none of the eleven switches matched. For example, CS_OUT_NPC 520
            // and the fields above both end here.
            default:
                return "未知消息号";
        }
    }
}
