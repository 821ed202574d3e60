/*
 * Shows the level-up window with the rewards and newly opened features for the player's current
 * level. Setup gathers the reward icons and feature slots, and makes the reward icons
 * non-clickable. Opening reads the role-exp row for the level, picks the reward list by camp, and
 * fills both grids. Each enable scales the window up from zero as a short pop-in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Upgrade : UI_Behaviour_Language
{
    private ItemIcon[] uiCommonItem;
    private UI_Upgrade_FunctionOpen[] upgradeFunction;
    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // The scale is reset to zero before the tween, so the 0.3-second grow to full size replays
        // on each enable.
        CacheTransform.localScale = Vector3.zero;
        CacheTransform.DOScale(Vector3.one, 0.3f);
    }

    protected override void OnInitWindow()
    {
        uiCommonItem = transform.Find("Upgrade/UpgradeReward/Grid_Item").GetComponentsInChildren<ItemIcon>(true);
        upgradeFunction = transform.Find("Upgrade/FunctionOpen/Grid_function").GetComponentsInChildren<UI_Upgrade_FunctionOpen>(true);
        for (int i = 0; i < uiCommonItem.Length; i++)
        {
            uiCommonItem[i].SetCanClick(false);
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        int _lv = ClientDateBase.Instance().PlayerInfoData.Lv;
        
        // The row is read at level minus one, so level 1 reads row 0.
        C_RoleExpInfo _roleExpInfo = SingletonGeneric<ResMan>.Instance.LoadCSVRow_RoleExp(_lv - 1);
        // Camp 0 takes the human rewards; every other camp value takes the orc rewards.
        System.Collections.Generic.List<UI_struct.Map> reward = ClientDateBase.Instance().PlayerInfoData.Camp == 0 ? _roleExpInfo.HumanReward : _roleExpInfo.OrcReward;
        updateShowReward(reward);
        updateShowFunctionOpen(_roleExpInfo.UIid);
        CacheGameObject.SetActive(true);
    }
    private void updateShowReward(System.Collections.Generic.List<UI_struct.Map> reward)
    {
        // Slots past the reward count are hidden. With 4 slots and 2 rewards, slots 2 and 3 are
        // hidden and slots 0 and 1 get item id and amount; more rewards than slots would index
        // past the array.
        for (int i = reward.Count; i < uiCommonItem.Length; i++)
        {
            uiCommonItem[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < reward.Count; i++)
        {
            uiCommonItem[i].SetData(new int[] { reward[i].Key, reward[i].Value });
        }

    }

    private void updateShowFunctionOpen(System.Collections.Generic.List<int> openId)
    {
        // Same rule as for rewards: surplus feature slots are hidden, and each listed id opens one
        // slot in order.
        for (int i = openId.Count; i < upgradeFunction.Length; i++)
        {
            upgradeFunction[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < openId.Count; i++)
        {
            upgradeFunction[i].OpenWindow(openId[i]);
        }
    }
}
