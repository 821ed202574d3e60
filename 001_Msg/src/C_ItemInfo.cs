/*
 * Item view that joins one item table row with a per-player count and server id, plus localized
 * text. SetItemCvo loads the row, and every table-backed property and text method reads through
 * it, so it must be called first. The name is localized once and reused until the client language
 * changes; the description is looked up again on each read. ItemCTable adds a lookup of the first
 * row matching a type pair.
 */
using UnityEngine;
using System.Collections.Generic;
using UI_struct;



	/// <summary>
	/// 道具动态数据
	/// </summary>
	public class C_ItemInfo
	{

		 /// <summary>
		 /// Row set by SetItemCvo; it is the only source for the table-backed properties and the
		 /// text lookups.
		 /// </summary>
		 ItemCVO cvo;

		private int count;

		private int itemSeverId;

		/// <summary>
		/// Language the cached _name was built in. It starts at the enum default, so the first
		/// GetItemName call rebuilds the name when the client language differs from that default or
		/// when no name is cached.
		/// </summary>
		private LanguageEnum _currentLanguageEnum;
		private string _name;
		private string _des = string.Empty;

		public C_ItemInfo()
		{
		}

		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get { return cvo.Id; }
		}

		/// <summary>
		/// 道具系统页
		/// </summary>
		public int ItemType
		{
			get { return cvo.ItemType; }
		}

		/// <summary>
		/// 道具类别
		/// </summary>
		public int SmallType
		{
			get { return cvo.smallType; }
		}

		/// <summary>
		/// 道具使用方式
		/// </summary>
		public int UseType
		{
			get { return cvo.UseType; }
		}

		/// <summary>
		/// 消耗碎片数
		/// </summary>
		public int ComposeNum
		{
			get { return cvo.ComposeNum; }
		}

		/// <summary>
		/// 升级后道具
		/// </summary>
		public int NextID
		{
			get { return cvo.NextID; }
		}

		/// <summary>
		/// 道具系统页
		/// </summary>
		public int AttributionPage
		{
			get { return cvo.AttributionPage; }
		}

		/// <summary>
		/// 道具颜色
		/// </summary>
		public int ItemColour
		{
			get { return cvo.ItemColour; }
		}

		/// <summary>
		/// 图标名字
		/// </summary>
		public string ItemIcon
		{
			get { return cvo.ItemIcon; }
		}

		/// <summary>
		/// 跳转UI类型
		/// </summary>
		public int JumpUiType
		{
			get { return cvo.JumpUiType; }
		}

		/// <summary>
		/// 使用道具效果1
		/// </summary>
		public List<int> _UseEffect1
		{
			get { return cvo._UseEffect1; }
		}

		/// <summary>
		/// 使用道具消耗物品
		/// </summary>
		public UI_struct.Map _UseCostItem
		{
			get { return cvo._UseCostItem; }
		}

		/// <summary>
		/// 跳转UI
		/// </summary>
		public UI_struct.MapList<int> _JumpUi
		{
			get { return cvo._JumpUi; }
		}

		/// <summary>
		/// 跳转UI参数
		/// </summary>
		public UI_struct.MapList<int> _jumpvalue
		{
			get { return cvo._jumpvalue; }
		}

		/// <summary>
		/// npcid
		/// </summary>
		public List<int> _Npc
		{
			get { return cvo._Npc; }
		}

		/// <summary>
		/// 跳转描述
		/// </summary>
		public UI_struct.MapList<string> _JumpDes
		{
			get { return cvo._JumpDes; }
		}

		/// <summary>
		/// 道具数量
		/// </summary>
		public int Count
		{
			// Held on this object, not read from the table; 0 until a caller sets it, as with
			// ItemSeverID.
			get { return count; }
			set { count = value; }
		}

		/// <summary>
		/// 道具服务器ID
		/// </summary>
		public int ItemSeverID
		{
			get { return itemSeverId; }
			set { itemSeverId = value; }
		}

		/// <summary>
		/// 在CSV表里的未翻译的名字
		/// </summary>
		public string cvoName
		{
			get { return cvo.ItemName; }
		}

		/// <summary>
		/// 名字
		/// </summary>
		public string GetItemName(bool forceNotTransferN)
		{
			// Rebuilds when nothing is cached and the row has a real name (not "-1"), or when the
			// client language has changed. forceNotTransferN only matters on a rebuild, so a
			// cached name is returned as it was built.
			if( ( string.IsNullOrEmpty (_name) && cvo.ItemName != "-1" )||
				ClientDateBase.Instance ().ClientLanguageEnum != _currentLanguageEnum)
			{
				_name = UI_Behaviour_Helper.GetItemName (this, forceNotTransferN);
				_currentLanguageEnum = ClientDateBase.Instance ().ClientLanguageEnum;
			}
			return _name;

		}

		public string Name
		{
			get { 
				return GetItemName (false);
			}
		}

		public string GetFunctionDes(bool forceNotTransferN = false)
		{
			// An empty key or "-1" means no function text, and string.Empty is returned without a
			// language lookup.
			if( !string.IsNullOrEmpty (cvo.functionDes) && cvo.functionDes != "-1" )
			{
				return ResMan.Instance.LoadCSV_Language (cvo.functionDes,false, forceNotTransferN);
			}
			return string.Empty;
		}

		/// <summary>
		/// 道具描述
		/// </summary>
		public string ItemDes
		{
			get 
			{ 
				// Looked up again on every read. For "-1", _des is returned as it stands, which is
				// empty on a new object.
				if(cvo.ItemDes != "-1"){
					_des = ResMan.Instance.LoadCSV_Language(cvo.ItemDes,false,false);
				}
				return _des;
			}
		}

		public void SetItemCvo(int id)
		{
			this.cvo = LoaderManager.Instance.GetTable<ItemCTable> ().Get (id);
		}
	}

public class ItemCTable : BaseTable<ItemCVO>
    {
        public ItemCTable()
        {
        }

        public int GetItemCvoByType(int itemType,int smallType)
        {
            // Linear scan in table order: returns the id of the first row whose ItemType and
            // smallType both match, or -1 when none does.
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].ItemType == itemType && dataList[i].smallType == smallType)
                {
                    return dataList[i].Id;
                }
            }
            return -1;
        }
    }
