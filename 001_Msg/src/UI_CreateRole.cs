/*
 * Runs the role-creation screen, where the player picks one of two camps, gets a random name and
 * asks the server to create the role. On init it finds the UI children, loads the showcase models
 * and points every card and button at one dispatcher, OnButtonClick. It then builds reusable
 * paused tweens and picks a random camp by simulating a click on that card. `selectedGroup` (1 for
 * Grunt, 0 for Aimee) is the shared state that decides the active model, the card layout, the name
 * column and the camp sent. Tweens must be built before that first simulated click, and the
 * language texts must be cached before `UpdateShowLanguage` fills them.
 */
using Msg;
using pb;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Common;
using DataBaseSpace;
using CareUI;
using ReportEnum;
using SoundEnum;
using UIEnum;

public class UI_CreateRole : UIWindow
{
    private Button image__grunt_normal;
    private Button image__aimee_normal;
    private Image image__aimee_slected;
    private Image image__grunt_slected;
    private Image image_entergame;
    
    private Text text__grunt;
    private Text text__aimee;
    private Button button__enter;
    private RectTransform rectTransform__grunt_slected;
    private RectTransform rectTransform__aimee_slected;
    private InputField input__name;
    private GameObject model_grunt;
    private GameObject model_aimee;
    private GameObject gameObject_Introduction_Grunt;
    private GameObject gameObject_Introduction_Aimee;
    private Text text__initial_name;
    private GameObject randomBtn; //随机名字按钮

    /// <summary>
    /// False while the window sets itself up, so the simulated default click and the open-time
    /// refresh play no toggle sound. `OnOpenWindow` turns it on at the end.
    /// </summary>
    private bool canPlaySound = false;

    /// <summary>
    /// 1 selects Grunt and 0 selects Aimee. `update_medel`, `SetRandomName` and the create-role
    /// packet all read it.
    /// </summary>
    private int selectedGroup = 1;

    /// <summary>
    /// Effect objects attached to the shown model. They are destroyed on the next card or
    /// random-name click, so only one set stays attached.
    /// </summary>
    List<GameObject> lastEffect = new List<GameObject>();

    /// <summary>
    /// Duration in seconds of the four card slide tweens built in `RegisterDotweenAnimation`.
    /// </summary>
    float animationTime = 0.1f;

    /// <summary>
    /// Built once and kept alive, so selection can play them forward or backward many times.
    /// </summary>
    Tween tween___grunt_slected;
    Tween tween___grunt_normal;
    Tween tween___aimee_slected;
    Tween tween___aimee_normal;
    Tween tween___aimee_text;
    Tween tween___grunt_text;

