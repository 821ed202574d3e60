/*
 * One hero entry in a list, built on the shared hero item. It shows a not-owned label and a
 * promotion dot from its info and reports toggle changes to the UI_Hero found five parents up.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_Hero_HeroItem : UI_Common_HeroItem
{
    UI_Hero _uiHero;
    GameObject gameObject__image__promptpoint;      //英雄可以升进阶

    protected override void OnInit()
    {
        base.OnInit();
        gameObject__image__promptpoint = transform.Find("image__promptpoint").gameObject;

        // Depends on the exact prefab nesting; a different depth reaches the wrong object or a
        // missing parent.
        _uiHero = transform.parent.parent.parent.parent.parent.GetComponent<UI_Hero>();
    }
    protected override void OnChange()
    {
        base.OnChange();

        image__nonelabel.enabled = !_InFo.IsOwned;

        bool canPromote = _InFo.CanPromote;
        gameObject__image__promptpoint.SetActive(canPromote);
    }

    protected override void OnToggleValueChanged()
    {
        base.OnToggleValueChanged();
        _uiHero.OnHeroItem__ToggleValueChanged(_InFo);
    }


    /// <summary>
    /// 根据英雄ID找到Toggle（指引用）
    /// </summary>
    public Toggle GetToggleFrom__HeroID(int heroid)
    {
        // Returns null for every other hero, so a caller has to ask each item until one matches.
        if (heroid == _InFo.Id)
        {
            return m_toggle;
        }
        return null;
    }
}
