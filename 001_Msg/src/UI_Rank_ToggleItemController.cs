/*
 * Handles one rank-type toggle in UI_Rank's list. It joins its parent's ToggleGroup and takes its
 * type from the C_RankConfigInFo it is opened with. On a change it tells UI_Rank either to show
 * that type or to clear its rows.
 */
using UnityEngine;
using UnityEngine.UI;

//二级菜单界面-党派排行
public class UI_Rank_ToggleItemController:UI_Behaviour_Language
{
    private UI_Rank scriptUiRank;
    private UIClient__Tool_ToggleController m__ClientToolToggleController;
    private Toggle m_toggle;
    int type;
    protected override void OnInitWindow()
    {
        m__ClientToolToggleController = GetComponent<UIClient__Tool_ToggleController>();
        // Starts in the off appearance.
        m__ClientToolToggleController.OnValueChanged(false);
        m_toggle = GetComponent<Toggle>();
        // Sharing the parent's ToggleGroup keeps one rank type selected at a time.
        m_toggle.group = transform.parent.GetComponent<ToggleGroup>();
        // Three levels up matches the hierarchy item, Grid_rank_toggle, ScrollRect_rank_toggle,
        // then the UI_Rank window.
        scriptUiRank = transform.parent.parent.parent.GetComponent<UI_Rank>();
        
        //动态创建的只能在程序里边写
        m_toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    public void SetToggleInvoke(bool arg)
    {
        UI_Behaviour_Helper.SetToggleOnValueChanged(m_toggle, arg);
    }

    private void OnToggleValueChanged(bool arg0)
    {
        if (arg0){
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            scriptUiRank.OnRankToggleValueChanged(type);
            
        }
        else{
            // Turning off hides all rows through ResetRankList.
            scriptUiRank.ResetRankList();
        }

    }
    private string image_str = string.Empty;
    protected override void OnOpenWindow(params object[] objects)
    {
        C_RankConfigInFo groupDate = objects[0] as C_RankConfigInFo;
        // The config Id becomes the rank type passed to UI_Rank.OnRankToggleValueChanged.
        type = groupDate.Id;
        // Ids without a case leave image_str as it was, which is empty on a fresh item.
        // UpdateShowLanguage then skips the image.
        switch (type)
        {
            case 1:
                image_str = "RankUI1006";
                break;
            case 2:
                image_str = "RankUI1004";
                break;
            case 3:
                image_str = "RankUI1002";
                break;
            case 7:
                image_str = "RankUI1005";
                break;
            case 8:
                image_str = "RankUI1001";
                break;
            case 9:
                image_str = "RankUI1003";
                break;
            case 10:
                image_str = "RankUI1007";
                break;
            default:
                break;
        }
        UpdateShowLanguage();

    }


    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        if(image_str == string.Empty)
            return;

        m__ClientToolToggleController.SetLanguageToggleImage__UpdateShow(image_str, image_str);
    }

}
