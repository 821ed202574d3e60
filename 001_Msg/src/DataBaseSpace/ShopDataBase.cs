/*
 * Keeps the client's shop state and the story guide target. TotalShopData holds four ShopData
 * objects keyed by shop type (7, 1, 4, 5), a list of pending purchases, and a per-ClientTable
 * cache of chapter shop items. A purchase is registered first; when UpdateShopDataAfterBought is
 * later called with the same shop and item id, it subtracts the bought count from that shop's item
 * and drops the pending entry. A ShopData either loads its list lazily from a CSV table (the
 * isConst shops) or is rebuilt and sorted from a server message. StoryFingerGuideController
 * records where the story guide should point and resolves that into a (story, node) pair on
 * request.
 */
using System.Collections.Generic;
using System.Linq;
using Msg;
using UI_struct;
using UnityEngine.Events;

namespace DataBaseSpace
{
	/// <summary>
	/// 购买信息
	/// </summary>
    public class ShopbBoughtInfo
    {
        /// <summary>
        /// Values are fixed at construction, since the class exposes only getters.
        /// </summary>
        public ShopbBoughtInfo(int buyShopId, int buyShopItemId, int buyNum)
        {
            this.buyShopId = buyShopId;
            this.buyShopItemId = buyShopItemId;
            this.buyNum = buyNum;
        }

        private int buyShopId;
        public int BuyShopId
        {
            get { return buyShopId; }
        }


        private int buyShopItemId;

        public int BuyShopItemId
        {
            get { return buyShopItemId; }
        }


        private int buyNum;

        public int BuyNum
        {
            get { return buyNum; }
        }
    }
	/// <summary>
	/// 商店数据的管理者
	/// </summary>
    public class TotalShopData
    {
		/// <summary>
		/// 军团商店 
		/// </summary>
       private ShopData ArmyShopData = new ShopData(false, 4);
		/// <summary>
		/// 天梯商店 
		/// </summary>
        private ShopData LadderShopData = new ShopData(true, 7);
		/// <summary>
		/// 关卡商店
		/// </summary>
        private ShopData ChapterShopData = new ShopData(true, 1);
		/// <summary>
		/// VIP商店
		/// </summary>
        private ShopData VipShopData = new ShopData(false, 5);

	        public Queue<int> BuyDiamondQueue = new Queue<int>();//购买钻石队列用于队列更新一个个弹钻石Pop

        /// <summary>
        /// Each key equals the shopId passed to that ShopData's constructor, and
        /// UpdateShopDataAfterBought uses a purchase's BuyShopId as the key, so shop ids and shop
        /// types must match.
        /// </summary>
        private readonly Dictionary<int, ShopData> _shopDataDic = new Dictionary<int, ShopData>();
        public TotalShopData()
        {
            // Dictionary.Add throws on a repeated key; each type is added once here.
            _shopDataDic.Add(7, LadderShopData);
			_shopDataDic.Add(1, ChapterShopData);
            _shopDataDic.Add(4, ArmyShopData);
			_shopDataDic.Add(5, VipShopData);

        }
		/// <summary>
		/// 获取商店数据传入商店类型
		/// </summary>
		public ShopData GetShopData(int shopType)
		{
	
			// An unknown type logs an error and returns null, so callers get no ShopData back.
			if (_shopDataDic.ContainsKey(shopType))
				return _shopDataDic[shopType];
			Logger.LogError(string.Format("商店类型{0} 不存在", shopType));
			return null;
		}



		/// <summary>
		/// 注册购买信息，方便pop的时候查询到当前购买物品的ID
		/// </summary>
		public void RegisterShoppingInfo(ShopbBoughtInfo info)
		{
			// Duplicates are kept; each matching UpdateShopDataAfterBought call removes only one
			// entry.
			shopboughtList.Add(info);
		}

