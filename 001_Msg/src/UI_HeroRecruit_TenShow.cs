/*
 * Reveals the results of a multi-recruitment reply one by one in a grid of pooled result tiles.
 * BeginRecruit walks posType from _currentRecruitTime and schedules each entry one second apart.
 * Items keep the walk going, but the first hero or hero-piece entry stops it, and when it fires it
 * opens the parent's full hero display. Confirm then calls ContinueShow from the BackTenShowPanel
 * state, and the walk resumes where it stopped. When only items remain, confirm is shown again in
 * the BackMainPanel state, and clicking it returns every tile to the pool and goes back to the
 * recruit panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_HeroRecruit_TenShow : UI_Behaviour_Language
{

    Button button__confirm;
    GameObject gameObject_UI_HeroRecruit;
    GameObject gameObject_GridGet;
    Transform parentTransform;
    UI_HeroRecruit _uiHeroRecruit;


    /// <summary>
    /// Picks what confirm does: BackTenShowPanel returns to the grid and resumes the walk,
    /// BackMainPanel leaves the screen. SetHeroInfoShow sets the first, and OnClick switches back
    /// to the second after resuming.
    /// </summary>
    UI_Enum.UI_Enum_HeroRecruit_TenShowCondition_Enum _enum;

    /// <summary>
    /// All tiles created so far (at most ten) and the tiles free for reuse after a batch is
    /// dismissed.
    /// </summary>
    List<UI_HeroRecruit_GetItemController> _getItemList = new List<UI_HeroRecruit_GetItemController>();
    Queue<UI_HeroRecruit_GetItemController> unUsedQueue = new Queue<UI_HeroRecruit_GetItemController>();

    protected override void OnInitWindow()
    {
        parentTransform = transform.Find("HeroPiecesShow/Grid_get");
        gameObject_UI_HeroRecruit = transform.parent.transform.Find("Recruit").gameObject;
        gameObject_GridGet = transform.Find("HeroPiecesShow/Grid_get").gameObject;
        _uiHeroRecruit = transform.parent.GetComponent<UI_HeroRecruit>();
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
        button__confirm.gameObject.SetActive(false);
    }

    private bool isInit;
    /// <summary>
    /// Read cursors into dropItem, hero and heroId. The delayed callbacks read them when they fire,
    /// not when they are scheduled, so they stay in step as long as callbacks fire in delay order.
    /// </summary>
    private int _itemNumber;
    private int _heroNumber;
    private int _heroIdNumer;
    private int _currentRecruitTime;
    /// <summary>
    /// Type of the previous posType entry; it is passed by value into each delayed callback so the
    /// extra pause can be decided.
    /// </summary>
    private int _lastPositionType;
    private Msg.SC_TavernExtract _cachedata;

    protected override void OnOpenWindow(params object[] objects)
    {
        var data = objects[0] as Msg.SC_TavernExtract;
        if (data == null)
        {
            return;
        }

        // Counters are reset for each new reply, because ContinueShow resumes from them.
        _cachedata = data;
        _currentRecruitTime = 0;
        _itemNumber = 0;
        _heroNumber = 0;
        _heroIdNumer = 0;
        _lastPositionType = 0;
        BeginRecruit(data, data.posType.Count);
        RequestGuideSystem(null);
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // InitWindow makes sure button__confirm is found before a disable that may come before any
        // open.
        InitWindow();
        button__confirm.gameObject.SetActive(false);
        SetTextEnable(false);
    }


    /// <summary>
    /// Returns true for any previous type other than Result_Item, which adds a 0.8s pause before a
    /// hero reveal that follows another hero or piece.
    /// </summary>
    bool JudeRepeat(int lastValue)
    {
        if (lastValue != (int)eHeroRecruitResultType.Result_Item)
            return true;
        else
            return false;
    }

    #region BeginRecruit
    /// <summary>
    /// Returns true only if all totalTimes entries were items. Each scheduled delay is i seconds
    /// counted from this call, not from the start of the reply.
    /// </summary>
    bool BeginRecruit(Msg.SC_TavernExtract data, int totalTimes)
    {
        for (int i = 0; i < totalTimes; i++)
        {
            // Indexes with _currentRecruitTime rather than i, so a resumed walk starts after the
            // entry that stopped it.
            var _type = data.posType[_currentRecruitTime].value;
            bool endRecruit = true;
            switch (_type)
            {
                case (int)eHeroRecruitResultType.Result_Item:
                    DelayHelper.DelayDo(1f * i, () =>
                    {
                        // _itemNumber is read when the callback fires; AddWidghtRecruitItem then
                        // advances it for the next item.
                        AddWidghtRecruitItem(data.dropItem[_itemNumber]);
                    });
                    endRecruit = false;
                    break;
                case (int)eHeroRecruitResultType.Result_TenNewHeroRandom:
                    DelayHelper.DelayDo(1f * i, (lastValue) =>
                    {
                        UpdateShow_GetNewHero(lastValue, data, true);
                    }, _lastPositionType);
                    break;
                case (int)eHeroRecruitResultType.Result_HeroRandom:
                    DelayHelper.DelayDo(1f * i, (lastValue) =>
                    {
                        UpdateShow_GetNewHero(lastValue, data, false);
                    }, _lastPositionType);
                    break;
                case (int)eHeroRecruitResultType.Result_PieceOld:
                    DelayHelper.DelayDo(1f * i, (lastValue) =>
                    {
                        UpdateShow_GetExistHero(lastValue, data, false);
                    }, _lastPositionType);
                    break;
                case (int)eHeroRecruitResultType.Result_TenPieceOldRandom:
                    DelayHelper.DelayDo(1f * i, (lastValue) =>
                    {
                        UpdateShow_GetExistHero(lastValue, data, true);
                    }, _lastPositionType);
                    break;
            }
            // Both cursors advance before the early return, so the stopping entry is counted as
            // consumed.
            _lastPositionType = _type;
            _currentRecruitTime++;
            if (endRecruit)
                return false;
        }
        return true;
    }

    void ContinueShow()
    {
        button__confirm.gameObject.SetActive(false);
        bool endRecruit = true;
        // Example: posType [Item, HeroRandom]. The first walk schedules the item at 0s and the
        // hero at 1s (no pause after an item) and stops. After confirm, count = 2 - 2 = 0, so the
        // loop does not run, the result is true and confirm appears after 0s.
        int count = _cachedata.posType.Count - _currentRecruitTime;
        endRecruit = BeginRecruit(_cachedata, count);
        if (endRecruit)
        {
            if (!button__confirm.gameObject.activeSelf)
            {
                // A delay of count seconds lands one second after the last item, which was
                // scheduled at count - 1.
                DelayHelper.DelayDo(count,
                    () =>
                    {
                        button__confirm.gameObject.SetActive(true);
                        RequestGuideSystem(null);
                    });
            }
        }
    }

    void UpdateShow_GetNewHero(int position, Msg.SC_TavernExtract data, bool isTen)
    {
        var delay = JudeRepeat(position) ? 0.8f : 0f;
        DelayHelper.DelayDo(delay, () =>
        {
            AddWidghtRecruitItem(data.hero[_heroNumber], isTen);
            // AddWidghtRecruitItem has already advanced _heroNumber, so minus one refers back to
            // the same hero.
            SetHeroInfoShow(data.hero[_heroNumber - 1]);
        });
    }

    void UpdateShow_GetExistHero(int position, Msg.SC_TavernExtract data, bool isTen)
    {
        var delay = JudeRepeat(position) ? 0.8f : 0f;
        DelayHelper.DelayDo(delay, () =>
        {
            // dropItem is read before AddWidghtRecruitItem advances _itemNumber, and the lines
            // below use _itemNumber - 1 for that same entry. _heroIdNumer advances only at the
            // end.
            AddWidghtRecruitItem(data.dropItem[_itemNumber], data.heroId[_heroIdNumer], data.dropItem[_itemNumber].itemNum, isTen);
            var itemId = data.dropItem[_itemNumber - 1].itemDataId;
            var itemNumber = data.dropItem[_itemNumber - 1].itemNum;
            C_ItemInfo itemInfo = ResMan.Instance.LoadCSV_ItemInfo(itemId);
            itemInfo.Count = itemNumber;
            SetHeroInfoShow(data.heroId[_heroIdNumer], itemInfo);
            _heroIdNumer++;
        });
    }
    #endregion

    #region SetHeroShow

    void SetHeroInfoShow(Msg.HeroInfo heroInfo)
    {
        SetHeroInfoShow(heroInfo.heroId, null);
    }

    void SetHeroInfoShow(int heroid, C_ItemInfo iteminfo)
    {
        // Hides the grid's parent while the hero display is up; the BackTenShowPanel click shows
        // it again.
        gameObject_GridGet.transform.parent.gameObject.SetActive(false);
        button__confirm.gameObject.SetActive(false);
        string str_word = string.Empty;
        if (iteminfo != null)
        {
            str_word = ResMan.Instance.LoadCSV_Language("HeroRecruit1003", false, false)
                .Replace("%1", iteminfo.GetItemName(true)).Replace("%2", iteminfo.Count.ToString());
        }
        _uiHeroRecruit.UpdateShowHeroPrefab(heroid, button__confirm, str_word);
        _enum = UI_Enum.UI_Enum_HeroRecruit_TenShowCondition_Enum.BackTenShowPanel;
    }
    #endregion
    #region AddWidghtRecruit
    private void AddWidghtRecruitItem(Msg.ItemInfo _itemInfo)
    {
        UI_HeroRecruit_GetItemController _item = GetWidget();
        _itemNumber++;
        _item.SetUpdateShow(_itemInfo);
    }

    private void AddWidghtRecruitItem(Msg.ItemInfo _itemInfo, int heroid, int number, bool ten_mustgain = false)
    {
        UI_HeroRecruit_GetItemController _item = GetWidget();
        _itemNumber++;
        _item.SetUpdateShow(heroid, number, _itemInfo.itemDataId, ten_mustgain);
    }

    private void AddWidghtRecruitItem(Msg.HeroInfo _heroInfo, bool ten_mustgain)
    {
        UI_HeroRecruit_GetItemController _item = GetWidget();
        _heroNumber++;
        _item.SetUpdateShow(_heroInfo, ten_mustgain);
    }

    /// <summary>
    /// The first ten calls create tiles under the grid and record them. After that, tiles come only
    /// from unUsedQueue, which the BackMainPanel click refills with all tiles after resetting them.
    /// </summary>
    UI_HeroRecruit_GetItemController GetWidget()
    {
        UI_HeroRecruit_GetItemController _item;
        if (_getItemList.Count >= 10)
        {
            _item = unUsedQueue.Dequeue();
        }
        else
        {
            _item = ResMan.Instance.AddUI<UI_HeroRecruit_GetItemController>("Widget_UI_HeroRecruit_Item", parentTransform, false);
            _getItemList.Add(_item);
        }
        return _item;
    }
    #endregion

    void OnClick(GameObject go)
    {
        if (go == button__confirm.gameObject)
        {
            switch (_enum)
            {
                case UI_Enum.UI_Enum_HeroRecruit_TenShowCondition_Enum.BackMainPanel:
                    gameObject.SetActive(false);
                    gameObject_UI_HeroRecruit.SetActive(true);
                    _uiHeroRecruit.BackToHeroRecruit();
                    ClientSystem.Instance.GetSystem<System_UIEffect>().Release();
                    // Each tile is reset to zero scale with hidden stars before it is queued, so a
                    // reused tile starts out invisible until AnimationStart.
                    for (int i = 0; i < _getItemList.Count; i++)
                    {
                        _getItemList[i].Reset();
                        unUsedQueue.Enqueue(_getItemList[i]);
                    }
                    break;
                case UI_Enum.UI_Enum_HeroRecruit_TenShowCondition_Enum.BackTenShowPanel:
                    gameObject_GridGet.transform.parent.gameObject.SetActive(true);
                    _uiHeroRecruit.ShowHeroStar(false, -1, null);
                    ClientSystem.Instance.GetSystem<System_UIEffect>().ClearCommonEffect();
                    ClientSystem.Instance.GetSystem<System_UIEffect>().Clear3DPrefab();
                    SetTextEnable(false);

                    // Resumes the walk before the state changes. Any hero reached later sets the
                    // state back to BackTenShowPanel from its delayed callback.
                    ContinueShow();
                    _enum = UI_Enum.UI_Enum_HeroRecruit_TenShowCondition_Enum.BackMainPanel;
                    break;
            }
        }
    }

    void SetTextEnable(bool arg)
    {
        _uiHeroRecruit.TenTimesMustGet(arg, string.Empty);
    }


    Text text__Language_confrim;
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
