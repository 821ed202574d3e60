/*
 * Keeps a name-to-button table for the main screen's function-unlock flow. Buttons are registered
 * by name, and the first one is kept per name. SetHasOpenedButtonEnabled hides the parent of each
 * button whose function id is not in the opened list. A new unlock, from saved data or from the
 * guide system, goes through GetTargetButton_ThenOpenUI, which may hide the button and then opens
 * UI_FunctionOpen with it. ShowNewFuctionParticularEffect then shows the button with an effect,
 * records the unlock as finished and starts the next queued one, so unlocks run one after another.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GUIFramework;
using DataTable;
using System;
public class UI_Main_Button : MonoBehaviour
{
    /// <summary>
    /// 存储按钮Name和其父亲按钮。传入的参数为同一个按钮，则为更新动作
    /// </summary>
    private Dictionary<string,Button> buttonOpenParamaTableDic = new Dictionary<string, Button>();

    /// <summary>
    /// 注册开启按钮开启目标表。
    /// </summary>
    /// <param name="btn">开启按钮，</param>
    /// <param name="name">按钮上预留的名字</param>
    public void TryRegisterButtonOpenParamTable(Button btn,string name)
    {
        // A name already present keeps its first button, and later calls with that name are
        // ignored.
        if (buttonOpenParamaTableDic.ContainsKey(name))
        {
            return;
        }
        this.buttonOpenParamaTableDic.Add(name, btn);
    }

    /// <summary>
    ///     去掉表中没有开启的按钮
    /// </summary>
    public void SetHasOpenedButtonEnabled()
    {
        var hasOpenList = ClientDateBase.Instance().FunctionOpenData.HasOpenedListBtn;
        foreach (var OpenUi in buttonOpenParamaTableDic)
        {
            var UiId = FunctionOpenUtil.GetFunctionOpenIdByUiName(OpenUi.Key);
            // Only the parent object is hidden here. Buttons of opened functions are left as they
            // are and not switched on.
            if (!hasOpenList.Contains(UiId))
                OpenUi.Value.transform.parent.gameObject.SetActive(false);
        }
        //需要强制刷新一帧 否则会显示异常 如果在关闭时进行强制性刷新 则会 造成暂时显示与底部区域 
        //同时来全反馈效果
        GameUtil.ForceClipping(this.gameObject);

    }
    /// <summary>
    ///     尝试进行新功能的开启
    /// </summary>
    public void TryBeginNewFuctionOpenByData()
    {
        var data = ClientDateBase.Instance().FunctionOpenData.GetNewFunctionOpenData();
        if (data == null)
        {
            return;
        }

        GetTargetButton_ThenOpenUI(data);
    }

    /// <summary>
    ///     引导系统触发按钮开启 和以往功能开启不同
    ///     先预留一个接口 以供后续修改
    /// </summary>
    /// <param name="iconName"></param>
    public void BeginNewFuctionOpenByGuideSystem(string iconName)
    {
        var functionOpenData = ResMan.Instance.GetFunctionOpenInfoByIconName(iconName);
        if (functionOpenData == null)
        {
            Logger.LogError(iconName + "关联不到相关的开启数据");
            return;
        }

        // The guide path writes the opened state itself, after the unlock UI has been started.
        GetTargetButton_ThenOpenUI(functionOpenData);
        //手动写入数据 表示已开启
        ClientDateBase.Instance().FunctionOpenData.UpdateDataAfterGuideSystemOpenFunction(functionOpenData.UiId);
    }

    /// <summary>
    /// 获取目标表0需要开启含时间的按钮  删除掉的按钮 始终不存在 也不会删除表缓存中的按钮对象
    /// </summary>
    /// <param name="parama"></param>
    private void GetTargetButton_ThenOpenUI(FunctionOpenInfo parama)
    {
        var iconBelongUiName = parama.IconBelongTo;
        var uiIconName = parama.FunctionIcon;
        // A function is the main one when its UiId equals the id its icon belongs to. Only then is
        // its button hidden before UI_FunctionOpen opens.
        var isMain = parama.UiId == parama.IconBelongTo;
        //添加额外操作 名称 过于不清晰 如果是子界面直接转为父界面 还方面触发按钮开启的选择
        var dicKey = FunctionOpenUtil.GetFunctionNameById(iconBelongUiName == -1 ? parama.UiId : iconBelongUiName);

        var button = GetButtonById(dicKey);
        if (button != null)
        {
            if (isMain)
            {
                //去掉剩余引导
                ClientDateBase.Instance().FunctionOpenData.GuideSystem_TryRemove(iconBelongUiName);
                button.gameObject.SetActive(false);
                button.transform.parent.gameObject.SetActive(false);
            }
               
        }
     
        // A FunctionIcon of "-1" is logged and stops here, after the button may already have been
        // hidden.
        if (uiIconName.Equals("-1"))
        {
            Logger.LogError("配置错误 新功能开启 Icon 为-1");
            return;
        }

        // button is null when no button was registered under that name, and it is passed on as is.
        UIManager.Instance.OpenUi<UI_FunctionOpen>(uiIconName, isMain, button);
    }

    /// <summary>
    /// 尝试从字典获取按钮对象
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private Button GetButtonById(string name)
    {
        if (buttonOpenParamaTableDic.ContainsKey(name))
        {
            return buttonOpenParamaTableDic[name];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    ///  删除已经开启的按钮发光，并且开启新按钮发光。依赖于 新功能解锁
    /// </summary>
    public void ShowNewFuctionParticularEffect(Button btn)
    {
        // Effects from earlier unlocks are cleared even when btn is null.
        ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainEffect();

        if (btn != null)
        {
            // The button hidden for a main function is shown again here, once the unlock UI hands
            // it back.
            btn.gameObject.SetActive(true);

            //开启特效
            ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiMainButtonEffect(btn.gameObject);    

            //容错处理 主界面返回时调用的处理 逻辑过于紧密 先采用特殊处理
            if (btn == buttonOpenParamaTableDic[typeof(UI_Task_Main).Name])
            {
                Logic_Main.Ui_main.UpdateTaskdesState();
            }
        }

        //数据更新
        ClientDateBase.Instance().FunctionOpenData.UpdateDataAfterFuctionOpenEnd();

        //try start the next
        var nextParama = ClientDateBase.Instance().FunctionOpenData.TryGetWaitedQueueData();
        // The finished unlock is recorded before the queue is read. A non-null entry starts the
        // next unlock and a null one ends the chain.
        if (nextParama != null)
        {
            GetTargetButton_ThenOpenUI(nextParama);
        }
    }


}
