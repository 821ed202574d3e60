/*
 * Shows the result of a single recruitment. OnOpenWindow reads only the first result type in the
 * server reply. A plain item is shown on the embedded result tile with the confirm button; a hero
 * piece or a whole hero is passed to the parent UI_HeroRecruit's hero display, along with this
 * panel's confirm button. Clicking confirm hides this panel and restores the recruit panel,
 * releases UI effects, resets the tile and tells the parent to return to its recruit view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_HeroRecruit_OneShow : UI_Behaviour_Language
{


    Button button__confirm;
    UI_HeroRecruit_GetItemController _getItemController;
    GameObject gameobject_HeroPiecesShow;
    GameObject gameobject_uiheroRecuit;
    UI_HeroRecruit _uiHeroRecruit;

    Text text__Language_confrim;

    void OnClick(GameObject go)
    {
        if (go == button__confirm.gameObject)
        {
            // Hiding this panel triggers UI_OnDisable, which also hides the confirm button for the
            // next open.
            gameObject.SetActive(false);
            gameobject_uiheroRecuit.SetActive(true);
            gameobject_HeroPiecesShow.SetActive(false);
            ClientSystem.Instance.GetSystem<System_UIEffect>().Release();
            _getItemController.Reset();

            _uiHeroRecruit.BackToHeroRecruit();
            _uiHeroRecruit.TenTimesMustGet(false, string.Empty);
        }
    }

    /// <summary>
    /// The hero paths never show the button here; they hand it to UpdateShowHeroPrefab. Hiding it
    /// on disable keeps a stale button from appearing on the next open.
    /// </summary>
    protected override void UI_OnDisable()
    {
        button__confirm.gameObject.SetActive(false);
    }

    protected override void OnInitWindow()
    {
        gameobject_HeroPiecesShow = transform.Find("HeroPiecesShow").gameObject;
        // Both the parent UI_HeroRecruit and its Recruit child are required, because the confirm
        // click turns that panel back on.
        _uiHeroRecruit = transform.parent.GetComponent<UI_HeroRecruit>();
        gameobject_uiheroRecuit = _uiHeroRecruit.transform.Find("Recruit").gameObject;
        _getItemController = transform.Find("HeroPiecesShow/Widget_UI_HeroRecruit_Item").GetComponent<UI_HeroRecruit_GetItemController>();
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        button__confirm.gameObject.SetActive(false);
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
    }


    protected override void OnOpenWindow(params object[] objects)
    {

        // An argument of another type becomes null through the as-cast, and the window then shows
        // nothing.
        var tavernExtract = objects[0] as Msg.SC_TavernExtract;
        if (tavernExtract == null)
        {
            return;
        }
        // Only the first entry of posType, dropItem and heroId is used, since a single recruitment
        // yields one result.
        int index = tavernExtract.posType[0].value;
        if (index == (int)eHeroRecruitResultType.Result_Item)
        {
            SetUpdateShow(tavernExtract.dropItem[0]);
        }
        else if (index == (int)eHeroRecruitResultType.Result_PieceOld || index == (int)eHeroRecruitResultType.Result_TenPieceOldRandom)
        {
            SetUpdateShow(tavernExtract.heroId[0], tavernExtract.dropItem[0].itemNum, tavernExtract.dropItem[0].itemDataId);
        }
        else if (tavernExtract.hero != null && tavernExtract.hero.Count > 0 && tavernExtract.hero[0] != null)
        {
            SetHeroShow(tavernExtract.hero[0].heroId, string.Empty);
        }
    }

    void SetHeroShow(int heroid, string content)
    {
        InitWindow();
        AudioManager.Instance.Play__Sound(MusicEnum.HeroRecuit);
        gameobject_HeroPiecesShow.SetActive(false);
        // The tile container is hidden so that only the parent's hero display is visible, with the
        // optional text under it.
        _uiHeroRecruit.UpdateShowHeroPrefab(heroid, button__confirm, content);
    }

    private void SetUpdateShow(int heroid, int number, int itemid)
    {
        InitWindow();
        //语言
        C_ItemInfo itemInfo = ResMan.Instance.LoadCSV_ItemInfo(itemid);
        // Count is set so that the text built below shows the dropped amount.
        itemInfo.Count = number;
        string str_word =
            ResMan.Instance.LoadCSV_Language("HeroRecruit1003", false, false)
                .Replace("%1", itemInfo.GetItemName(true)).Replace("%2", itemInfo.Count.ToString());
        SetHeroShow(heroid, str_word);

    }

    private void SetUpdateShow(Msg.ItemInfo _itemInfo)
    {
        InitWindow();
        ShowPieces();
        _getItemController.SetUpdateShow(_itemInfo);
    }

    void ShowPieces()
    {
        gameobject_HeroPiecesShow.SetActive(true);
        button__confirm.gameObject.SetActive(true);
    }


    /// <summary>
    /// Reads the label under button__confirm, so it depends on the button having been found in
    /// OnInitWindow.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language_confrim = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language_confrim, "CommonUI1025");
    }
}
