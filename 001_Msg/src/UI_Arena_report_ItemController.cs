/*
 * Fills one row of the arena battle log from a C_ArenaBattleLogInfo passed as objects[0]. It shows
 * the elapsed time, the opponent's name, the score, and a result image chosen by the sign of
 * Socre. It also sets the attack or defence label and sprite from Self, plus the power icons and
 * the hero slots. The condition labels that OnOpenWindow toggles are looked up in
 * OnInitLanguageComponent, not in OnInitWindow.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Arena_report_ItemController : UI_Behaviour_Language {
  private Text text__time;
  private Text text__score;
  private Text text__role_name;
  private Image image__result;
  private Image image__conditionparent;
  private Image[] image__powerArrary;
  private UI_Arena_RoleInfo_HeroController[] uiArenaRoleInfoHeroControllerArrary;


    #region 多语言 
  private Text text__Language__sorce;
  private Text text__Language__fightforce;
  private Text text_condition_attack;
  private Text text_condition_defence;
    #endregion
  protected override void OnInitWindow()
  {
       this.text__time = transform.Find("text__time").GetComponent<Text>();
       this.text__score = transform.Find("text__score").GetComponent<Text>();
       this.text__role_name = transform.Find("text__role_name").GetComponent<Text>();
       this.image__conditionparent = transform.Find("image__condition").GetComponent<Image>();
       this.image__result = transform.Find("image__result").GetComponent<Image>();
       // Passing true includes inactive power images, so UpdatePowerShow can also switch on icons
       // that are hidden.
       this.image__powerArrary = transform.Find("FightingForce").GetComponentsInChildren<Image>(true);
       this.uiArenaRoleInfoHeroControllerArrary = transform.Find("ScrollRect_HeroList/HeroList").GetComponentsInChildren<UI_Arena_RoleInfo_HeroController>(true);
  }

  protected override void OnOpenWindow(params object[] objects)
  {
      C_ArenaBattleLogInfo ArenaBattleLogInfoData = (C_ArenaBattleLogInfo)objects[0];
      // 战斗时间距离现在的时间
      string showTime = ClientDateBase.Instance().ClientTimeData.ConvertSecondsToDateTime__NowToTimeSpan_StringForUIArena(ArenaBattleLogInfoData.CreatTime);
      text__role_name.text = ArenaBattleLogInfoData.Name;
      // A zero score counts as non-positive: for example, Socre -15 picks Arena1008 with %1 set to
      // "-15", and Socre 20 picks Arena1007.
      string score_content = ArenaBattleLogInfoData.Socre <= 0 ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1008") : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1007");
      text__score.text = score_content.Replace("%1", ArenaBattleLogInfoData.Socre.ToString());
      text__time.text = showTime;
      // The result image uses the same split as the score text, so the text and the image always
      // agree.
      string imageshowName = ArenaBattleLogInfoData.Socre <= 0 ? "113028_0" : "113028_1";
      SetLanguageImage(image__result, imageshowName);
      // When Self is true, only the attack label shows with the Attack sprite; when it is false,
      // only the defence label shows with the Defense sprite.
      text_condition_attack.enabled = ArenaBattleLogInfoData.Self;
      text_condition_defence.enabled = !ArenaBattleLogInfoData.Self;
      // Using overrideSprite changes the displayed image while leaving the Image's assigned sprite
      // as it is.
      image__conditionparent.overrideSprite = !ArenaBattleLogInfoData.Self ? SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaResult/Defense"): SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaResult/Attack");
      UI_Behaviour_Helper.UpdatePowerShow(image__powerArrary, ArenaBattleLogInfoData.Capacity);
      // Empty slots past the hero list get null; robot entries use the monster table, and players
      // use the hero table with the quality at the same index.
      for (int i = 0; i < uiArenaRoleInfoHeroControllerArrary.Length; i++)
      {
          if (i >= ArenaBattleLogInfoData.HeroIdList.Count)
          {
              uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(null);
          }
          else
          {
              if (ArenaBattleLogInfoData.Robot)
              {
                  C_MonsterInfo monster_info = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(ArenaBattleLogInfoData.HeroIdList[i]);
                  uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(ArenaBattleLogInfoData.Robot, monster_info);
              }
              else
              {
                  C_HeroInFo c_herInfo = new C_HeroInFo();
                  c_herInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(ArenaBattleLogInfoData.HeroIdList[i]);
                  c_herInfo.UpdateHeroQulity(ArenaBattleLogInfoData.Quality[i]);
                  uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(ArenaBattleLogInfoData.Robot, c_herInfo);
              }
          }
      }
  }

  #region 多语言
   protected override void OnInitLanguageComponent()
  {
     base.OnInitLanguageComponent();
     text__Language__sorce= transform.Find("text__score_title").GetComponent<Text>();
     text__Language__fightforce= transform.Find("text__fightingForce").GetComponent<Text>();
     // The text__word_0 child is the defence label and text__word_1 is the attack label.
     text_condition_defence = transform.Find("image__condition/text__word_0").GetComponent<Text>();
     text_condition_attack = transform.Find("image__condition/text__word_1").GetComponent<Text>();

  }
   protected override void UpdateShowLanguage()
  {
      base.UpdateShowLanguage();
      SetLanguageImage(text__Language__sorce, "CommonUI1033");
      SetLanguageImage(text__Language__fightforce, "CommonUI1027");
      SetLanguageImage(text_condition_defence, "ArenaUI1009",useSourceSize__15_16:true);
      SetLanguageImage(text_condition_attack, "ArenaUI1008", useSourceSize__15_16: true);
  }
   #endregion
}
