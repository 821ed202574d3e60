/*
 * Fills the shared chest preview window for an activeness reward box. OnOpenWindow expects a
 * received flag and the chest id, loads that chest's reward list, shows the required activeness
 * and marks the box as received or not. The close button only hides the window.
 */
using System;
using Ash.PoolSystem.Extends;
using DataCenter;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UI_struct;

public class UI_Task_ActiveChest : UI_Common_Chest
{
    protected override void OnOpenWindow(params object[] objects)
    {

        var received = (bool)objects[0];
        var cache__Chest_Id = (int)objects[1];

        var listChest = ResMan.Instance.LoadCSV_TaskActiveNessReward(cache__Chest_Id);


        if (listChest != null)
        {

            // Slots beyond the reward count are hidden first; the reward list must not be longer
            // than the slot array, because the fill loop indexes slots directly.
            for (int i = listChest.Count; i < _uiCommonChestItemArrary.Length; i++)
            {
                _uiCommonChestItemArrary[i].gameObject.SetActive(false);
            }


            for (int i = 0; i < listChest.Count; i++)
            {
                _uiCommonChestItemArrary[i].OpenWindow(listChest[i].Key, listChest[i].Value);
            }
        }
        text__times_num.text = ResMan.Instance.LoadCSV_Language("ActiveCondition1001").Replace("%1", ResMan.Instance.LoadCSV_TaskActivenessReward(cache__Chest_Id).ToString());
        gameObject_image__received.SetActive(received);
        // A received box hides the claim button, and an unclaimed one shows it disabled, so this
        // preview never claims.
        if (received) buttonController_reciever.SetActivity(false);
        else buttonController_reciever.SetDisable();
        RequestGuideSystem(null);
    }

    protected override void OnClick(GameObject go)
    {
        if (go == button__close.gameObject) CacheGameObject.SetActive(false);
    }
}
