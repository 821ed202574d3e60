/*
 * Shows the arena opponent choice panel. Each row controller found under RankList is opened with
 * the opponent entry at the same index in ArenaOpponentInfoList. The close button closes the panel
 * and resets the arena's choose-opponent state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Arena_chooseOpponent : UI_Behaviour_Language
{
    private Button button__close;
    UI_Arena_ChooseOpponent__RoleItemController[] uiArenaChooseOpponentRoleItemArrary;

    private Text text__Language__TopTile;
    private void OnClick(GameObject go)
    {
        if(go == button__close.gameObject)
        {
            CloseWindow();
            // Closing also calls UI_Arena's static reset, so the arena screen knows the chooser is
            // gone.
            UI_Arena.SetChooseOpponenStateFalse(); 
        }
    }
    protected override void OnInitWindow()
    {
        this.button__close = transform.Find("button__close").GetComponent<Button>();
        // Inactive rows are included, so every row under RankList is filled.
        this.uiArenaChooseOpponentRoleItemArrary = transform.Find("RankList").GetComponentsInChildren<UI_Arena_ChooseOpponent__RoleItemController>(true);
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
       // Row i shows opponent i, and this expects the list to hold at least as many entries as
       // there are rows.
       for (int i = 0; i < uiArenaChooseOpponentRoleItemArrary.Length;i++)
       {
          uiArenaChooseOpponentRoleItemArrary[i].OpenWindow(ClientDateBase.Instance().ArenaData.ArenaOpponentInfoList[i]);
       }
    }

    #region 多语言
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language__TopTile = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language__TopTile, "ArenaUI1010");
    }
    #endregion
} 
