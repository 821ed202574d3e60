/*
 * Secret-field selection window. An area menu and a mode tab together pick one SecretFieldCVO, and
 * its drop preview, entry cost, remaining attempts, level range and background are redrawn
 * whenever either selection changes. Static field data comes from SecretFieldCTable and the
 * player's counts from SecretFieldSTable, both fetched once in OnInitWindow. The solo and team
 * buttons send a CS_SecretEnter for the current field once the local checks pass. OnRegistWindow
 * attaches the handlers and OnUnRegistWindow clears the same ones.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_SecretField : UIWindow
{

    [SerializeField]
    private HMList mMenuList;
    [SerializeField]
    private HMUIGroup mDropList;
    [SerializeField]
    private HMTab mModeTab;
    [SerializeField]
    private HMUIGroup mDesGroup;
    [SerializeField]
    private Image mBgImage;
    [SerializeField]
    private GameObject mBtnInstruction;
    [SerializeField]
    private GameObject mBtnSingleFight;
    [SerializeField]
    private GameObject mBtnTeamFight;

    private SecretFieldCTable mSecretFieldCTable;
    private SecretFieldCVO mCurrentField = null;
    private SecretFieldSTable mSecretFieldSTable;

    protected override void OnInitWindow()
    {
        mSecretFieldCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<SecretFieldCTable>();
        mSecretFieldSTable = DataManager.GetTable<SecretFieldSTable>();
    }

    protected override void OnRegistWindow()
    {
        UGUI_EventListener.Get(mBtnInstruction).onClick = OnBtnClick;
        UGUI_EventListener.Get(mBtnSingleFight).onClick = OnBtnClick;
        UGUI_EventListener.Get(mBtnTeamFight).onClick = OnBtnClick;
        mMenuList.actionSelectChange = OnMenuChange;
        mModeTab.actionSelectChange = OnModeChange;
    }

    protected override void OnUnRegistWindow()
    {
        UGUI_EventListener.Get(mBtnInstruction).onClick = null;
        UGUI_EventListener.Get(mBtnSingleFight).onClick = null;
        UGUI_EventListener.Get(mBtnTeamFight).onClick = null;
        mMenuList.actionSelectChange = null;
        mModeTab.actionSelectChange = null;
    }

    protected override void OnOpenWindow()
    {
        HMDataProvider areaProvider = new HMDataProvider();
        List<SecretFieldCVO> fieldList = mSecretFieldCTable.GetSimpleList();
        for (int i = 0; i < fieldList.Count; i++)
        {
            SecretFieldCVO field = fieldList[i];
            // Each menu entry carries its areaId as the tab parameter, which updateCurrentField
            // reads back through GetSelectParam.
            TabData tabData = new TabData(ResMan.Instance.LoadCSV_Language(field.areaName), field.areaId);
            HMDataProvider provider = new HMDataProvider(tabData);
            areaProvider.Add(provider);
        }
        mMenuList.SetData(areaProvider);

        HMDataProvider modeProvider = new HMDataProvider();
        // Mode tab entries get empty labels and no parameter. The mode is taken from the tab index
        // instead.
        for (int i = 0; i < mModeTab.Size; i++)
        {
            TabData tabData = new TabData(string.Empty, null);
            modeProvider.Add(tabData);
        }
        mModeTab.SetData(modeProvider);
        // Runs once both lists are filled, so a field is displayed as soon as the window opens,
        // using whatever selection the lists report.
        updateCurrentField();
    }

    private void updateCurrentField()
    {
        int areaId = (int)mMenuList.GetSelectParam();
        // The tab index starts at zero while mode ids start at one, so index 0 asks for mode 1.
        int modeId = mModeTab.currentIndex + 1;
        mCurrentField = mSecretFieldCTable.GetByAreaAndMode(areaId, modeId);
        HMDataProvider dropProvider = new HMDataProvider();
        // The drop group has a fixed number of slots. With 5 slots and 3 drops, slots 3 and 4 get
        // VisibleFalse and are hidden.
        for (int i = 0; i < mDropList.size; i++)
        {
            if (i < mCurrentField._dropExhibit.Count)
            {
                dropProvider.Add(mCurrentField._dropExhibit[i]);
            }
            else
            {
                dropProvider.Add(HMDataProviderEnum.VisibleFalse);
            }
        }
        mDropList.SetData(dropProvider);

        HMDataProvider desProvider = new HMDataProvider();
        string costStr = string.Empty;
        for (int i = 0; i < mCurrentField._costItem.Count; i++)
        {
            UI_struct.Map costMap = mCurrentField._costItem[i];
            // A key of -1 ends the cost list early, and any entries after it are ignored.
            if (costMap.Key == -1)
            {
                break;
            }
            C_ItemInfo itemData = ResMan.Instance.LoadCSV_ItemInfo(costMap.Key);
            int ownNum = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(itemData.Id);
            // Each cost adds "name xN " to the string, with the name formatted according to
            // whether the bag holds at least N of that item.
            costStr += GameUtil.GetFitStr(itemData.GetItemName(true), costMap.Value <= ownNum) + " x" + costMap.Value + " ";
        }
        // If no cost was added (no entries, or -1 first), the SecretFieldUI1018 text is shown
        // instead.
        if (string.IsNullOrEmpty(costStr))
        {
            costStr = GameUtil.GetFitStr(ResMan.Instance.LoadCSV_Language("SecretFieldUI1018"), true);
        }
        desProvider.Add(ResMan.Instance.LoadCSV_Language("SecretFieldUI1002").Replace("%1", costStr));

        // Example: max 5 and used 2 gives "3/5", passed to GetFitStr with true. With all 5 used it
        // gives "0/5" with false.
        int remainCount = mSecretFieldSTable.GetSecretMaxCount() - mSecretFieldSTable.GetSecretUseCount();
        string countStr = GameUtil.GetFitStr(remainCount + "/" + mSecretFieldSTable.GetSecretMaxCount(), remainCount > 0);
        desProvider.Add(ResMan.Instance.LoadCSV_Language("SecretFieldUI1003").Replace("%1", countStr));

        // The text shows _level's Key and Value as the range, but the flag compares the player's
        // level against levelLimit.
        string levelStr = GameUtil.GetFitStr("Lv." + mCurrentField._level.Key + " - Lv." + mCurrentField._level.Value, SceneSTable.Instance.SelfVO.lv >= mCurrentField.levelLimit);
        desProvider.Add(ResMan.Instance.LoadCSV_Language("SecretFieldUI1004").Replace("%1", levelStr));
        mDesGroup.SetData(desProvider);

        mBgImage.sprite = SingletonGeneric<LoaderManager>.Instance.LoadLoadingBG(mCurrentField.backgroundImage);
    }

    private void OnMenuChange(int index, object _param)
    {
        updateCurrentField();
    }

    private void OnModeChange(int index, object _param)
    {
        updateCurrentField();
    }

    private void OnBtnClick(GameObject go)
    {
        if (go == mBtnInstruction)
        {

        }
        else if (go == mBtnSingleFight)
        {
            // Entering is refused while the player is already in a secret scene.
            if (SceneSTable.Instance.IsSecretScene)
            {
                ErrorDialog.ShowTips_Language("SecretFieldUI1017");
                return;
            }
            const int msgID = 1361;
            Msg.CS_SecretEnter msg = new Msg.CS_SecretEnter();
            msg.secretId = mCurrentField.ID;
            Session.Send(msgID, msg);
        }
        else if (go == mBtnTeamFight)
        {
            if (SceneSTable.Instance.IsSecretScene)
            {
                ErrorDialog.ShowTips_Language("SecretFieldUI1017");
                return;
            }
            // Team mode also requires the player to be in a team; apart from that, the request is
            // the same as the solo one.
            if (!ClientDateBase.Instance()._GroupData.IsInTeam)
            {
                ErrorDialog.ShowTips_Language("SecretFieldUI1014");
                return;
            }
            const int msgID = 1361;
            Msg.CS_SecretEnter msg = new Msg.CS_SecretEnter();
            msg.secretId = mCurrentField.ID;
            Session.Send(msgID, msg);
        }
    }

}
