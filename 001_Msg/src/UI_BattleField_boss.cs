/*
 * Shows the boss intro when a battle starts: name, type, description, star rating, skill icons, a
 * 3D portrait and a "battle start" effect. OnSetParamList must supply the boss id before
 * OnOpenWindow reads the monster table. OnOpenWindow fills the data and starts a coroutine that
 * widens the scroll panel, then scales in the portrait, then shows the info block. The effect is
 * created on open and destroyed on close.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleField_boss : UIWindow
{
    [SerializeField] private GameObject mBossInfo;
    [SerializeField] private RectTransform mScrollTransform;
    [SerializeField] private Text mBossName;
    [SerializeField] private Text mBossDes;
    [SerializeField] private Text mBossType;
    [SerializeField] private ThreeDIcon mTheeDIcon;
    [SerializeField] private HMUIGroup starUIGroup;
    [SerializeField] private HMUIGroup skillUIGroup;

    private int mBossId;
    private GameObject effectGO;

    protected override void OnSetParamList(params object[] objects)
    {
        // The first parameter must be the boss id as a boxed int; other types throw on unboxing.
        this.mBossId = (int)objects[0];
    }

    protected override void OnOpenWindow()
    {
        MonsterCVO monsterCVO = SingletonGeneric<LoaderManager>.Instance.GetTable<MonsterCTable>().Get(this.mBossId);
        HMDataProvider starDP = new HMDataProvider();
        // One sprite path per star slot. With 5 slots and MonsterStar 3, slots 0 to 2 get the
        // colored star and slots 3 and 4 the dark one.
        for (int i = 0; i < this.starUIGroup.size; i++)
        {
            string starPath = string.Empty;
            if (i < monsterCVO.MonsterStar)
            {
                starPath = "Sprites/Icon/StarIcon/" + monsterCVO.MonsterColor;
            }
            else
            {
                starPath = "Sprites/Icon/StarIcon/Common_Star_dark";
            }
            starDP.Add(starPath);
        }

        HMDataProvider skillDP = new HMDataProvider();
        SkillInfoCTable skillInfoCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<SkillInfoCTable>();
        for (int i = 0; i < this.skillUIGroup.size; i++)
        {
            // One skill is read per skill slot, so the monster's skill list needs at least
            // skillUIGroup.size entries.
            int skillID = monsterCVO._monsterSkillList[i].key;
            SkillInFoCVO skillInfoCVO = skillInfoCTable.Get(skillID);
            skillDP.Add("Sprites/Icon/SkillIcon/" + skillInfoCVO.skillIcon);
        }

        this.mBossName.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(monsterCVO.NameID);
        // The localized template's "%1" is replaced with the monster's localized type; the next
        // line does the same for the description.
        this.mBossType.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleBoss1001").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language(monsterCVO.MonsterType));
        this.mBossDes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleBoss1002").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language(monsterCVO.MonsterNirvana));
        this.starUIGroup.SetData(starDP);
        this.skillUIGroup.SetData(skillDP);

        this.mTheeDIcon.SetData(this.mBossId);
        Battlefield.Instance.ui_battle.SetSelfIcon();

        effectGO = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("UI_effect_018");
        // The effect is created hidden and parented to the camera canvas; the coroutine shows it
        // when the intro animation starts.
        effectGO.SetActive(false);
        effectGO.transform.SetParent(UINewManager.CameraCanvas, false);

        Text text__title = effectGO.transform.FindChild("zhandoukaishi/text__title").GetComponent<Text>();
        text__title.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TitleWord1004");

        StartCoroutine(CO_tweenAnimation());
    }

    IEnumerator CO_tweenAnimation()
    {
        // The panel is sized to the screen height and 20 units wider than the screen.
        Vector2 sizeDelta = UINewManager.GetScreenSize();
        sizeDelta.x += 20;
        // The scroll panel starts 1 unit wide, with the info hidden and the portrait at 0.1 scale,
        // before any tween runs.
        this.mScrollTransform.sizeDelta = new Vector2(1, sizeDelta.y);
        this.mBossInfo.SetActive(false);
        this.mTheeDIcon.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

        effectGO.SetActive(true);

        // The panel widens over 0.5 seconds; then the portrait scales to 1 and moves to (100, 150)
        // over 0.5 seconds.
        this.mScrollTransform.DOSizeDelta(sizeDelta, 0.5f);
        yield return new WaitForSeconds(0.5f);
        this.mTheeDIcon.transform.DOScale(Vector3.one, 0.5f);
        this.mTheeDIcon.transform.DOLocalMove(new Vector2(100, 150), 0.5f);
        // The info block appears after 0.45 seconds, just before the portrait tweens end.
        yield return new WaitForSeconds(0.45f);
        this.mBossInfo.SetActive(true);
    }

    protected override void OnCloseWindow()
    {
        // The effect lives under the camera canvas, not under this window, so closing the window
        // would not remove it; it is destroyed here and the field cleared.
        if (this.effectGO != null)
        {
            GameObject.Destroy(effectGO);
            effectGO = null;
        }
    }

}