    protected override void OnInitWindow()
    {
        var roles = ResMan.Instance.LoadSwicthRoles();
        model_grunt = roles.transform.Find("Grunt").gameObject;
        model_aimee = roles.transform.Find("Aimee").gameObject;
        image__grunt_normal = this.transform.Find("image__grunt_normal").GetComponent<Button>();
        image__aimee_normal = this.transform.Find("image__aimee_normal").GetComponent<Button>();
        image__aimee_slected = this.transform.Find("image__aimee_slected").GetComponent<Image>();
        image__grunt_slected = this.transform.Find("image__grunt_slected").GetComponent<Image>();
        rectTransform__aimee_slected = this.transform.Find("image__aimee_slected").GetComponent<RectTransform>();
        rectTransform__grunt_slected = this.transform.Find("image__grunt_slected").GetComponent<RectTransform>();
        randomBtn = this.transform.Find("button__random_name").gameObject;
        
        button__enter = this.transform.Find("button__enter").GetComponent<Button>();
        image_entergame = button__enter.transform.Find("image__enter").GetComponent<Image>();
        input__name = this.transform.Find("input__name").GetComponent<InputField>();
        text__initial_name = this.transform.Find("input__name/text__initial_name").GetComponent<Text>();
        gameObject_Introduction_Aimee = this.transform.Find("Introduction/Introduction_Aimee").gameObject;  //初始化文本提示
        gameObject_Introduction_Grunt = this.transform.Find("Introduction/Introduction_Grunt").gameObject; //初始化文本提示
        text__grunt = gameObject_Introduction_Grunt.transform.Find("text__introduction_grunt").GetComponent<Text>();
        text__aimee = gameObject_Introduction_Aimee.transform.Find("text__introduction_aimee").GetComponent<Text>();
        UGUI_EventListener.Get(image__grunt_normal.gameObject).onSelect = OnButtonClick;
        UGUI_EventListener.Get(image__aimee_normal.gameObject).onSelect = OnButtonClick;
        UGUI_EventListener.Get(button__enter.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(randomBtn).onClick = OnButtonClick;
        // Shows the Grunt model before the tweens are built. The random pick below then sets the
        // real default.
        selectedGroup = 1;
        update_medel();
        RegisterDotweenAnimation();
        // An even chance of either camp. The value is used only through the simulated click on the
        // next line.
        selectedGroup = UnityEngine.Random.value > 0.5f ? 0 : 1; // 0:Aimee 1:Grunt
        // Goes through the normal click path, so the default camp gets the same model, effects,
        // layout, tweens and name as a player's choice. This needs the tweens to exist already.
        SetDefaultPlayerEffect(selectedGroup);
        // Must run before `OnOpenWindow` calls `UpdateShowLanguage`, which writes into these
        // cached Text fields.
        Client_InitLanguageImageComponent();
    }

    protected override void OnOpenWindow()
    {
        // Keeps the open-time refresh silent. The flag is set to true only after the name, model
        // and texts are refreshed.
        canPlaySound = false;
        SetRandomName();
        update_medel();

        UpdateShowLanguage();

        canPlaySound = true;
    }
    /// <summary>
    /// 设置默认职业
    /// </summary>
    /// <param name="selected"></param>
    private void SetDefaultPlayerEffect(int selected)
    {
        // Only 0 and 1 map to a card. Any other value selects nothing.
        switch (selected)
        {
            case 1:
                OnButtonClick(image__grunt_normal.gameObject);
                break;
            case 0:
                OnButtonClick(image__aimee_normal.gameObject);
                break;
        }
    }

    /// <summary>
    /// 刷新生成的模型
    /// </summary>
    private void update_medel()
    {
        // With `selectedGroup` at 0 or 1, exactly one showcase model is active.
        model_grunt.SetActive(selectedGroup == 1);
        model_aimee.SetActive(selectedGroup == 0);
    }

    /// <summary>
    /// One handler serves both cards, Enter and the random-name button. `go` is matched by
    /// reference against the cached objects, and an object matching none of them only plays the
    /// sound.
    /// </summary>
    private void OnButtonClick(GameObject go)
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        // Enter is left out, so the effects stay on screen while the create request is sent. Card
        // and random-name clicks clear the previous set.
        if (lastEffect != null && go != button__enter.gameObject)
        {
            for (int i = 0; i < lastEffect.Count; i++)
            {
                UnityEngine.Object.DestroyImmediate(lastEffect[i]);
            }
            lastEffect.Clear();
        }

        if (go == image__grunt_normal.gameObject)
        {
            selectedGroup = 1;
            update_medel();
            // The animation and effects start 0.3 s later. The effects reach `lastEffect` only
            // when this callback runs.
            DelayHelper.DelayDo(0.3f, () =>
            {
                var anim = model_grunt.GetComponent<Animator>();
                anim.Play("RoleAction");

                GameObject fx5002_01 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction");//添加能量波
                // `false` keeps the effect's local position, rotation and scale, so it sits
                // relative to the named bone instead of its spawn point.
                fx5002_01.transform.SetParent(model_grunt.transform.Find("model/Dummy5"), false);                         //添加能量波

                GameObject fx5002_02 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction_01");//添加能量波
                fx5002_02.transform.SetParent(model_grunt.transform.Find("model/Bip001/BuffBone01"), false);       //添加能量波

                GameObject fx5002_03 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction_02");//添加能量波
                fx5002_03.transform.SetParent(model_grunt.transform.Find("model/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand"), false);      //添加能量波

                GameObject fx5002_04 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction_02");//添加能量波
                fx5002_04.transform.SetParent(model_grunt.transform.Find("model/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand"), false);     //添加能量波

                // Recorded here so the next card or random-name click destroys them.
                lastEffect.Add(fx5002_01);
                lastEffect.Add(fx5002_02);
                lastEffect.Add(fx5002_03);
                lastEffect.Add(fx5002_04);
            });

            // A higher sibling index draws later, so it appears on top. Each call can shift
            // siblings set earlier, so the final layering depends on the order of these four
            // calls.
            image__grunt_normal.GetComponent<RectTransform>().SetSiblingIndex(3);
            rectTransform__grunt_slected.SetSiblingIndex(4);
            image__aimee_normal.GetComponent<RectTransform>().SetSiblingIndex(6);
            rectTransform__aimee_slected.SetSiblingIndex(5);

            Dotween__OnGrunt__Select();
            // The name is regenerated because its column depends on `selectedGroup`. For example,
            // picking Aimee switches to the "Female" column.
            SetRandomName();
        }
        else if (go == image__aimee_normal.gameObject)
        {
            selectedGroup = 0;
            update_medel();
            DelayHelper.DelayDo(0.3f, () =>
            {
                var anim = model_aimee.GetComponent<Animator>();
                anim.Play("RoleAction");

                GameObject fx5002_01 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect12004_RoleAction");//添加能量波
                fx5002_01.transform.SetParent(model_aimee.transform.Find("model/Dummy5"), false);                         //添加能量波

                GameObject fx5002_02 = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect12004_RoleAction_01");//添加能量波
                fx5002_02.transform.SetParent(model_aimee.transform.Find("model/Bip001/Bip001 Prop1/weapon"), false);       //添加能量波

                lastEffect.Add(fx5002_01);
                lastEffect.Add(fx5002_02);
            });
            image__aimee_normal.GetComponent<RectTransform>().SetSiblingIndex(5);
            rectTransform__aimee_slected.SetSiblingIndex(6);
            image__grunt_normal.GetComponent<RectTransform>().SetSiblingIndex(4);
            rectTransform__grunt_slected.SetSiblingIndex(3);
            Dotween__OnAimee__Select();
            SetRandomName();
        }
        else if (go == button__enter.gameObject)
        {
            // Only an empty string is rejected. A name of spaces passes through. The tip uses the
            // same language key as the placeholder text.
            if (input__name.text == string.Empty)
            {
                ErrorDialog.ShowTips_Language("CreateRole1007");
                return;
            }
            var packet = new Packet(MsgCode.CS_CREATE_ROLE);
            var info = new CS_CreateRole();
            info.name = input__name.text;
            // Sends camp 1 for Grunt and 0 for anything else, matching the `selectedGroup`
            // encoding.
            info.camp = selectedGroup == 1 ? 1 : 0;
            packet.WriteProtobuf(info);
            Session.Send(packet);
        }
        else if (go == randomBtn)
        {
            SetRandomName();
        }
    }

