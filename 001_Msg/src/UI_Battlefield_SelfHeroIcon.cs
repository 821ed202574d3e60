/*
 * Portrait for one of the player's own heroes in the auto-battle list. SetIcon binds a FightHero
 * and resets the labels, and UI_Battlefield calls ResetIcon to show death or command state.
 * Clicking toggles that hero's slay flag through Battlefield.request_SetSlay. init runs from Awake
 * and hooks up the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Battlefield_SelfHeroIcon : MonoBehaviour {

    FightHero hero;

    Button button;
    Image image__hero_Icon;
    Image image__selected;
    Text text__state_ready;
    Text text__state_attack;
    Text text__state_death;
    
    Text text__skill_auto;

    bool isInit = false;

    void Awake()
    {
        init();
    }

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        button = GetComponent<Button>();
        UGUI_EventListener.Get(button.gameObject).onClick = this.OnClick;

        image__hero_Icon = transform.Find("image__hero_Icon").GetComponent<Image>();
        image__selected = transform.Find("image__selected").GetComponent<Image>();
        text__state_ready = transform.Find("text__state_ready").GetComponent<Text>();
        text__state_attack = transform.Find("text__state_attack").GetComponent<Text>();
        text__state_death = transform.Find("text__state_death").GetComponent<Text>();
        text__skill_auto = transform.Find("text__skill_auto").GetComponent<Text>();
    }

    public void SetIcon(FightHero hero)
    {
        this.hero = hero;
        this.image__hero_Icon.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(hero.HeroIconName);
        this.image__hero_Icon.gameObject.SetActive(true);
        // The selected highlight shows only when slay is set and the local player owns the hero.
        this.image__selected.gameObject.SetActive(hero.Info.slay&&hero.Info.roleId==SceneSTable.Instance.SelfVO.playerId);
        this.text__state_ready.gameObject.SetActive(false);
        this.text__state_attack.gameObject.SetActive(false);
        this.text__state_death.gameObject.SetActive(false);
        text__state_death.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1005");
        text__state_attack.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1004");
    }

    //内容：1死亡，2指挥

    /// <summary>
    /// 设置头像显示状态
    /// </summary>
    /// <param name="type">1死亡，2指挥</param>
    public void ResetIcon(int type)
    {
        // 只有死亡有预备状态，因为其他 ready 均为 true
        if (type == 1)
        {
            this.text__state_death.gameObject.SetActive(true);
            this.text__state_attack.gameObject.SetActive(false);
            this.image__selected.gameObject.SetActive(false);
        }
        else if (type == 2)
        {
            this.text__state_attack.gameObject.SetActive(true);
        }
        else if (type == 3)
        {
            // Type 3, used by TurnRefreshUI for the hero whose turn ended, only hides the attack
            // label; any other value changes nothing.
            this.text__state_attack.gameObject.SetActive(false);
        }

    }



    private void OnClick(GameObject go)
    {
        if (FunctionOpenUtil.CheckFunctionCanOpen("Trusteeship", true))
        {
            setSlay();
        }
    }

    private void setSlay()
    {
        // Only living heroes owned by the local player respond. The label shows "BattleUI1012" for
        // one second when slay is currently on and "BattleUI1011" when it is off.
        if (hero.Info.hp > 0 && hero.Info.roleId == SceneSTable.Instance.SelfVO.playerId)
        {
            string str = hero.Info.slay? "BattleUI1012":"BattleUI1011";
            text__skill_auto.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(str);
            text__skill_auto.gameObject.SetActive(true);
            DelayHelper.DelayDo(1, () =>
            {
                text__skill_auto.gameObject.SetActive(false);
            });
            // The highlight and the request both use the flipped value, while hero.Info.slay
            // itself is not changed here.
            image__selected.gameObject.SetActive(!hero.Info.slay);
            Battlefield.Instance.request_SetSlay(hero, !hero.Info.slay);
        }
    }
}
