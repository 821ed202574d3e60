/*
 * Shows the heroes of one camp in a scrolling list. On first open the hero table is loaded, its
 * skills set up and the list sorted by color then star; it is cached, and each open filters it by
 * the camp passed in. Selecting an item loads that hero's 3D model into the recruit scene,
 * refreshes the info and property panels and closes the skill panel. The return button closes this
 * window and hands back to the recruit screen, whose title stays hidden while this window is open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class UI_Pokedex : UI_Behaviour {

    private HMScrollView hmScrollView;

    private UI_Hero_HeroInfo _uiHeroInfo;
    private UI_Hero_HeroProperty _uiHeroHeroProperty;
    private UI_Hero_HeroSkill _heroSkill;

    private Button btn_return;

    private Toggle _toggleGroup;

    private C_HeroInFo _info;  
    private List<C_HeroInFo> data;
    private GameObject gameObject_heroPrefab;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        hmScrollView = transform.Find("Pokedex/ScrollRect").GetComponent<HMScrollView>();
        btn_return = transform.Find("Title/button__return").GetComponent<Button>();
        _uiHeroInfo = transform.Find("HeroDes/HeroInfo").GetComponent<UI_Hero_HeroInfo>();
        _uiHeroHeroProperty = transform.Find("HeroDes/HeroProperty").GetComponent<UI_Hero_HeroProperty>();
        _heroSkill = (_uiHeroHeroProperty.transform.Find("UI_SkillLevelup_SkillInfo")).GetComponent<UI_Hero_HeroSkill>();
        _uiHeroHeroProperty.SetPokeDex(this);
        _heroSkill.SetPokeDex(this);
        UGUI_EventListener.Get(btn_return.gameObject).onClick = OnClick;
    }
    private void OnClick(GameObject go)
    {
        if (go == btn_return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Pokedex>(true, true);
            UI_HeroRecruit ui = UIManager.Instance.GetUi<UI_HeroRecruit>() as UI_HeroRecruit;
            if (ui)
            {
                ui.BackToHeroRecruit();
                ui.SetTitleState(true);
            }
        }
    } 
    /// <summary>
    /// objects[0] must be the camp id boxed as an int; any other type makes the cast throw.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        UpdateShowHeroList((int)objects[0]);
        UI_HeroRecruit ui = UIManager.Instance.GetUi<UI_HeroRecruit>() as UI_HeroRecruit;
        if (ui)
        {
            ui.SetTitleState(false);
        }
    }
    /// <summary>
    /// Destroys the shown hero model so it does not stay in the recruit scene after closing.
    /// </summary>
    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        if (gameObject_heroPrefab != null)
        {
            Destroy(gameObject_heroPrefab); 
        }
    }

    /// <summary>
    /// Called by list items on selection; refreshes model and panels, then collapses the property
    /// tips and skill panel.
    /// </summary>
    public void UpdateToggleSelectHeroInfo(C_HeroInFo heroinfo)  
    {
        UpdateScenceAndHeroPrefab(heroinfo);
        _uiHeroInfo.OpenWindow(heroinfo, false); 
        _uiHeroHeroProperty.OpenWindow(heroinfo);
        DoTween_CloseProperyTips();
        DoTween_SetSkillOff();
    }




    private void UpdateShowHeroList(int camp)
    {
        // Built once per window instance; each skill is set up with level 1 and its own index
        // before sorting.
        if (data == null)
        {
            data = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().GetAllHeroData();
            for (int i = 0; i < data.Count; i++)
            {
                for (int j = 0; j < data[i].SkillInfoList.Count; j++)
                {
                    data[i].SkillInfoList[j].SetSkillUpInfo(1, j);
                }
            }
            // Highest HeroColor first, with ties broken by the highest HeroStar.
            data = data.OrderByDescending(info => info.HeroColor).ThenByDescending(info => info.HeroStar).ToList();
        }

        List<C_HeroInFo> show_list = data.Where(info => info.Camp == camp).ToList();
        hmScrollView.SetDataList(show_list);
        hmScrollView.SkipToIndex(0);
        // Jumps to the top and switches the first item on, so a hero is selected as soon as the
        // list opens.
        hmScrollView.GetScrollItem<UI_Common_HeroItem>(0).SetToggleOn();
    }
    /// <summary>
    /// On arrival the previous model is destroyed and the new one placed at a fixed pose in
    /// Scene_Recruit, turned 180 degrees on Y and playing Pose. When loads overlap, the last one to
    /// arrive is kept.
    /// </summary>
    private void UpdateScenceAndHeroPrefab(C_HeroInFo info)
    {
        SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(info.Id, null, prefab =>
         {
             if (gameObject_heroPrefab != null)
             {
                 Destroy(gameObject_heroPrefab);
             }
             gameObject_heroPrefab = prefab;
             Transform parent = ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Recruit").transform;
             gameObject_heroPrefab.SetParent(parent, false);
             gameObject_heroPrefab.transform.localPosition = new Vector3(-1, 0.2f, -5);
             gameObject_heroPrefab.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));

             gameObject_heroPrefab.GetComponent<Animator>().Play("Pose");
         }, Vector3.one);
    }
    #region 动画
    /// <summary>
    /// These set states directly: the skill panel is shown at anchored position zero and the
    /// property tips are closed.
    /// </summary>
    public void DoTween_SetSkillOn()
    {
        Tween_HeroSkill_Open();
        Tween_ProperyTips_Close(); 
    }
    /// <summary>
    /// Hides the skill panel, resets the property toggles, plays the close sound and clears
    /// UGUI_EventListener.canPlaySound.
    /// </summary>
    public void DoTween_SetSkillOff()
    {
        Tween_HeroSkill_Close();
        PlayCloseUiSound();
    }
    public void DoTween_OpenPropertyTips()
    {
        Tween_ProperyTips_Open();
        Tween_HeroSkill_Close();
    }
    public void DoTween_CloseProperyTips()
    {
        Tween_ProperyTips_Close();
    } 

     private void PlayCloseUiSound()
    {
        AudioManager.Instance.Play__Sound(MusicEnum.CloseUi, true);
        UGUI_EventListener.canPlaySound = false;
    }

    private void Tween_HeroSkill_Open()
    {
        _heroSkill.CacheGameObject.SetActive(true);
        _heroSkill.CacheTransform.anchoredPosition = Vector2.zero;       
    }
    private void Tween_HeroSkill_Close()
    {
        _heroSkill.CacheGameObject.SetActive(false);     
        _uiHeroHeroProperty.ResetToggles();
    } 
    private void Tween_ProperyTips_Open()
    {
    }

    private void Tween_ProperyTips_Close()
    {
    }
    #endregion 
}
