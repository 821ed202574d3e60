/*
 * Shows one arena opponent row and sends a challenge request for it. OnInitWindow looks up the
 * row's child widgets. OnOpenWindow takes a C_RankInfo from objects[0], fills rank, name, score,
 * level, power icons and hero slots, and caches the role id. The click handler wired in UI_Start
 * later sends that cached id in a CS_EnterArenafight packet. The language methods set the fixed
 * labels.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Msg;
public class UI_Arena_ChooseOpponent__RoleItemController : UI_Behaviour_Language
{
   private Button button__challenge;
   private Text text__ranking;
   private Text text__role_name;
   private Text text__score;
   private Text text__role_level;
   private Image[] power__imageArrary;
   private UI_Arena_RoleInfo_HeroController[] uiArenaRoleInfoHeroControllerArrary; 
   /// <summary>
   /// This is set in OnOpenWindow and read by OnClick, so the challenge targets the last opened
   /// opponent.
   /// </summary>
   int Cache__roleID;

   private Text Text__language_FightingForce;
   private Text Text__Language_Challenge;
   private Text Text__language_Score;

    protected override void UI_Start()
    {
       // Assigning onClick replaces any handler already attached to the button.
       UGUI_EventListener.Get(button__challenge.gameObject).onClick = OnClick;
    }
    private void OnClick(GameObject go)
    {
       if (go == button__challenge.gameObject)
       {
           //请求进入竞技场战斗
           Packet pk = new Packet((ushort)MsgCode.CS_ARENA_LOCAL_OPPONENT_FIGHT);
           // The opponent's role id goes into a protobuf body that is written into the packet
           // before sending.
           CS_EnterArenafight csEnterArenafightInfo = new CS_EnterArenafight();
           csEnterArenafightInfo.roleId = this.Cache__roleID;
           pk.WriteProtobuf(csEnterArenafightInfo);
           Session.Send(pk);
           // After every challenge send, the arena entry of the rank data has its after-fight
           // refresh method called.
           ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID).RefreshRankInfoRequestTime__AfterFight();
       }
    }
    

    protected override void OnInitWindow()
    {
        this.button__challenge = transform.Find("button__challenge").GetComponent<Button>();
        this.text__score = transform.Find("text__score").GetComponent<Text>();
        this.text__ranking = transform.Find("text__ranking").GetComponent<Text>();
        this.text__role_name = transform.Find("text__role_name").GetComponent<Text>();
        this.text__role_level = transform.Find("text__role_level").GetComponent<Text>();
        this.power__imageArrary = transform.Find("FightingForce").GetComponentsInChildren<Image>();
        // Passing true also collects inactive hero slots, so hidden slots still get filled or
        // emptied.
        this.uiArenaRoleInfoHeroControllerArrary = transform.Find("ScrollRect_HeroList/HeroList").GetComponentsInChildren<UI_Arena_RoleInfo_HeroController>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
       C_RankInfo rankInfo = (C_RankInfo)objects[0];
       if (rankInfo == null)
       {
           Debug.LogError("数据异常 UI_Arena_ChooseOpponent__RoleItemController");
       }
       Cache__roleID = rankInfo.RoleId;
       // The Arena1013 template has its %1 replaced by the ranking; for example, ranking 12 puts
       // "12" in that place.
       text__ranking.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1013").Replace("%1",rankInfo.Ranking.ToString());  
       text__role_name.text = rankInfo.Name;
       text__score.text = rankInfo.Socre.ToString();
       text__role_level.text = "Lv." + rankInfo.Lv;
       UI_Behaviour_Helper.UpdatePowerShow(power__imageArrary, rankInfo.Capacity);
       // Slots past the hero list get null; robots use the monster table, and players use the hero
       // table with Quality[i], which is read as parallel to HeroIdList.
       for (int i = 0; i < uiArenaRoleInfoHeroControllerArrary.Length; i++)
       {
          if (i >= rankInfo.HeroIdList.Count)
          {
              uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(null);
          }
          else
          {
              if (rankInfo.Robot)
              {
                  C_MonsterInfo monster_info = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(rankInfo.HeroIdList[i]);
                  uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(rankInfo.Robot,monster_info);  
              }
              else
              {
                 C_HeroInFo c_herInfo = new C_HeroInFo();
                 c_herInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(rankInfo.HeroIdList[i]);
                 c_herInfo.UpdateHeroQulity(rankInfo.Quality[i]);
                 uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(rankInfo.Robot,c_herInfo);  
              }
          }
       }
    }


    #region 多语言
    /// <summary>
    /// The label references are found here, after the base setup, for use in UpdateShowLanguage.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__language_FightingForce = transform.Find("text__fightingForce").GetComponent<Text>();
        Text__Language_Challenge = transform.Find("button__challenge/text__challenge").GetComponent<Text>();
        Text__language_Score = transform.Find("text__score_title").GetComponent<Text>();

    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text__language_FightingForce, "CommonUI1027");
        SetLanguageImage(Text__Language_Challenge, "CommonUI1031");
        SetLanguageImage(Text__language_Score, "CommonUI1033");
    }
    #endregion
}
