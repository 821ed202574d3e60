/*
 * Shop window with a category tree and a scrolling item list. updateMenu builds the tree from
 * ShopCTable. The chapter shop gets one child per chapter, and each node carries a MenuData.
 * updateItem reads the selected node's MenuData, picks that shop's item list and builds one
 * HMDataProvider per item with price, affordability and stock. It also sets the currency header
 * and runs or stops the army-shop refresh countdown. Currency changes, tree selection and the
 * army-shop event all rerun updateItem, so any of them refreshes every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;

public class UI_Shop : UIWindow,UI_Interface.ICurrencyObserver
{
    [SerializeField]
    private HMTree mMenuTree;
    [SerializeField]
    private HMScrollView mItemScrollView;
    [SerializeField]
    private HMUIGroup mUiGroup ;
	[SerializeField]
	private Text mRefreshTime;

	private int chapterShopCount;

	/// <summary>
	/// Stored as each tree node's param. shopId selects the source in updateItem, and tableId is
	/// the chapter number for shop 1 or -1 otherwise.
	/// </summary>
	private struct MenuData{
		public int shopId;
		public int tableId;
		public MenuData(int _shopType,int _tableId){
			shopId = _shopType;
			tableId = _tableId;
		}
	}
	// CHINESE: 界面传入的打开参数
	private int mJumpParam;
    protected override void OnSetParamList(params object[] objects)
    {
		if (objects != null && objects.Length > 0) {
			mJumpParam = (int)objects [0] ;
		} else {
			mJumpParam = -1;
		}
    }
	protected override void OnInitWindow(){
		chapterShopCount = SingletonGeneric<ResMan>.Instance.LoadCSV_ChapterShop__TotalCount ();
	}

    protected override void OnOpenWindow()
    {
        updateMenu();
        updateItem();
    }

    public void UpdateCurrency(CurrencyEnum currencyEnum)
    {
        updateItem();
    }
    private void OnArmyShopChange(object _param)
    {
       
        updateItem();

    }
    private void updateItem()
    {
		// Needs updateMenu to have set a selection first, because the shop and chapter come only
		// from the selected node's param.
		MenuData tempData=(MenuData)mMenuTree.selectNode.GetNodeData().param;
		int shopId = tempData.shopId;
		int tableId = tempData.tableId;
        List<ShopItemCVO> tmpList = null;
		int refreshShop = 0;

        switch (shopId)
        {
			case 1:
			tmpList=ClientDateBase.Instance().TotalShopData.FliterChapterShopDataByClientAble( tableId);
			break;
              // Army shop: when its data is not loaded yet and the player is in an army, a list
              // request goes out. The current, possibly empty, list is still shown, and the
              // Event_OpenArmyShop listener redraws the rows.
              case 4 :
			ShopData data = ClientDateBase.Instance().TotalShopData.GetShopData(4);
			if(!data.IsInit && ClientDateBase.Instance().ArmyData.IsInArmy)
			{
				Msg.CS_ShopItems shopItem = new Msg.CS_ShopItems();
				shopItem.shopId = 4;
				Session.Send(MsgCode.CS_SHOP_LIST, shopItem);
			}
			tmpList = data.ShopItemList;
                // Sent to each row in its int array so the row can tell army-shop items apart.
                refreshShop = 1;
				break;
		default:
			  tmpList = SingletonGeneric<LoaderManager>.Instance.GetTable<ShopItemCTable>().GetShopType__TotalShopList(shopId);
                break;
        }

        int count = tmpList == null ? 0 : tmpList.Count;
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        string currencyIconPath = string.Empty;
        int currencyValue = -1;
        for (int i = 0; i < count; ++i)
        {
           

            ShopItemCVO temp = tmpList[i];
            currencyIconPath = "Sprites/Icon/CoinIcon/Icon" + temp._costCoin[0];
            currencyValue =  ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(temp._costCoin[0]);

            //数据提供单元的赋值
            HMDataProvider dataProvider = new HMDataProvider(temp);
            dataProvider.Add(currencyIconPath);

            //货币数量和按钮状态
            bool canbuy = currencyValue >= temp._costCoin[1];
            bool button1 = canbuy && temp.Num>0;
            dataProvider.Add(GameUtil.GetFitStr(temp._costCoin[1].ToString(), canbuy));
            dataProvider.Add(button1 ? HMDataProviderEnum.Enable : HMDataProviderEnum.Disable);
            
			dataProvider.Add(new int[]{temp.ItemId,temp.Num, refreshShop});
            dataList.Add(dataProvider);
        }
        mItemScrollView.SetDataList<HMDataProvider>(dataList);
        mItemScrollView.ResetPosition();
		// The header shows the currency icon and balance left from the last row, and it is updated
		// only when at least one item exists.
		if (count > 0)
        {
            HMDataProvider data2 = new HMDataProvider();
            data2.Add(currencyIconPath);
            data2.Add(currencyValue);
            mUiGroup.SetData(data2);
        }
		// The countdown runs only while the army shop is shown to an army member; every other case
		// stops it and hides the label.
		if (shopId == 4 && ClientDateBase.Instance ().ArmyData.IsInArmy) {
			mRefreshTime.gameObject.SetActive (true);
			BeginTimeCalculate ();
		} else {
			EndTimeCalculate ();
			mRefreshTime.gameObject.SetActive (false); 
		}
    }
    private  void updateMenu()
    {
        TreeNodeProvider tmpRoot = new TreeNodeProvider();
		ShopCTable table = SingletonGeneric<LoaderManager> .Instance .GetTable<ShopCTable> ();
		List<ShopCVO> tempTypes = table.GetAll();
		// Sorts ascending by sort: for sort 2 against 5 the comparer returns -1, for equal values
		// 0, and otherwise 1. Shop id 5 is then dropped from the menu.
		tempTypes.Sort ((x, y) => x.sort >= y.sort ? x.sort <= y.sort ? 0:1 : -1);
		tempTypes.RemoveAll (x => x.id==5);
		int chapterIndex = -1;

        for (int i = 0; i < tempTypes.Count; ++i)
        {
          
            ShopCVO temp = tempTypes[i];
            TreeNodeProvider menu = null;
			switch (temp.id) {
			case 1:
				menu = new TreeNodeProvider (new NodeData (SingletonGeneric<ResMan>.Instance.LoadCSV_Language (temp.shopName)));
				for (int j = 0; j < this.chapterShopCount; ++j)
				{
					int tempNum=j+1;
					// Builds a two-digit suffix from the chapter number plus 5. Chapter 1 gives
					// "06", so the key is "CityMap1006", and chapter 5 gives "10", so the key is
					// "CityMap1010".
					string tempString=(tempNum+5>=10)?(tempNum+5).ToString():"0"+(tempNum+5);
					menu.Add(new TreeNodeProvider(new NodeData(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CityMap10"+tempString),
						new MenuData(temp.id,tempNum))));
				}
				// Remembered so a small jump param can address a chapter child under this menu.
				chapterIndex=i;
				break;
			default:
				menu = new TreeNodeProvider(new NodeData(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(temp.shopName),new MenuData(temp.id,-1)));
				break;
			}
            
            if (menu != null)
            {
                tmpRoot.Add(menu);
            }
        }
		// Example: 103 selects top-level menu 3 and its first child, while 2 selects chapter child
		// 1 under the chapter shop menu.
		if (mJumpParam == -1) {
			tmpRoot.SelectFirst ();
		} else if (mJumpParam >= 100) {
			tmpRoot.SelectItem (new int[]{ mJumpParam - 100, 0 });
		} else {
			tmpRoot.SelectItem (new int[]{ chapterIndex, mJumpParam - 1 });
		}
		mMenuTree.SetData (tmpRoot);
    }

    /// <summary>
    /// Must match OnUnRegistWindow, which clears the same callbacks, currency observer and event
    /// listener.
    /// </summary>
    protected override void OnRegistWindow()
    {
        mMenuTree.OnSelectChange = OnMenuSelectChange;
        mMenuTree.OnClickPreHandle = OnMenuClickPreHandle;
        mItemScrollView.actionElementClick = OnItemClick;
        ClientDateBase.Instance().CurrencyData.Add( this);
        UIEventManager.AddListener(UIDefine.Event_OpenArmyShop, OnArmyShopChange);
    }

    protected override void OnUnRegistWindow()
    {
        mMenuTree.OnSelectChange = null;
        mItemScrollView.actionElementClick = null;
        mMenuTree.OnClickPreHandle = null;
        ClientDateBase.Instance().CurrencyData.Remove(this);
        UIEventManager.RemoveListener(UIDefine.Event_OpenArmyShop, OnArmyShopChange);

    }

    private void OnMenuSelectChange(HMTreeNode node, object _param)
    {
        updateItem();
    }

    /// <summary>
    /// Returning false stops the click, so a player outside an army gets the Shop1005 tip and
    /// cannot select the army shop.
    /// </summary>
    private bool OnMenuClickPreHandle(HMTreeNode node, object _param)
    {
        //参数可能会为空哦
		if (_param != null) {
			MenuData data=(MenuData)_param;
			if (data.shopId== 4 && !ClientDateBase.Instance ().ArmyData.IsInArmy) {
				ErrorDialog.ShowTips_Language ("Shop1005");
				return false;
			}
		}
        return true;
    }

	bool isInvoke = false;
	/// <summary>
	/// The isInvoke flag keeps repeated updateItem calls from starting more than one
	/// InvokeRepeating of calculateTime.
	/// </summary>
	private void BeginTimeCalculate(){
		if (!isInvoke) {
			isInvoke = true;
			// Starts at once and then runs every second.
			InvokeRepeating("calculateTime",0,1);
		}
	}
	private void EndTimeCalculate(){
		if (!isInvoke) {
			return;
		}
		CancelInvoke ("calculateTime");
		isInvoke = false;
	}
	private void calculateTime(){
		int lastSecond = ClientDateBase.Instance ().TotalShopData.GetShopData (4).refreshTime;
		int currenSeconds =  lastSecond - ClientTimeData.GetServerTime ();
		// When the refresh time has passed, the label is clamped to zero, the ticking stops and a
		// fresh army-shop list is requested; updateItem starts the countdown again later.
		if (currenSeconds < 0) {
			currenSeconds = 0;
			CancelInvoke ("calculateTime");
			isInvoke = false;
			Msg.CS_ShopItems shopItem = new Msg.CS_ShopItems ();
			shopItem.shopId = 4;
			Session.Send (MsgCode.CS_SHOP_LIST, shopItem);
		}
		// Only the hours, minutes and seconds parts are shown, so 3725 seconds reads "01:02:05".
		TimeSpan chazhi = new System.TimeSpan(0,0,0,currenSeconds);
		string rightTime = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("Army1060").Replace ("%1" , chazhi.Hours.ToString("00") + ":" + chazhi.Minutes.ToString("00") + ":" + chazhi.Seconds.ToString("00"));

		mRefreshTime.text = rightTime;
	}
    private void OnItemClick(GameObject go, object _param)
    {
        ShopItemCVO data = (ShopItemCVO)(_param as HMDataProvider).SelfData;
        // Items of shop 2 open the quick-purchase window with their item id. All other items open
        // the Exchange child panel with the full item data.
        if (data.ShopId == 2)
        {
			//传递目前道具id
			UIManager.Instance.OpenUi<UI_Quick_Purchase>(data.ItemId);
        }
        else
            transform.Find("Exchange").GetComponent<UI_Common_ExChange>().OpenWindow(data);
    }
}
