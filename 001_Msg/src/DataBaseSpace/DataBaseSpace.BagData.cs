/*
 * Keeps the player's bag as five item lists, one per bag page. UpdateBagData fills each server
 * item from the item table and routes it by page to BaseUpdateBagData. That method inserts,
 * updates or removes the item by server id and returns a re-sorted copy, which replaces the page
 * list. The lookups pick a page through GetItemListByType and scan it linearly by table id or
 * server id. The id-only count lookup tries every page in turn.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;


namespace DataBaseSpace
{
	/// <summary>
	/// 背包数据
	/// </summary>
	public class BagData {

		/// <summary>
		/// Set to true only once a non-empty server list has arrived.
		/// </summary>
		public bool isInit = false;

		List<C_ItemInfo> GernralInfoList = new List<C_ItemInfo>();           //普通背包List
		List<C_ItemInfo> EqpMaterialInfoList = new List<C_ItemInfo>();      //矿石材料背包List:
		/// <summary>
		/// This list and RunMateriallInfoList are public, but every update swaps in a new list
		/// object. A reference kept from before an update therefore no longer sees later changes.
		/// </summary>
		public List<C_ItemInfo> EqpGemInfoList = new List<C_ItemInfo>();            //宝石背包List
		List<C_ItemInfo> HeroPieceInfoList = new List<C_ItemInfo>();         //碎片背包List
		public List<C_ItemInfo> RunMateriallInfoList = new List<C_ItemInfo>();       //材料背包List


		/// <summary>
		/// 更新背包数据.
		/// </summary>
		/// <param name="SeverList">Sever list.</param>
		public void UpdateBagData(List<Msg.ItemInfo> SeverList)
		{
			// A null or empty list changes nothing and leaves isInit as it was.
			if (SeverList == null || SeverList.Count == 0)
			{
				return;
			}
			isInit = true;
			for (int i = 0; i < SeverList.Count; i++)
			{
				C_ItemInfo inFoVo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(SeverList[i].itemDataId);
				// Ids missing from the item table are skipped before any server data is copied in.
				if (!SingletonGeneric<LoaderManager>.Instance.GetTable<ItemCTable>().Contains(SeverList[i].itemDataId))
				{
					continue;
				}
				inFoVo.ItemSeverID = SeverList[i].itemId;
				inFoVo.Count = SeverList[i].itemNum;
				// An item whose page matches none of the five cases is not stored anywhere.
				switch (inFoVo.AttributionPage)
				{
					case (int)UI_Enum.UIBagTypeEnum.General:
						GernralInfoList = BaseUpdateBagData(GernralInfoList, inFoVo);
						break;
					case (int)UI_Enum.UIBagTypeEnum.EqpMaterial:
						EqpMaterialInfoList = BaseUpdateBagData(EqpMaterialInfoList, inFoVo);
						break;
					case (int)UI_Enum.UIBagTypeEnum.EqpGem:
						EqpGemInfoList = BaseUpdateBagData(EqpGemInfoList, inFoVo);
						break;
					case (int)UI_Enum.UIBagTypeEnum.HeroPieces:
						HeroPieceInfoList = BaseUpdateBagData(HeroPieceInfoList, inFoVo);
						break;
					case (int)UI_Enum.UIBagTypeEnum.Rune:
						RunMateriallInfoList = BaseUpdateBagData(RunMateriallInfoList, inFoVo);
						break;
				}
			}
		}
		/// <summary>
		/// Returns a new list sorted by ItemColour and then by Id, both descending. Callers must
		/// assign it back to the page field.
		/// </summary>
		List<C_ItemInfo> BaseUpdateBagData(List<C_ItemInfo> infoList, C_ItemInfo inFo)
		{
			if (infoList.Count > 0)
			{
				for (int i = 0; i < infoList.Count; i++)
				{
					if (infoList[i].ItemSeverID == inFo.ItemSeverID)
					{
						// A count of zero means the item is gone, so its entry is removed.
						if (inFo.Count == 0)
						{
							infoList.Remove(infoList[i]);
						}
						else
						{
							infoList[i].Count = inFo.Count;
						}
						break;
					}
					// Adding inside the loop makes the next pass reach the new entry itself, which
					// then matches. For example, with list [A] and a new B with count 0, B is
					// added at i=0, found at i=1 and removed. So a zero count never stays in a
					// non-empty list.
					if (i == infoList.Count - 1 && infoList[i].ItemSeverID != inFo.ItemSeverID)
					{
						infoList.Add(inFo);
					}
				}
			}
			else
			{
				// On an empty list the item is added without its count being checked.
				infoList.Add(inFo);
			}
			return infoList.OrderByDescending(item => item.ItemColour).ThenByDescending(item => item.Id).ToList();
		}


		/// <summary>
		/// 通过配置表的ID索引ServerID
		/// </summary>
		/// <returns>The compare a item identifier and a item identifier.</returns>
		/// <param name="RequestInfo">Request info.</param>
		/// <param name="type">Type.</param>
		public int CompareItemIDGetItemSeverID(UI_Enum.UIBagTypeEnum type, int RequestInfo)
		{
			List<C_ItemInfo> TypeInfoList = GetItemListByType(type);
			// Returns -1 when no entry on that page has the table id.
			int temSeverid = -1;
			for (int i = 0; i < TypeInfoList.Count; i++)
			{
				if (TypeInfoList[i].Id == RequestInfo)
				{
					temSeverid = TypeInfoList[i].ItemSeverID;
					break;
				}
			}
			return temSeverid;
		}

		/// <summary>
		/// 通过配置表的ID的返回数量
		/// </summary>
		/// <returns>The compare item I dget item count.</returns>
		/// <param name="type">Type.</param>
		/// <param name="RequestInfo">Request info.</param>
		public int CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum type, int RequestInfo)
		{
			// Only the first entry with the table id is read, and 0 means none was found.
			List<C_ItemInfo> TypeInfoList = GetItemListByType(type);
			int temCount = 0;
			for (int i = 0; i < TypeInfoList.Count; i++)
			{
				if (TypeInfoList[i].Id == RequestInfo)
				{
					temCount = TypeInfoList[i].Count;
					break;
				}
			}
			return temCount;
		}

		/// <summary>
		/// 物品查找
		/// </summary>
		/// <returns>The compare item I dget item count.</returns>
		/// <param name="RequestInfo">Request info.</param>
		public int CompareItemIDGetItemCount(int RequestInfo)
		{
			// Pages are tried in the order General, EqpMaterial, EqpGem, HeroPieces, Rune, and the
			// first positive count wins. For example, 0 in General and 4 in EqpGem returns 4
			// without checking further.
			int currencyIndex = 0;
			currencyIndex = CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.General, RequestInfo);
			if (currencyIndex > 0)
			{
				return currencyIndex;
			}
			currencyIndex = CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.EqpMaterial, RequestInfo);
			if (currencyIndex > 0)
			{
				return currencyIndex;
			}
			currencyIndex = CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.EqpGem, RequestInfo);
			if (currencyIndex > 0)
			{
				return currencyIndex;
			}
			currencyIndex = CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.HeroPieces, RequestInfo);
			if (currencyIndex > 0)
			{
				return currencyIndex;
			}
			currencyIndex = CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.Rune, RequestInfo);
			return currencyIndex;
		}

		/// <summary>
		/// 修改道具数量
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="RequestInfo">Request info.</param>
		public void CompareItemIDChangeItemCount(UI_Enum.UIBagTypeEnum type, int RequestInfo, int newCount)
		{
			List<C_ItemInfo> TypeInfoList = GetItemListByType(type);
			for (int i = 0; i < TypeInfoList.Count; i++)
			{
				if (TypeInfoList[i].Id == RequestInfo)
				{
					// newCount is added to the current count, not assigned, so spending needs a
					// negative value. Only the first entry with the id changes, and a missing id
					// changes nothing.
					TypeInfoList[i].Count += newCount;
					break;
				}
			}
		}

		/// <summary>
		/// 判断特定物品个数够不够
		/// </summary>
		/// <returns><c>true</c>, if meet cost condition was judged, <c>false</c> otherwise.</returns>
		/// <param name="itemInFo">Item in fo.</param>
		public bool JudgeMeetCostCondition(C_ItemInfo itemInFo)
		{
			UI_struct.Map CostItem = itemInFo._UseCostItem;
			// A key of -1 means using the item costs nothing.
			if (CostItem.Key != -1)
			{
				// The owned count comes from the bag held by ClientDateBase, across all pages. For
				// example, a cost of 5 with 3 owned returns false.
				if (ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(itemInFo._UseCostItem.Key) < itemInFo._UseCostItem.Value)
				{
					return false;
				}
			}
			return true;
		}

		public C_ItemInfo GetItemInfoByItemSeverID(UI_Enum.UIBagTypeEnum type, int itemSeverId)
		{
			List<C_ItemInfo> itemList = GetItemListByType(type);
			for (int i = 0; i < itemList.Count; i++)
			{
				if (itemList[i].ItemSeverID == itemSeverId)
				{
					return itemList[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike the server-id lookup, this matches the table id and returns the first such entry,
		/// or null.
		/// </summary>
		public C_ItemInfo GetItemInfoByItemItemId(UI_Enum.UIBagTypeEnum type, int itemId)
		{
			List<C_ItemInfo> itemList = GetItemListByType(type);
			for (int i = 0; i < itemList.Count; i++)
			{
				if (itemList[i].Id == itemId)
				{
					return itemList[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 通过数据类型返回物品数据类型最为安全
		/// </summary>
		/// <returns>The item list by type.</returns>
		/// <param name="type">Type.</param>
		public List<C_ItemInfo> GetItemListByType(UI_Enum.UIBagTypeEnum type)
		{
			switch (type)
			{
				case UI_Enum.UIBagTypeEnum.General:
					return GernralInfoList;
				case UI_Enum.UIBagTypeEnum.EqpMaterial:
					return EqpMaterialInfoList;
				case UI_Enum.UIBagTypeEnum.EqpGem:
					return EqpGemInfoList;
				case UI_Enum.UIBagTypeEnum.HeroPieces:
					return HeroPieceInfoList;
				case UI_Enum.UIBagTypeEnum.Rune:
					return RunMateriallInfoList;
			}
			// Any value outside the five pages returns null.
			return null;
		}
	}
}