		/// <summary>
		/// 更新商店数据
		/// </summary>
		/// <param name="shopid">传入当次购买id,通过buyinfo获取商店类型</param>
		/// <param name="itemId"></param>
		public void UpdateShopDataAfterBought(int shopid, int itemId)
		{
			// Linear search where the first entry matching both ids wins, so pending buys of the
			// same item are used oldest first. Example: registering (7, 300, 2) then (7, 300, 1)
			// makes the first call subtract 2.
			for (int i = 0; i < shopboughtList.Count; i++)
			{
				if (shopboughtList[i].BuyShopId == shopid && shopboughtList[i].BuyShopItemId == itemId) 
				{
					GetShopData(shopboughtList[i].BuyShopId).UpdateDataAfterShopped(shopboughtList[i].BuyShopItemId, shopboughtList[i].BuyNum);
					// Removing just before returning keeps the loop index from being reused on a
					// shifted list.
					shopboughtList.RemoveAt(i);
					return;
				}
			}
			// Reached only when no pending entry matches both ids.
			Logger.LogError(string.Format("刚才购买的物品ID --{0} 商店ID--{1} 未在商品数据库中找到", itemId, shopid));
		}

		private List<ShopbBoughtInfo> shopboughtList = new List<ShopbBoughtInfo>();

		/// <summary>
		/// Filled on first request for a ClientTable value; the shown code never removes entries,
		/// so later changes to the chapter shop's list are not reflected here.
		/// </summary>
		private Dictionary<int, List<ShopItemCVO>> shopitemDictionary = new Dictionary<int, List<ShopItemCVO>>()
;
		/// <summary>
		/// 筛选关卡商店通过 客户端类型
		/// </summary>
		public List<ShopItemCVO> FliterChapterShopDataByClientAble(int ClienTable)
		{
			// A cache hit returns the stored list itself, so a caller that edits it changes the
			// cached result.
			if (shopitemDictionary.ContainsKey(ClienTable))
			{
				return shopitemDictionary[ClienTable];
			}
			else
			{

				// ChapterShopData is an isConst shop, so reading this property loads the CSV list
				// for shop id 1 when it is still empty.
				List<ShopItemCVO> shopItemCvoList = ChapterShopData.ShopItemList;
				List<ShopItemCVO> result = new List<ShopItemCVO>();
				for (int i = 0; i < shopItemCvoList.Count; i++)
				{
					if (shopItemCvoList[i].ClientTable == ClienTable)
						result.Add(shopItemCvoList[i]);
				}
				// An empty result is cached too, so the filter runs once per value.
				shopitemDictionary.Add(ClienTable, result);
				return result;
			}
		}
	}

	/// <summary>
	/// Item list and refresh counters for one shop.
	/// </summary>
	public class ShopData
	{
		/// <summary>
		/// isConst selects lazy CSV loading in ShopItemList; shopId goes to that loader and to
		/// error logs.
		/// </summary>
		public ShopData(bool isConst, int shopId)
		{
			this.isConst = isConst;
			this.shopId = shopId;
		}

		/// <summary>
		/// 剩余免费刷新次数
		/// </summary>
		private int freeRefreshNum;
		public int FreeRefreshNum
		{
			get
			{
				return freeRefreshNum;
			}
		}

		private int _refreshTime;
		public int refreshTime
		{
			get
			{
				return _refreshTime;
			}
		}

		/// <summary>
		/// 具体商店的 商品列表 已排序
		/// </summary>
		private List<ShopItemCVO> shopItemList = new List<ShopItemCVO>();
		private int shopId;
		private bool isConst;
		/// <summary>
		/// Set by a CSV load or by Update; the shown code never resets it.
		/// </summary>
		private bool isInit;
		public bool IsInit
		{
			get { return isInit; }
		}
		public List<ShopItemCVO> ShopItemList
		{
			get
			{
				// Loading is retried on each access while the list stays empty.
				if (isConst && shopItemList.Count == 0)
				{
					shopItemList = SingletonGeneric<ResMan>.Instance.LoadCSV_TotalShopListByShopType(shopId);
					isInit = true;
				}
				return shopItemList;
			}
		}