    protected override void OnSetParamList(params object[] objects)
    { }

    /// <summary>
    /// 随机生成名字
    /// </summary>
    private void SetRandomName()
    {
        // Looks the field up again if it is still unset, so the method works even if it runs
        // before `OnInitWindow` assigned it.
        if (input__name == null)
        {
            input__name = this.transform.Find("input__name").GetComponent<InputField>();
        }
        CSVSheet sheet = ResMan.Instance.LoadCSV("RandomName");
        LanguageConfig data = DataBaseSpace.GameSetting.GetLanguageConfig(ClientDateBase.Instance().ClientLanguageEnum);
        // The integer `Random.Range` excludes its maximum, so both indexes fall in 1..Count. For
        // example, Count 50 gives 1..50. Row keys are these numbers as strings.
        int index_one = UnityEngine.Random.Range(1, sheet.Count + 1);
        int index_two = UnityEngine.Random.Range(1, sheet.Count + 1);
        // Redraws until the two parts come from different rows.
        while (index_one == index_two)
        {
            index_two = UnityEngine.Random.Range(1, sheet.Count + 1);
        }
        CSVRow row_one = sheet[index_one.ToString()];
        CSVRow row_two = sheet[index_two.ToString()];
        // The column name is the gender prefix plus the language's suffix. For example, Grunt
        // reads "Male" + `randomNameKey` from both rows and joins the two values with a middle
        // dot.
        string strKey = (selectedGroup == 1) ? "Male" : "Female";
        input__name.text = string.Format("{0}·{1}", row_one.Get(strKey + data.randomNameKey), row_two.Get(strKey + data.randomNameKey));
    }

