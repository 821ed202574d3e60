/*
 * Runs the gem draw window. Each scroll column shows a spinning list, and the tabs and a light
 * ring mark the current slot. _nextPostion holds the 1-based slot from the gem data, so index
 * _nextPostion - 1 picks both the scroll and the tab. Either cost button sends a draw request.
 * When SC_GEM_THOMAS arrives, the matching scroll starts spinning, the light flickers and the
 * buttons lock. When the scroll stops it calls EndLuckyGemDraw, which shows the drop, unlocks the
 * next slot and unlocks the buttons.
 */
using Msg;
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_GemThomas : UI_Behaviour_Language, IGuideIsUiReady
{
    Button button__return;
    Text text__arenahonor_coin;
    Text text__diamond_coin;
    RectTransform rectTransform__gemlight;
    Image[] GemLight_arrary;

    UI_GemThomas_Scroll[] _scrollControllers;

    UI_GemThomas_GetGemButton diamondGemButton;
    UI_GemThomas_GetGemButton arenahonorGemButton;

    tabCircle _tabCircle;

    /// <summary>
    /// Filled from the SC_GEM_THOMAS reply before the scroll spins. Scroll items read it through
    /// DropGemInfo to show the won item.
    /// </summary>
    private List<ItemInfo> _dropGemInfo;
    public List<ItemInfo> DropGemInfo
    {
        get
        {
            return _dropGemInfo;
        }
    }

    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // The guide treats the window as ready whenever its root object is active.
        return CacheGameObject.activeSelf;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            // SetBtnGroupState disables the return button during a draw, so a click then does
            // nothing.
            if (!button__return.enabled)
            {
                return;
            }
            bool isTransfer = UIManager.Instance.IsUiActivity<UI_Arena>();
            UIManager.Instance.CloseUi<UI_GemThomas>(isJustClose: isTransfer);
        }
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_GemThomas).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_GemThomas).Name);
    }
    protected override void OnInitWindow()
    {
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        text__arenahonor_coin = transform.Find("Thomas/OwnCoin2/text__coin").GetComponent<Text>();
        text__diamond_coin = transform.Find("Thomas/OwnCoin1/text__coin").GetComponent<Text>();
        // Includes inactive children, so every scroll column is found even when hidden.
        _scrollControllers = transform.Find("Thomas/Bg").GetComponentsInChildren<UI_GemThomas_Scroll>(true);
        rectTransform__gemlight = transform.Find("Thomas/GemLight").GetComponent<RectTransform>();
        GemLight_arrary = rectTransform__gemlight.GetComponentsInChildren<Image>(true);

        for (int i = 0; i < _scrollControllers.Length; i++)
        {
            _scrollControllers[i].UiGemThomas = this;
        }

        diamondGemButton = transform.Find("Thomas/GemGet1").GetComponent<UI_GemThomas_GetGemButton>();
        arenahonorGemButton = transform.Find("Thomas/GemGet2").GetComponent<UI_GemThomas_GetGemButton>();
        _tabCircle = transform.Find("Thomas").GetOrAddComponent<tabCircle>();
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GEM_THOMAS, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GEM_THOMAS_INFO, this);
    }

    /// <summary>
    /// -1 until the window opens. With ThomasNum 0 the index passed to EnableNextGemScroll would be
    /// -1 and the array lookup would throw.
    /// </summary>
    int _nextPostion = -1;
    protected override void OnOpenWindow(params object[] objects)
    {
        _nextPostion = ClientDateBase.Instance().GemThomasData.ThomasNum;
        UpdateShowUi();
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
        {
            RequestGuideSystem();
        });
    }

    void UpdateShowUi()
    {
        // Example: ThomasNum 3 unmasks scroll 2 and brightens tab 2.
        EnableNextGemScroll(_nextPostion - 1);
        text__arenahonor_coin.text = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue((int)DataBaseSpace.CurrencyEnum.ArenaHonor).ToString();
        text__diamond_coin.text = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue((int)DataBaseSpace.CurrencyEnum.Diamond).ToString();
        // Argument 0 makes that button charge arena honor; any other value makes it charge
        // diamonds.
        arenahonorGemButton.OpenWindow(0);
        diamondGemButton.OpenWindow(1);
    }

    bool canFlickerBegin = false;

    /// <summary>
    /// 结束抽取
    /// </summary>
    public void EndLuckyGemDraw()
    {
        // This only runs after SC_GEM_THOMAS has stored a drop, so null means the scroll finished
        // with no reply data.
        if (_dropGemInfo == null)
        {

            Debug.LogError("[UI_GemThomas]  数据异常");
            return;
        }

        //弹出获取的物品
        UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(_dropGemInfo));
        // The flicker loop exits once this flag is false, after finishing its current cycle.
        canFlickerBegin = false;
        StopCoroutine(ShowflickerEffect());
        //开启下一个格子
        EnableNextGemScroll(_nextPostion - 1);
        SetBtnGroupState(true);
    }
    void EnableNextGemScroll(int position)
    {
        _tabCircle.Setbright(position);
        _scrollControllers[position].SetMaskEnable(false);
    }
    void SetBtnGroupState(bool arg)
    {
        diamondGemButton.SetButtonEnabled(arg);
        arenahonorGemButton.SetButtonEnabled(arg);
        button__return.enabled = arg;
    }
    public override void MsgCallBack(Packet pack)
    {
        switch (pack.Code)
        {
            case MsgCode.SC_GEM_THOMAS:
                {
                    SC_GemThomas msg = pack.ReadProtobuf<SC_GemThomas>();
                    _dropGemInfo = msg.dropItem;

                    //移动光环到指定位置
                    rectTransform__gemlight.SetParent(_tabCircle.Get(_nextPostion - 1).transform);
                    rectTransform__gemlight.anchoredPosition = Vector2.zero;
                    _scrollControllers[_nextPostion - 1].BeginLuckyGemDraw();
                    StartCoroutine(ShowflickerEffect());
                    // Runs while _nextPostion still holds the old value, so it keeps the spinning
                    // scroll unmasked and refreshes the coin totals. The next slot is only opened
                    // in EndLuckyGemDraw.
                    UpdateShowUi();
                    _nextPostion = msg.thomasNum;
                    SetBtnGroupState(false);
                }
                break;
        }
    }

    IEnumerator ShowflickerEffect()
    {
        // Needs at least two images under GemLight. GetComponentsInChildren also returns an Image
        // on GemLight itself, if it has one.
        GemLight_arrary[0].gameObject.SetActive(false);
        GemLight_arrary[1].gameObject.SetActive(false);
        canFlickerBegin = true;
        yield return null;
        // One cycle takes 0.9 s: light 0 on, then light 1 on, then light 1 off, then light 0 off
        // at the start of the next cycle.
        while (canFlickerBegin)
        {
            GemLight_arrary[0].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            GemLight_arrary[1].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            GemLight_arrary[1].gameObject.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            GemLight_arrary[0].gameObject.SetActive(false);
        }
    }


    Text image__Language__TopTitle;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language__TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language__TopTitle, "ArenaUI1001", false);

    }
}
