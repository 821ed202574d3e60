// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_FriendBase
{
    #region 常量设定 SET__CONSTANT
	public const string FriendsMaxNum = "200";  // 玩家好友列表人数上限
	public const int BlackListMaxNum = 50;  // 玩家黑名单人数上限
	public const int RecommendFriendsNum = 5;  // 玩家获取推荐好友的人数
		
    #endregion

}