    //#####################语言包####################//
    //Text
    Text text__name_grunt;
    Text text__name_grunt1;
    Text text__race_grunt;
    Text text__race_grunt1;
    Text text__race_grunt2;
    Text text__name_aimee;
    Text text__name_aimee1;
    Text text__race_aimee;
    Text text__race_aimee1;
    Text text__race_aimee2;

    /// <summary>
    /// Each card has a normal and a selected copy of its name and race labels, plus a race label in
    /// the introduction. Each copy is cached separately so every one can be translated.
    /// </summary>
    void Client_InitLanguageImageComponent()
    {
        text__name_grunt = this.transform.Find("image__grunt_normal/text__name_grunt").GetComponent<Text>();
        text__name_grunt1 = this.transform.Find("image__grunt_slected/text__name_grunt").GetComponent<Text>();
        text__race_grunt = this.transform.Find("image__grunt_normal/text__race_grunt").GetComponent<Text>();
        text__race_grunt1 = this.transform.Find("image__grunt_slected/text__race_grunt").GetComponent<Text>();
        text__race_grunt2 = this.transform.Find("Introduction/Introduction_Grunt/text__race_grunt").GetComponent<Text>();
        text__name_aimee = this.transform.Find("image__aimee_normal/text__name_aimee").GetComponent<Text>();
        text__name_aimee1 = this.transform.Find("image__aimee_slected/text__name_aimee").GetComponent<Text>();
        text__race_aimee = this.transform.Find("image__aimee_normal/text__race_aimee").GetComponent<Text>();
        text__race_aimee1 = this.transform.Find("image__aimee_slected/text__race_aimee").GetComponent<Text>();
        text__race_aimee2 = this.transform.Find("Introduction/Introduction_Aimee/text__race_aimee").GetComponent<Text>();
    }

    /// <summary>
    /// Called on every open, so the texts follow the current client language. Normal and selected
    /// copies get the same key, so switching cards never shows untranslated text.
    /// </summary>
    protected void UpdateShowLanguage()
    {
        text__initial_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1007");

        text__name_grunt.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1003");
        text__name_grunt1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1003");
        text__race_grunt.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1004");
        text__race_grunt1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1004");

        text__name_aimee.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1005");
        text__name_aimee1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1005");
        text__race_aimee.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1006");
        text__race_aimee1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1006");

        text__race_grunt2.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1004");
        text__race_aimee2.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1006");
        SetLanguageImage(image_entergame, "115006");
    }
    protected override void OnSetParent()
    {
        // The parent type must be set before the base call, which uses `mParentType`.
        mParentType = UIParentEnum.BaseCanvas;
        base.OnSetParent();
    }
    //####################语言包####################//
    //#################################################//
    //####################DoTween特效####################//

