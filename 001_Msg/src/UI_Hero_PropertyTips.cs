/*
 * Shows property explanations as five pages of four items each, turned by swipe gestures and
 * closed through whichever parent window was set. InitDic fills languageDic with twenty localized
 * name and description pairs when the language updates. Setting Index clamps the page to the 1 to
 * 5 range, fills the items through UpdateShow, and moves the page indicator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Hero_PropertyTips : UI_Behaviour_Language, IUIGesture
{
    private Button button__close;
    private tabCircle tabCircle;
    private UI_Hero _uiHero;
    private UI_Pokedex _uiPokedex;
    private int _index;
    private UI_Hero_PropertyTipsItem[] _uiHeroPropertyTips;

    /// <summary>
    /// Pairs a localized property name with its description for one dictionary entry.
    /// </summary>
    private struct properyInfo
    {
        private string name;
        private string des;

        public properyInfo(string name, string des)
        {
            this.name = name;
            this.des = des;
        }

        public string Name { get { return name; } }
        public string Des { get { return des; } }

    }

    Dictionary<int, properyInfo> languageDic = new Dictionary<int, properyInfo>();


    void IUIGesture.OnUp()
    {
        
    }

    void IUIGesture.OnDown()
    {
       
    }

    /// <summary>
    /// A right swipe turns back a page and a left swipe turns forward one; the Index setter ignores
    /// moves past page 1 or 5.
    /// </summary>
    void IUIGesture.OnRight()
    {
        Index = _index - 1;
    }

    void IUIGesture.OnLeft()
    {
        Index = _index + 1;
    }

    private int Index
    {
        set
        {
            // Out-of-range values are dropped silently, so _index, the items and the indicator
            // stay unchanged.
            if (value < 1 || value > 5)
            {
                return;
            }
            _index = value;
            UpdateShow();
            // The indicator is zero-based, so page 1 lights slot 0.
            tabCircle.Setbright(_index-1);
        }
    }

    public void SetUiHero(UI_Hero _uiHero)
    {
        this._uiHero = _uiHero;
    }

    public void SetPokeDex(UI_Pokedex uiPokedex)
    {
        _uiPokedex = uiPokedex;
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        tabCircle = transform.Find("tab_flip").GetOrAddComponent<tabCircle>();
        _uiHeroPropertyTips = transform.Find("PropertyExplain/Property").GetComponentsInChildren<UI_Hero_PropertyTipsItem>(true);
        transform.Find("PropertyExplain").GetOrAddComponent<UI_Gesture>().SetAction(this);
    }

    private void OnClick(GameObject go)
    {
        // The close animation goes through the hero window when one was set, and otherwise through
        // the pokedex window.
        if (_uiHero == null)
        {
            _uiPokedex.DoTween_CloseProperyTips();
        }
        else
        {
            _uiHero.DoTween_CloseProperyTips();
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        Index = 1;
    }


    void UpdateShow()
    {
        // Page n fills items 0 to 3 with entries 4(n-1) to 4n-1; for page 2 that is entries 4 to
        // 7. At least four items must exist, and languageDic must hold all twenty keys.
        int a = 4 * (_index - 1);
        int b = 0;
        while (a < 4 * _index)
        {
            _uiHeroPropertyTips[b].OpenWindow(languageDic[a].Name, languageDic[a].Des);
            a++;
            b++;
        }
    }

    private void InitDic()
    {
        // Cleared first because Dictionary.Add throws on a key that is already present.
        languageDic.Clear();
        for (int i = 0; i < 20; i++)
        {
            var b = i;
            // This reorders the language keys: i=0 uses suffix 3, i=1 uses suffix 22 (b=19), and i
            // from 2 to 19 uses suffixes 4 to 21.
            if (i == 1)
            {
                b = 19;
            }
            else if (i > 1)
            {
                b = i - 1;
            }
            var key ="Property"+(b+3)+"";
            var key2 = "PropertyBasic" + (b + 3) + "";
            var name = ResMan.Instance.LoadCSV_Language(key);//获得语言对应的值
            var des = ResMan.Instance.LoadCSV_Language(key2);
            languageDic.Add(i,new properyInfo(name,des));
        }
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        InitDic();
    }
}