		public void Update(SC_ShopItems data)//根据获取消息初始化商店数据
		{

			// Items from the previous message are dropped; the list is rebuilt only from this
			// message.
			this.shopItemList.Clear();//清空之前的数据
			freeRefreshNum = data.freeRefreshNum;
			_refreshTime = data.time;
			for (int i = 0; i < data.itemInfo.Count; i++)
			{
				// The item definition is looked up by shopItemId, then its Num is overwritten with
				// the server count.
				ShopItemCVO temp = SingletonGeneric<ResMan>.Instance.LoadCSV_ShopItemInfo(data.itemInfo[i].shopItemId);
				// A count of -1 becomes 9999, so such items show a large stock and subtraction
				// after buying still works. Example: -1 becomes 9999, and buying 3 leaves 9996.
				if (data.itemInfo[i].num == -1)
					temp.Num = 9999;
				else
					temp.Num = data.itemInfo[i].num;
				this.shopItemList.Add(temp);
			}
			// OrderBy and ThenBy are stable, so items with equal ConditionType and ConditionValue
			// keep the server's order.
			shopItemList = shopItemList.OrderBy(fo => fo.ConditionType).ThenBy(fo => fo.ConditionValue).ToList();
			isInit = true;

		}

		/// <summary>
		/// 根据购买商品后商品数量变化  更新具体的商品信息
		/// </summary>
		/// <param name="itemid"></param>
		/// <param name="usedNum"></param>
		public void UpdateDataAfterShopped(int itemid, int usedNum)
		{
			// Reading ShopItemList first can trigger the lazy CSV load, so the field read inside
			// the loop is already filled; only the first item with the id is changed.
			for (int i = 0; i < ShopItemList.Count; i++)
			{
				if (shopItemList[i].ItemId == itemid)
				{
					shopItemList[i].Num -= usedNum;
					return;
				}
			}
			Logger.LogError(string.Format("刚才购买的物品ID --{0} 未在商店类型 {1} 的数据库中找到", itemid, this.shopId));
		}
	}

	/// <summary>
	/// UnityEvent carrying a list of BatchNode; it adds no members.
	/// </summary>
	public class sweepEvent : UnityEvent<List<BatchNode>>
	{
	}
	public class StoryFingerGuideController
	{
		/// <summary>
		/// Supplies story progress (max story and node, fight story, per-story node lists) for
		/// every target calculation.
		/// </summary>
		private readonly StoryData _storyData;
		public StoryFingerGuideController(StoryData storyData)
		{
			this._storyData = storyData;
		}

		private StoryFingerStateEnum _fingerStateEnum;
		public StoryFingerStateEnum FingerStateEnum
		{
			get { return _fingerStateEnum; }
		}

		private int _needShowStoryId;
		private int _needShowNodeId;

		/// <summary>
		/// obj[0] and obj[1] are unboxed to int, which throws if they hold another type; a missing
		/// argument becomes -1. None and Battle store only the state, and their target is worked
		/// out later in GetNeedShowData.
		/// </summary>
		public void UpdateStoryFingerState(StoryFingerStateEnum fingerState, params object[] obj)
		{
			this._fingerStateEnum = fingerState;
			int paramFirst = obj == null || obj.Length <= 0 ? -1 : (int)obj[0];
			int paramSecond = obj == null || obj.Length <= 1 ? -1 : (int)obj[1];
			switch (fingerState)
			{
				case StoryFingerStateEnum.None:
					break;
				case StoryFingerStateEnum.Battle:
					break;
				case StoryFingerStateEnum.TaskBox:
					SaveData_FromTaskBox(paramFirst);
					break;
				case StoryFingerStateEnum.TaskNode:
					SaveData_FromTaskNode(paramFirst);
					break;
				case StoryFingerStateEnum.JumpUi:
					SaveData_FromJumpUi(paramFirst, paramSecond);
					break;
				case StoryFingerStateEnum.TaskStory:
					SaveData_FromTaskStory(paramFirst);
					break;
			}
		}

		/// <summary>
		/// -1 marks that no story or node is chosen.
		/// </summary>
		public void ResetTaskOriginPoint()
		{
			this._fingerStateEnum = StoryFingerStateEnum.None;
			this._needShowNodeId = -1;
			this._needShowStoryId = -1;
		}