    void RegisterDotweenAnimation()
    {
        tween___grunt_normal = image__grunt_normal.GetComponent<RectTransform>().DOAnchorPos(new Vector2(160, 140), animationTime)
                        .SetAutoKill(false).SetEase(Ease.Linear).Pause();
        tween___grunt_slected = image__grunt_slected.GetComponent<RectTransform>().DOAnchorPos(new Vector2(188, 140), animationTime)
                        .SetAutoKill(false).SetEase(Ease.Linear).Pause();
        tween___aimee_normal = image__aimee_normal.GetComponent<RectTransform>().DOAnchorPos(new Vector2(160, -20), animationTime)
                        .SetAutoKill(false).SetEase(Ease.Linear).Pause();
        tween___aimee_slected = image__aimee_slected.GetComponent<RectTransform>().DOAnchorPos(new Vector2(188, -20), animationTime)
                        .SetAutoKill(false).SetEase(Ease.Linear).Pause();
        // `SetRelative` on `DOText` adds the loaded text to the existing content instead of
        // replacing it, typing it out over 1 s with rich text handled.
        tween___aimee_text = text__aimee.DOText(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1002"), 1, true)
                        .SetRelative().SetEase(Ease.Linear).SetAutoKill(false).Pause();
        // Unlike the others, this tween is not paused, so it starts playing when built. `Restart`
        // replays it on each Grunt selection.
        tween___grunt_text = text__grunt.DOText(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("CreateRole1001"), 1, true)
                        .SetRelative().SetEase(Ease.Linear).SetAutoKill(false);
    }

    /// <summary>
    /// Swaps Grunt's card to its selected image and Aimee's to its normal image. Each card's slide
    /// plays in the matching direction. The selected-card lights fade in and start spinning, and
    /// the Grunt introduction is shown and retyped.
    /// </summary>
    void Dotween__OnGrunt__Select()
    {
        image__grunt_slected.gameObject.SetActive(true);
        image__grunt_normal.gameObject.SetActive(false);
        tween___grunt_slected.PlayForward();
        tween___grunt_normal.PlayBackwards();
        // `From` makes the light start fully transparent and fade up to its current alpha over 1
        // s.
        image__grunt_slected.transform.Find("image__selectedlight_big").GetComponent<Image>().DOFade(0, 1).From();
        image__grunt_slected.transform.Find("image__selectedlight_small").GetComponent<Image>().DOFade(0, 1).From();
        // Kills earlier tweens on the light's RectTransform, so repeated selections don't stack
        // several endless rotations. The fade tweens target the Image, so they keep running.
        image__grunt_slected.transform.Find("image__selectedlight_big").GetComponent<RectTransform>().DOKill();
        image__grunt_slected.transform.Find("image__selectedlight_small").GetComponent<RectTransform>().DOKill();
        // Adds −180° around Z every second and loops forever (−1), giving a steady clockwise spin.
        image__grunt_slected.transform.Find("image__selectedlight_big").GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -180), 1, RotateMode.LocalAxisAdd)
            .SetLoops(-1).SetEase(Ease.Linear);
        image__grunt_slected.transform.Find("image__selectedlight_small").GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -180), 1, RotateMode.LocalAxisAdd)
            .SetLoops(-1).SetEase(Ease.Linear);
        image__aimee_normal.gameObject.SetActive(true);
        tween___aimee_normal.PlayForward();
        image__aimee_slected.gameObject.SetActive(false);
        tween___aimee_slected.PlayBackwards();

        gameObject_Introduction_Aimee.SetActive(false);
        gameObject_Introduction_Grunt.SetActive(true);
        // `Restart(true)` rewinds and replays the typing, including any delay.
        tween___grunt_text.Restart(true);
    }
    /// <summary>
    /// Mirrors the Grunt selection with the roles swapped: Aimee's selected card and lights are
    /// shown, and Grunt's card returns to its normal image.
    /// </summary>
    void Dotween__OnAimee__Select()
    {
        image__aimee_slected.gameObject.SetActive(true);
        image__aimee_normal.gameObject.SetActive(false);
        tween___aimee_normal.PlayBackwards();
        tween___aimee_slected.PlayForward();

        image__grunt_normal.gameObject.SetActive(true);
        tween___grunt_slected.PlayBackwards();
        image__grunt_slected.gameObject.SetActive(false);
        tween___grunt_normal.PlayForward();
        image__aimee_slected.transform.Find("image__selectedlight_big").GetComponent<Image>().DOFade(0, 1).From();
        image__aimee_slected.transform.Find("image__selectedlight_small").GetComponent<Image>().DOFade(0, 1).From();
        image__aimee_slected.transform.Find("image__selectedlight_big").GetComponent<RectTransform>().DOKill();
        image__aimee_slected.transform.Find("image__selectedlight_small").GetComponent<RectTransform>().DOKill();
        image__aimee_slected.transform.Find("image__selectedlight_big").GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -180), 1, RotateMode.LocalAxisAdd)
        .SetLoops(-1).SetEase(Ease.Linear);
        image__aimee_slected.transform.Find("image__selectedlight_small").GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -180), 1, RotateMode.LocalAxisAdd)
        .SetLoops(-1).SetEase(Ease.Linear);
     
        gameObject_Introduction_Aimee.SetActive(true);
        gameObject_Introduction_Grunt.SetActive(false);
        // Replays Aimee's introduction typing from the start on every Aimee selection.
        tween___aimee_text.Restart(true);
    }
}
