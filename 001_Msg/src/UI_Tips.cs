/*
 * Item or coin tips window that adds a list of "get channel" rows and acts when one of them is
 * clicked. SetGetChannelShow sizes the rows to the jump entries of itemInfo or coinInfo and opens
 * each row with the shared taskJumpHelper and its index. OnChannelButtonClick closes all tips and
 * builds an action: either a UI jump chosen by camp, or a walk to an NPC with a scene transfer
 * first when one is needed. While UI_Hero is open, the action goes out through an event; otherwise
 * it runs here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Tips : UI_Tips_NoOrigin
{
    private UI_Tips_GetChannelController[] uiTipsGetChannel_arrary;
    private RectTransform parenTransform;
    private Text text__title;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        parenTransform = transform.Find("GetChannel/ScrollRect_GetChannel/Grid_GetChannel").GetComponent<RectTransform>();

        text__title = transform.Find("GetChannel/text__title").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        SetGetChannelShow();
    }

    private void SetGetChannelShow()
    {
        // Passing true also collects inactive children.
        uiTipsGetChannel_arrary = parenTransform.GetComponentsInChildren<UI_Tips_GetChannelController>(true);

        // 默认为 0 
        Int32 getChannelCount = 0;

        if (itemInfo != null && itemInfo._JumpDes.Key != null)
        {
            getChannelCount = itemInfo._JumpDes.Key.Count;
            UI_Behaviour_Helper.CreatComponent<UI_Tips_GetChannelController>(getChannelCount, ref uiTipsGetChannel_arrary, "Widget_UI_Tips_Item", parenTransform);
        }

        // item 的跳转次数 和 币的跳转次数 不会同时都存在 跳转显示 只需要考虑一种情况就可以 就是 获得 跳获的次数 次数总和 0 就不显示 跳转途径
        if (coinInfo != null && coinInfo._jumpDes.Key != null)
        {
            // If both lists were present, the coin count would replace the item count here; rows
            // are opened only up to the last count set.
            getChannelCount = coinInfo._jumpDes.Key.Count;
            UI_Behaviour_Helper.CreatComponent<UI_Tips_GetChannelController>(getChannelCount, ref uiTipsGetChannel_arrary, "Widget_UI_Tips_Item", parenTransform);
        }

        // With no jump list, the count stays 0 and no row is opened.
        for (int i = 0; i < getChannelCount; i++)
        {
            uiTipsGetChannel_arrary[i].OpenWindow(taskJumpHelper, i);
        }
    }

    /// <summary>
    /// 判断当前是否需要传送  直接的寻路 是没有场景Id 的 DestNpc.mapTransferPart == -1 需要传送检查
    /// </summary>
    /// <returns></returns>
    private Boolean DoNeedTransferScence(Int32 scenceId, Int32 partId)
    {
        // A transfer is needed when the scene differs, or when the part differs and partId is not
        // -1. For example, the same scene with partId -1 gives false, while the same scene with
        // partId 3 and a current part of 2 gives true.
        return scenceId != ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceId

            || (partId != ClientSystem.Instance.GetSystem<System_MapTransfer>().PartId && partId != -1);
    }

    /// <summary>
    /// 获得途径 点击跳转
    /// </summary>
    /// <param name="index"></param>
    public void OnChannelButtonClick(Int32 index)
    {
        // With both infos null there is nothing to jump for, and not even the tips are closed.
        if (itemInfo == null && coinInfo == null) return;

        // Stays null when JumpUItype is neither 1 nor 2; the closing and dispatch at the end of
        // the method still run with the null value.
        Action action = null;
        // 关闭获得途径
        UI_TipsManager.CloseAllTips();

        // 直接打开UI 界面

        if (taskJumpHelper.JumpUItype == 1)
        {
            #region 跳转到某界面

            // 跳到相关界面顺便判断能否打开系统相应界面    是否会让界面数据断层

            // UI跳转ID次数长度为空则跳转的类型一定包含分阵营的数据结构

            List<Int32> tempJumpUIList = null;

            List<Int32> tempJumpValueList = null;

            // 为空就默认跳转
            if (taskJumpHelper.JumpUi.Key != null && taskJumpHelper.JumpUi.Value != null)
            {
                // With both camp lists configured, a camp other than 0 takes the Value lists and
                // camp 0 takes the Key lists. JumpValue is picked the same way and is read at the
                // same index.
                tempJumpUIList = ClientDateBase.Instance().PlayerInfoData.Camp != 0 ?
                    taskJumpHelper.JumpUi.Value
                    : taskJumpHelper.JumpUi.Key;

                tempJumpValueList = ClientDateBase.Instance().PlayerInfoData.Camp != 0 ?
                    taskJumpHelper.JumpValue.Value
                    : taskJumpHelper.JumpValue.Key;
            }
            else if (taskJumpHelper.JumpUi.Key != null && taskJumpHelper.JumpUi.Value == null)
            {
                // When only Key is configured, every camp uses it.
                tempJumpUIList = taskJumpHelper.JumpUi.Key;
                tempJumpValueList = taskJumpHelper.JumpValue.Key;
            }

            // Stays -1 when there are no jump values; otherwise it takes the value at the clicked
            // index, which must be in range of tempJumpValueList.
            int detailType = -1;
            if (tempJumpValueList != null && tempJumpValueList.Count > 0)
            {
                detailType = tempJumpValueList[index];
            }

            // 策划配置的跳转任务 不能 UI ID 和类型 数量不对 --应该指定跳转TYPE的类型
            if (tempJumpUIList == null)
            {
                // Reached when JumpUi.Key is null; the error is logged after the tips have already
                // been closed, and nothing else runs.
                Logger.LogError("策划配置 有UI跳转 跳转TYPE 为-1");
                return;
            }

            // UI id 16 checks detailType against CurrentMaxStory and stops with a tip when the
            // player has not reached that story. Once every story is cleared, CurrentMaxStory is
            // one less than the last story, as the story's guide reads it.
            if (index < tempJumpUIList.Count && tempJumpUIList[index] == 16)
            {
                // 检查功能是否已经开启 没有开启跳转提示没有开启------------------------------
                if (detailType > ClientDateBase.Instance().StoryData.CurrentMaxStory + (ClientDateBase.Instance().StoryData.IsMax ? 1 : 0))
                {
                    // Example: a CurrentMaxStory of 7 with IsMax true allows detailType up to 8;
                    // with IsMax false, a detailType of 8 shows this tip.
                    ErrorDialog.ShowTips_Language("Story1017");
                    return;
                }
            }

            // The lambda reads tempJumpUIList[index] only when it runs, so index must be within
            // that list by then.
            action = () =>
            {
                UIManager.Instance.JumpUi(tempJumpUIList[index], detailType);
            };

            #endregion 跳转到某界面
        }
        else if (taskJumpHelper.JumpUItype == 2)
        {
            // NPC walking uses only itemInfo, so a coin entry returns here after the tips are
            // already closed.
            if (itemInfo == null)
            {
                return;
            }

            #region 寻路NPC

            // 转场之前先判断 是否传送成功
            // 获取导航专用 NPC 的信息
            Int32 npcid = -1;

            UiMapEnum currentMapInex = ClientSystem.Instance.GetSystem<System_MapTransfer>().GetCurrentUiMap();

            if (itemInfo.ItemType == 3)
            {
                // Type-3 items use the first NPC id, whatever the camp or map.
                npcid = itemInfo._Npc[0];

                C_ScenceNpcInfo npcinfo = SingletonGeneric<ResMan>.Instance.LoadCSV_NpcInfo(npcid);

                if (DoNeedTransferScence(npcinfo.SceneId, npcinfo.ScenePartId))
                {
                    action = () =>
                    {
                        Int32 transferId = npcinfo.TransferId;

                        // After a transfer, the second argument is npcid + 3, whereas the path
                        // without a transfer passes npcid + 2.
                        Action transferAfterAction = () =>
                        {
                            // 转场完成后的回调
                            Tool_Npc.GotoAndDoTask(npcid, npcid + 3);
                        };

                        ClientSystem.Instance.GetSystem<System_MapTransfer>().TransferThenDoSomeThing(transferId, transferAfterAction);
                    };
                }
                else
                {
                    action = () =>
                    {
                        Tool_Npc.GotoAndDoTask(npcid, npcid + 2);
                    };
                }
            }
            else
            {
                if (currentMapInex == UiMapEnum.Human || currentMapInex == UiMapEnum.Orc)
                {
                    // On the Human map the first NPC id is used and on the Orc map the second; no
                    // transfer is made here.
                    npcid = (currentMapInex == UiMapEnum.Human ? itemInfo._Npc[0] : itemInfo._Npc[1]);

                    action = () =>
                    {
                        Tool_Npc.GotoAndDoTask(npcid, npcid + 2);
                    };
                }
                else
                {
                    // On any other map, npcid is chosen by camp inside the lambda when it runs:
                    // camp 0 takes _Npc[0] and any other camp takes _Npc[1].
                    action = () =>
                    {
                        // 有场景转场
                        npcid = ClientDateBase.Instance().PlayerInfoData.Camp != 0 ?
                              itemInfo._Npc[1] : itemInfo._Npc[0];

                        // true: the player's own main city
                        ClientSystem.Instance.GetSystem<System_MapTransfer>().TransferMainCity_DoSomething(isSelfCity: true, callback: () =>
                      {
                          // Runs after the transfer to the player's own main city has finished.
                          Tool_Npc.GotoAndDoTask(npcid, npcid + 3);
                      }
                        );
                    };
                }
            }

            #endregion 寻路NPC
        }

        // While UI_Hero is open the action goes out through Event_heroTipsCallBack instead of running here. It
        // may be null when nothing matched.
        if (UIManager.Instance.IsUiActivity<UI_Hero>())
        {
            UIEventManager.DispatchEvent(UIDefine.Event_heroTipsCallBack, action);
        }
        else
        {
            // 跳转UI类型 不刷新
            if (taskJumpHelper.JumpUItype != 1)
            {
                // Jump type 1 keeps the open UIs; any other type, including one with no action,
                // closes them first.
                UIManager.Instance.CloseAllUi();
            }
            // Back-navigation info is cleared before the action runs, for type 1 as well.
            UIManager.Instance.ClearNeedBackUiInfo__AfterCloseCurrentUi();

            if (action != null)
            {
                action();
            }
        }
    }

    #region 语言相关逻辑

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        // The title text comes from language key "Main1017".
        text__title.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1017", false, false);
    }

    #endregion 语言相关逻辑
}