		/// <summary>
		/// Steps run in order. None picks the max story, or the next one once IsMax is set. Battle
		/// takes the fight story and switches back to None, so the same call still computes a node
		/// and later calls start from progress. Before IsInit only the raw max story and node are
		/// used. TaskBox, TaskNode and JumpUi skip the calculation and return the ids their
		/// SaveData methods stored.
		/// </summary>
		public Map GetNeedShowData()
		{
			if (_fingerStateEnum == StoryFingerStateEnum.None)
			{
				_needShowStoryId = !_storyData.IsMax ? _storyData.CurrentMaxStory : (_storyData.CurrentMaxStory + 1);
			}
			if (_fingerStateEnum == StoryFingerStateEnum.Battle)
			{
				_needShowStoryId = _storyData.CurrentFightStoryId;
				_fingerStateEnum = StoryFingerStateEnum.None;
			}
			if (!_storyData.IsInit)
			{
				_needShowStoryId = _storyData.CurrentMaxStory;
				_needShowNodeId = _storyData.CurrentMaxNode;
			}
			else if (_fingerStateEnum == StoryFingerStateEnum.Battle || _fingerStateEnum == StoryFingerStateEnum.None || _fingerStateEnum == StoryFingerStateEnum.TaskStory)
			{
				List<StoryNodeData> data = _storyData.GetPerStoryData(_needShowStoryId).EveryNodeData;
				// The story counts as cleared if a later story is reached, or if the max node is
				// its last node and has stars. Example: 5 nodes, CurrentMaxNode 4, StarNums 2
				// gives cleared; CurrentMaxNode 3 does not.
				bool isCleanMaxCurrentStory = _storyData.CurrentMaxStory > _needShowStoryId || (_storyData.CurrentMaxNode == data.Count - 1 && data[_storyData.CurrentMaxNode].StarNums > 0);
				if (!isCleanMaxCurrentStory)
				{
					_needShowNodeId = data[_storyData.CurrentMaxNode].NodeId;
				}
				else
				{
					// In a cleared story, the first node whose event IncidentType is 1 and that
					// has fewer than 3 stars is chosen; if none qualifies the node stays -1.
					_needShowNodeId = -1;
					for (int j = 0; j < data.Count; j++)
					{
						StoryNodeData node = data[j];
						C_StoryEventInfo evtInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(node.NodeId);
						if (evtInfo.IncidentType == 1 && node.StarNums < 3)
						{
							_needShowNodeId = node.NodeId;
							break;
						}
					}
				}
			}
			return new Map(_needShowStoryId, _needShowNodeId);
		}
		private void SaveData_FromTaskNode(int nodeId)
		{
			// The story id comes from the event table entry for the node id.
			C_StoryEventInfo evtInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(nodeId);
			this._needShowNodeId = nodeId;
			this._needShowStoryId = evtInfo.StoryId;
		}
		private void SaveData_FromTaskBox(int boxId)
		{
			C_StoryBoxInfo boxInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryBoxInfo(boxId);
			// The box id itself is stored as the node id.
			this._needShowNodeId = boxInfo.Id;
			this._needShowStoryId = boxInfo.StoryId;

		}
		private void SaveData_FromJumpUi(int storyid, int nodeIndex)
		{
			// storyid is stepped up by one, and nodeIndex is a position in that story's node list
			// that is turned into a NodeId. Example: storyid 2, nodeIndex 0 gives story 3 and the
			// id of its first node; an index past the end throws.
			this._needShowStoryId = storyid + 1;
			this._needShowNodeId = _storyData.GetPerStoryData(_needShowStoryId).EveryNodeData[nodeIndex].NodeId;

		}
		private void SaveData_FromTaskStory(int storyid)
		{
			// The node id is left as it was; GetNeedShowData recomputes it for TaskStory once
			// story data is initialised.
			this._needShowStoryId = storyid;
		}

	}
}
