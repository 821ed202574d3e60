/*
 * Shows a paged leaderboard window with one toggle per rank type, built from a config list sorted
 * by Ranking. Choosing a toggle stores the type in the static currentType, which the row items
 * read. It then redoes the header layout and either asks the server for that rank with
 * CS_RANK_INFO or draws from data already held in ClientDateBase. The SC_RANK_INFO reply comes
 * back through MsgCallBack and triggers a full redraw. Each row item is opened with an absolute
 * index into the rank list, so paging only shifts that index by the number of rows.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;


public class UI_Rank : UI_Behaviour_Language
{
    #region //各个组件
    private Button button__close;
    private Button button__left;
    private Button button__right;
    private Text text__page_num;
    private Text text__own_rank;
    private Text text__rank_num;
    /// <summary>
    /// Rows per page, taken in OnInitWindow from the number of row items under Grid_rank; static
    /// like _currentType.
    /// </summary>
    private static int defaultShowNumPerPage;
    private GridLayoutGroup m_gridLayoutGroup;
    private GameObject gameobject_army_title;

    private ScrollRect m_scrollRect;

    private Transform parentDummyRoot;
    /// <summary>
    /// Filled from existing children at init, then replaced through the ref argument in
    /// CreatRankList.
    /// </summary>
    private UI_Rank_ToggleItemController[] uiRankToggleItem_Arrary;
    private UI_Rank_PlayerInfo_ItemController[] uiRankPlayerInfoItem_arrary;
    #endregion

    #region 参数
    /// <summary>
    /// Guards CreatRankList so the toggles are built only on the first open.
    /// </summary>
    private bool hasCreat;
    /// <summary>
    /// Zero-based page index; the page label shows currentPage + 1.
    /// </summary>
    private int currentPage;
    private int maxPage;
    /// <summary>
    /// Static so every UI_Rank_PlayerInfo_ItemController can read the selected type through
    /// currentType without holding a reference to this window.
    /// </summary>
    private static int _currentType;
    private List<C_RankConfigInFo> totalShow_rankList = new List<C_RankConfigInFo>();
    /// <summary>
    /// Language key for the fifth header column, chosen per rank type in UpdateUi.
    /// </summary>
    private string fifthDes;
    public static int currentType { get { return _currentType; } }
    private Text Text__Language_topTitle;
    private Text Text__Des_First;
    private Text Text__Des_Second;
    private Text Text__Des_Third;
    private Text Text__Des_Fourth;
    private Text Text__Des_Fifth;
    #endregion

    public override UIOpenWayTypeEnum GetUiType()
	{
		return UIOpenWayTypeEnum.Pop;
	}

    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        button__close = transform.Find("button__close").GetComponent<Button>();
        button__left = transform.Find("button__left").GetComponent<Button>();
        button__right = transform.Find("button__right").GetComponent<Button>();
		text__page_num = transform.Find("text__page_num").GetComponent<Text>();
        this.text__own_rank = transform.Find("OwnRank/text__own_rank").GetComponent<Text>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__left.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__right.gameObject).onClick = OnClick;

        m_gridLayoutGroup = transform.Find("RankTitle").GetComponent<GridLayoutGroup>();
        gameobject_army_title = transform.Find("RankTitle/Title4").gameObject;

        parentDummyRoot = transform.Find("ScrollRect_rank_toggle/Grid_rank_toggle");

        // The config list is sorted by Ranking right after loading, before CreatRankList turns it
        // into toggles.
        totalShow_rankList = ResMan.Instance.LoadCsv__RankInfoList_ForUiRank();
        //排个序
        totalShow_rankList = totalShow_rankList.OrderBy(fo => fo.Ranking).ToList();

        m_scrollRect = transform.Find("ScrollRect_rank_toggle").GetComponent<ScrollRect>();
        uiRankToggleItem_Arrary = transform.Find("ScrollRect_rank_toggle/Grid_rank_toggle").GetComponentsInChildren<UI_Rank_ToggleItemController>(true);
        //玩家项目
        uiRankPlayerInfoItem_arrary = transform.Find("Grid_rank").GetComponentsInChildren<UI_Rank_PlayerInfo_ItemController>(true);
        // Page size follows the row layout: with 10 row items, page 0 shows list indices 0 to 9
        // and page 1 shows 10 to 19.
        defaultShowNumPerPage = uiRankPlayerInfoItem_arrary.Length;


        text__rank_num =transform.Find("OwnRank/text__rank_num").GetComponent<Text>();


        // Registers this window for SC_RANK_INFO replies, which are handled in MsgCallBack.
        MsgManager.Instance.AddMsgCallBack(MsgCode.SC_RANK_INFO, this);
    }


    protected override void OnOpenWindow(params object[] objects)
    {
        // Set while the window is open and cleared again in OnCloseWindow.
        msgCallBack__doNotCheckUi = true; 

        CreatRankList();
		
		//重置
		for (int i = 0; i < uiRankToggleItem_Arrary.Length; i++)
		{
			// Every toggle is cleared before the first one is switched on, so the first item is
			// the selected one when the window opens.
			uiRankToggleItem_Arrary[i].SetToggleInvoke(false);
		}
		//设置默认
		uiRankToggleItem_Arrary[0].SetToggleInvoke(true);
        // Scrolls the toggle list back to its top.
        m_scrollRect.verticalNormalizedPosition = 1f;
        Logic_Main.Ui_main.ActiveUI_AfterTween(this);
	}

    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        msgCallBack__doNotCheckUi = false;
    }

    #region //自己的方法

    //创建排行列表
    private void CreatRankList()
    {
        if (hasCreat)
            return;

        // The helper builds toggle items from totalShow_rankList under parentDummyRoot using the
        // named widget and writes the resulting array back into uiRankToggleItem_Arrary.
        UI_Behaviour_Helper.CreatComponentThenUpdateUi(totalShow_rankList, ref uiRankToggleItem_Arrary, "Widget_UI_Rank_togglescene", parentDummyRoot);
        hasCreat = true;
    }
    //toggle切换。
    public void OnRankToggleValueChanged(int type)
    {
        // Set before UpdateUi and the row items run, because both read the type through
        // currentType.
        _currentType = type;
        currentPage = 0;
        UpdateUi();

        text__page_num.text = "1";
        //根据有无数据决定请求的方式
        if (ClientDateBase.Instance()._totalRankData.CanRequestRankDataFromSever(type))
        {
            // The server is asked only when the rank store says this type may be requested, and
            // its reply redraws through MsgCallBack; otherwise the data already held is drawn at
            // once.
            Msg.CS_RankInfo ct = new Msg.CS_RankInfo();
            ct.rankId = type;
            Session.Send(MsgCode.CS_RANK_INFO, ct);
        }
        else
        {
            UpdateData();
        }
    }


    //没选中一次，会调用
    public void ResetRankList()
    {
        // Called when a toggle turns off, so rows of the previous type are hidden.
        for (int i = 0; i < uiRankPlayerInfoItem_arrary.Length; i++)
        {
            this.uiRankPlayerInfoItem_arrary[i].gameObject.SetActive(false);
        }
    }

    //要是有勇战狂徒，
    private void UpdateUi()
    {
        // Type 10 drops the army column and widens the header spacing from 50 to 90.
        // UI_Rank_PlayerInfo_ItemController applies the same layout to each row, so the columns
        // stay aligned.
        if (currentType == 10)
        {
            gameobject_army_title.SetActive(false);
            m_gridLayoutGroup.spacing = new Vector2(90, 0);
        }
        else
        {
            gameobject_army_title.SetActive(true);
            m_gridLayoutGroup.spacing = new Vector2(50, 0);
        }
        // Types without a case keep the fifthDes of the previously chosen type.
        switch (currentType)
        {
            case 1:
                fifthDes = "RankUI1014";
                break;
            case 2:
                fifthDes = "RankUI1014";
                break;
            case 3:
                fifthDes = "RankUI1002";
                break;
            case 7:
                fifthDes = "RankUI1015";
                break;
            case 8:
                fifthDes = "RankUI1012";
                break;
            case 9:
                fifthDes = "RankUI1013";
                break;
            case 10:
                fifthDes = "RankUI1012";
                break;
            default:
                break;
        }
        CanUpdateLanguage();
        SetLanguageImage(Text__Des_Fifth, fifthDes);

    }
    //数据
    private void UpdateData(bool allData = true)
    {
        for (int i = 0; i < uiRankPlayerInfoItem_arrary.Length; i++)
        {
            // Example: with 8 rows per page and currentPage 2, the rows receive indices 16 to 23.
            // Rows whose index is past the end of the list hide themselves.
            uiRankPlayerInfoItem_arrary[i].OpenWindow(i + currentPage * defaultShowNumPerPage);
        }

        text__page_num.text = (currentPage + 1).ToString();
        //当request的时候，只需要刷新页面
        if (!allData)
            return;

        // A missing rank entry gives -1, and any rank of zero or less shows the Rank1001 language
        // text instead of a number.
        int rank = ClientDateBase.Instance()._totalRankData.GetRankDate(currentType) != null ? ClientDateBase.Instance()._totalRankData.GetRankDate(currentType).Rank : -1;
        //未上榜
        text__rank_num.text = rank <= 0 ? ResMan.Instance.LoadCSV_Language("Rank1001") : rank.ToString();

    }

    #endregion
	
	#region //事件监听 响应
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Rank>();
            return;
        }
        else if (go == button__left.gameObject)
        {
            // Left paging stops at page 0.
            if (currentPage < 1)
                return;
            currentPage --;
            // Passing false redraws only the rows and the page label, leaving the own-rank text as
            // it is.
            UpdateData(false);
            return;
        }
        else if (go == button__right.gameObject)
        {
            // With no data for the current type there is nothing to page through.
            var rankDate = ClientDateBase.Instance()._totalRankData.GetRankDate(currentType);
            if (rankDate == null)
                return;
            // Example: 25 entries at 10 rows per page gives maxPage 3, so currentPage can reach 2.
            // An empty list gives maxPage 0, and the button does nothing.
            maxPage = Mathf.CeilToInt((float)rankDate.GetRankList().Count / (float)defaultShowNumPerPage);
            if (currentPage >= (maxPage - 1))
                return;
            currentPage ++;
            UpdateData(false);
            return;
        }
    }
    
    public override void MsgCallBack(Packet pack)
    {
        SC_RankInfo msg = pack.ReadProtobuf<SC_RankInfo>();
        int type = msg.rankId;
        // Replies for a type other than the selected one, or arriving while the window is not in
        // the Opening state, are dropped.
        if(type == currentType && GetUiState() == UIState.Opening)
            UpdateData();
    }

	#endregion

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // Header texts are found by path under RankTitle; Title4 is the army column that UpdateUi
        // hides for type 10.
        Text__Language_topTitle = transform.Find("Title/text__title").GetComponent<Text>();
        Text__Des_First = transform.Find("RankTitle/Title1/text__word").GetComponent<Text>();
        Text__Des_Second = transform.Find("RankTitle/Title2/text__word").GetComponent<Text>();
        Text__Des_Third = transform.Find("RankTitle/Title3/text__word").GetComponent<Text>();
        Text__Des_Fourth = transform.Find("RankTitle/Title4/text__word").GetComponent<Text>();
        Text__Des_Fifth = transform.Find("RankTitle/Title5/text__word").GetComponent<Text>();
        
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Text__Des_Fifth gets a fixed key here, and UpdateUi sets it again from fifthDes after a
        // type is chosen.
        SetLanguageImage(Text__Language_topTitle, "RankUI1016");
        SetLanguageImage(Text__Des_First, "RankUI1008");
        SetLanguageImage(Text__Des_Second, "RankUI1009");
        SetLanguageImage(Text__Des_Third, "RankUI1010");
        SetLanguageImage(Text__Des_Fourth, "RankUI1011");
        SetLanguageImage(Text__Des_Fifth, "RankUI1009");
        SetLanguageImage(this.text__own_rank, "Rank1002");

    }


}
