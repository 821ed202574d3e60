/*
 * Shows one day cell of the sign-in grid: the date, the reward icon, an optional double-reward
 * label and a signed stamp. The cell is clickable only when it is the next day to sign. The page
 * sets its back-reference through SetWelfareHallSign, and clicks go to the page's
 * OnSignedButtonClick with this cell's info. OnOpenWindow takes a C_Welfare_SignInfo: the same Id
 * only refreshes the sign state, while a new Id redraws everything. A single static effect is
 * created once and moved under whichever cell can currently be signed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WelfareHall_Signin_Item : UI_Behaviour_Language
{
    //预置体需要初始化的component
    private Text text__date;
    private Image image__item_icon;
    private Image Image_doublelabel;
    private Text text__double_num;
    private Image image__signedlabel;
    private UI_WelfareHall_Signin _uiWelfareHallSignin;

    private Button m_button;

    /// <summary>
    /// This field is static, so there is only one highlight effect shared by all sign-in items; it
    /// is moved to the item that can currently be signed.
    /// </summary>
    public static GameObject uieffectGameObject = null;

    C_Welfare_SignInfo cWelfareSignInfo;


    public void SetWelfareHallSign(UI_WelfareHall_Signin sign)
    {
        _uiWelfareHallSignin = sign;
    }
    ItemIcon itemIcon;
    protected override void OnInitWindow()
    {
        //预置体自身有相关空间去绑定引用 ，不需要从父物体去获得其他父物体去加载 

        itemIcon = transform.Find("CommonBg").GetOrAddComponent<ItemIcon>();
        text__date = transform.Find("CommonBg/text__date").GetComponent<Text>();
        image__item_icon = transform.Find("CommonBg/IconMask/image__item_icon").GetComponent<Image>();
        Image_doublelabel = transform.Find("CommonBg/Image_doublelabel").GetComponent<Image>();
        text__double_num = transform.Find("CommonBg/Image_doublelabel/text__double_num").GetComponent<Text>();
        image__signedlabel = transform.Find("CommonBg/image__signedlabel").GetComponent<Image>();
        m_button = transform.Find("CommonBg").GetComponent<Button>();
        UGUI_EventListener.Get(m_button.gameObject).onClick =
            Onclick;
    }
    private void Onclick(GameObject go)
    {
        if (go == m_button.gameObject)
        {
            if (m_button.enabled)
            {
                // Only the signable cell has its Button enabled, so this check is what ignores
                // clicks on every other cell.
                _uiWelfareHallSignin.OnSignedButtonClick(this.cWelfareSignInfo);
            }

        }
    }

    //打开窗口加载相关信息
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The cast uses as, so an argument that is not a C_Welfare_SignInfo becomes null and the
        // call returns without changes.
        C_Welfare_SignInfo _info = objects[0] as C_Welfare_SignInfo;

        if (_info == null) return;

        // When the same day is shown again, only the sign state can differ, so the text, icon and
        // double label are left as they are.
        if (cWelfareSignInfo != null && cWelfareSignInfo.Id == _info.Id)
        {
            ShowSignStateWithTimeInfo(_info);
            return;
        }

        this.cWelfareSignInfo = _info;
        ShowItemBasicInfo(_info);
        ShowSignStateWithTimeInfo(_info);
        ShowIsDoubleRewardImage(_info);
    }

    private void ShowItemBasicInfo(C_Welfare_SignInfo _info)
    {
        this.text__date.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1012")
            .Replace("%1", _info.Id.ToString());

        //图标的加载改由itemIcon去处理 
        itemIcon.SetData(new int[2] { _info.Reward[0], _info.Reward[1] });
    }

    private void ShowSignStateWithTimeInfo(C_Welfare_SignInfo _info)
    {
        var _welfareData = ClientDateBase.Instance().ActivityData.WelfareSignData;
        var effectSys = ClientSystem.Instance.GetSystem<System_UIEffect>();
        // With TotalSignTimes 4, days 1–4 are signed; day 5 is signable if HasSigned is false;
        // days 6 and later are neither.
        var _signed = _info.Id <= _welfareData.TotalSignTimes;

        var _cansigin = _info.Id == _welfareData.TotalSignTimes + 1 && !_welfareData.HasSigned;

        this.m_button.enabled = _cansigin;

        this.image__signedlabel.gameObject.SetActive(_signed);

        // The icon is not a raycast target only on the signable cell.
        this.image__item_icon.raycastTarget = _signed || !_cansigin;

        if (!_signed)
        {
            if (_cansigin)
            {
                
                // After 0.1 s the first signable cell creates the effect at (0, 5, 0). Later cells
                // reparent it with worldPositionStays false, so it keeps the same local offset
                // under its new parent.
                DelayHelper.DelayDo(0.1f, () =>
                {
                    if (uieffectGameObject == null)
                    {
                        uieffectGameObject = effectSys.ShowUiEffect("UI_effect_014",
                            new Vector3(0, 5f, 0), gameObject, 10);
                    }
                    else
                    {
                        uieffectGameObject.transform.SetParent(gameObject.transform, false);
                    }

                    uieffectGameObject.SetActive(true);
                });
            }
        }
    }

    private void ShowIsDoubleRewardImage(C_Welfare_SignInfo _info)
    {
        // A DoubleCondition of −1 means the day has no double reward, so both the label and its
        // number are hidden.
        bool _doubleLabelImageShow = _info.DoubleCondition == -1 ? false : true;
       
        this.Image_doublelabel.gameObject.SetActive(_doubleLabelImageShow);
        this.text__double_num.gameObject.SetActive(_doubleLabelImageShow);
        if (_doubleLabelImageShow)
        {
            this.text__double_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1018")
                .Replace("%1", _info.DoubleCondition.ToString());
        }
      
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Skips the refresh when no day data has been received yet, since both helpers read from
        // that data.
        if (cWelfareSignInfo == null) return;
        ShowItemBasicInfo(cWelfareSignInfo);
        ShowIsDoubleRewardImage(cWelfareSignInfo);
    }
}
