/*
 * Runs a modal NPC dialogue panel. ShowMessage loads the rows for one dialog id, queues those at
 * or after a start step in a static channel, and drives a single shared instance through
 * procMessage. Each procMessage call reads one row and swaps the speaker's portrait and name when
 * the speaker changes. It also reports task progress and types the text with a typewriter whose
 * completion calls show_end_button. show_end_button either arms an automatic advance or, on the
 * last row, offers go and shelve buttons bound to a transfer or fight request. Clicks advance or
 * finish lines, and finishing closes the panel after firing the caller's one-shot end callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Msg;

public class UI_PlotTalking : MonoBehaviour {

    /// <summary>
    /// Static queue of the dialog rows still to show, shared by every instance; ShowMessage clears
    /// and refills it, and procMessage reads one row per line.
    /// </summary>
    private static Channel messageList = new Channel();

    private RectTransform Left;
    private RectTransform Right;

    private Button button__mask;
    private Button button__frame_left;
    private Button button__frame_right;

    private Button button__go_left;
    private Button button__shelve_left;
    private Text text__talking_left;

    private Button button__go_right;
    private Button button__shelve_right;
    private Text text__talking_right;

    private Button button__npc_function;
    private Button button__npc_function2;

    private Text text__npc_name_left;
    private Text text__npc_name_right;

    private RawImage cam_left;
    private RawImage cam_right;

    private GameObject model_left;
    private GameObject model_right;
    private Tool_RawImage rt_toolRawImage;
    private Tool_RawImage lt_toolRawImage;

    /// <summary>
    /// last_icon and last_is_left hold the previous row's prefab and side, so procMessage rebuilds
    /// the portrait only when either changes.
    /// </summary>
    private string last_icon = string.Empty;
    private bool last_is_left = true;
    /// <summary>
    /// One-shot action for the go button, set by show_end_button on the last row and cleared before
    /// it runs.
    /// </summary>
    private Action callback_go_button_click = null;
    private Action callback_play_end = null;

    private int index = 0; //现在进行到了第几句对话  
    private int task_step = -1; //进行任务完成
    private bool is_task = false; //是否任务对话
    /// <summary>
    /// ShowMessage resets this to -1 after the first line starts, so callers set it on the returned
    /// instance; TryShowNpcBtnFunction ignores values of zero or less.
    /// </summary>
    public int npcId = -1;

    //外部静态接口，发送要谈话的消息NPC
    public static UI_PlotTalking Instance = null;

    /// <summary>
    /// Returns null without starting anything if a panel is already showing, the dialog id is
    /// missing, or it has no rows. A step below 1 is raised to 1, and only rows with Step at or
    /// above it are queued; for example, step 3 skips rows with Step 1 and 2.
    /// </summary>
    public static UI_PlotTalking ShowMessage(int dialogId, int step, bool is_task, Action callback_play_end = null)
    {
        if (Session.Self != null)
        {
            Session.Self.StopMove();
        }
        if (Instance != null && Instance.gameObject.activeSelf)
        {
            return null;
        }

        if (step < 1)
        {
            step = 1;
        }
        List<DialogCVO> talkingList = SingletonGeneric<LoaderManager>.Instance.GetTable<DialogCTable>().GetListByDialogId(dialogId);
        if (talkingList == null) { LegacyLogger.LogError("plot", "Dialog表中策划配置的dialogId不存在，dialogId：" + dialogId); return null; }
        if (talkingList.Count == 0) return null;

        messageList.Clear();
        if(Logic_Main.Ui_main!=null)
        Logic_Main.Ui_main.SetUIMainState(false);
        for (int i = 0; i < talkingList.Count; i++)
        {
            if (talkingList[i].Step < step)
                continue;
            messageList.Write(talkingList[i]);
        }

        // The first call loads the panel prefab, whose Awake calls init and so ClearState; later
        // calls reuse the instance and reset it with ClearState.
        if (Instance == null)

            Instance = ResMan.Instance.LoadUI<UI_PlotTalking>("UI_PlotTalking");

        else

            Instance.ClearState();

        // These assignments come after ClearState, which would otherwise set is_task back to
        // false.
        Instance.callback_play_end = callback_play_end;
        Instance.is_task = is_task;
        Instance.procMessage(true);
        Instance.npcId = -1;
        return Instance;
    }

    TypewriterAnimation _twAnimation;


    private DialogCVO dialogCvo = null;


    private bool isInit = false;
    void Awake()
    {
        init();
    }
    /// <summary>
    /// Clearing the static reference makes the next ShowMessage load a new panel rather than use a
    /// destroyed one.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Releases both portrait render images while hidden; procMessage enables the current speaker's
    /// one again.
    /// </summary>
    void OnDisable()
    {
        if (isInit)
        {
            lt_toolRawImage.DisableRawImage();
            rt_toolRawImage.DisableRawImage();
        }
    }

    /// <summary>
    /// Looks up every widget by path and routes all nine buttons to OnButtonClick; the paths must
    /// match the prefab hierarchy, or Find returns null and the GetComponent call throws.
    /// </summary>
    private void init()
    {
        if (isInit)
            return;
        isInit = true;

        button__mask = transform.Find("button_mask").GetComponent<Button>();
        button__npc_function =transform.Find("Function/button__npc_function").GetComponent<Button>();
        button__npc_function2 = transform.Find("Function2/button__npc_function").GetComponent<Button>();

        Left = transform.Find("Talking/Left").GetComponent<RectTransform>();
        button__frame_left = transform.Find("Talking/Left/button__frame").GetComponent<Button>();
        button__go_left = transform.Find("Talking/Left/button__go").GetComponent<Button>();
        button__shelve_left = transform.Find("Talking/Left/button__shelve").GetComponent<Button>();
        text__talking_left = transform.Find("Talking/Left/text__talking").GetComponent<Text>();
        text__npc_name_left = transform.Find("Talking/Left/text__npc_name").GetComponent<Text>();
        cam_left = transform.Find("Talking/Left/Camera_3DIcon").GetComponent<RawImage>();
        cam_left.GetComponent<Tool_RawImage>().SetType(RenderTextureType.PlotTalking);
        model_left = transform.Find("Talking/Left/Camera_3DIcon/HeroModel").gameObject;

        Right = transform.Find("Talking/Right").GetComponent<RectTransform>();
        button__frame_right = transform.Find("Talking/Right/button__frame").GetComponent<Button>();
        button__go_right = transform.Find("Talking/Right/button__go").GetComponent<Button>();
        button__shelve_right = transform.Find("Talking/Right/button__shelve").GetComponent<Button>();
        text__talking_right = transform.Find("Talking/Right/text__talking").GetComponent<Text>();
        text__npc_name_right = transform.Find("Talking/Right/text__npc_name").GetComponent<Text>();
        cam_right = transform.Find("Talking/Right/Camera_3DIcon").GetComponent<RawImage>();
        cam_right.GetComponent<Tool_RawImage>().SetType(RenderTextureType.PlotTalking);
        model_right = transform.Find("Talking/Right/Camera_3DIcon/HeroModel").gameObject;

        rt_toolRawImage = cam_right.GetComponent<Tool_RawImage>();
        lt_toolRawImage = cam_left.GetComponent<Tool_RawImage>();

        UGUI_EventListener.Get(button__mask.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__frame_left.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__frame_right.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__go_left.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__shelve_left.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__go_right.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__shelve_right.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__npc_function.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__npc_function2.gameObject).onClick = OnButtonClick;

        ClearState();
    }
    /// <summary>
    /// Blanks the panel: portraits transparent, a player figure placed in both model slots, buttons
    /// and function panels hidden, counters and the go callback reset, and a new typewriter that
    /// writes into both talking texts.
    /// </summary>
    private void ClearState()
    {
        cam_left.color = new Color(0, 0, 0, 0);
        cam_right.color = new Color(0, 0, 0, 0);
        GameObject heroLeftObj = ResMan.Instance.LoadFigure_Player(Session.Self.HeroModelName);
        GameObject heroRightObj = ResMan.Instance.LoadFigure_Player(Session.Self.HeroModelName);
        heroLeftObj.transform.SetParent(model_left.transform, false);
        heroRightObj.transform.SetParent(model_right.transform,false);

        UpdatePlotTalkingBtnState(false);
        button__npc_function.transform.parent.gameObject.SetActive(false);
        button__npc_function2.transform.parent.gameObject.SetActive(false);
        callback_go_button_click = null;
        last_icon = String.Empty;
        last_is_left = true;
        dialogCvo = null;
        index=0;
        task_step = -1;
        is_task = false;
        text__talking_left.text =string.Empty;
        text__talking_right.text = string.Empty;
        text__npc_name_left.text = string.Empty;
        text__npc_name_right.text = string.Empty;
        _twAnimation = TypewriterAnimation.AddTypewriter(gameObject, (text) =>
        {
            text__talking_left.text = text;
            text__talking_right.text = text;
        });
    }


    private void show_end_button()
    {
        if (messageList.Count > 0)
        {
            //可以自动跳转下一句话  
            DelayHelper.DelayDo(1.5f, (_progress) =>
                {
                    if (_progress == index)
                    {
                        procMessage();
                    }
                }, index);
        }
        else if (dialogCvo.Transfer > 0)
        {
            UpdatePlotTalkingBtnState(true);
            callback_go_button_click = () =>
            {
                short mId = 519;
                CS_Scene_Transfer body = new CS_Scene_Transfer();
                body.transferId = dialogCvo.Transfer;
                   
                Session.Send(mId, body);
            };
        }
        else if (dialogCvo.FightMap >= 0)
        {
            UpdatePlotTalkingBtnState(true);
            // The fight map id is copied now, so the request keeps this row's value even if
            // dialogCvo changes later.
            int fightMapId = dialogCvo.FightMap;
            callback_go_button_click = () =>
            {
                short id = 768;
                CS_Fight_Npc msg = new CS_Fight_Npc();
                msg.fightId = fightMapId;
                Session.Send(id, msg);
            };

        }

        TryShowNpcBtnFunction(dialogCvo);
        SingletonGeneric<GuideMan>.Instance.CheckGuide_OpenUI();
    }

    /// <summary>
    /// Needs a positive npcId, a row with a positive JumpUI and a player level of at least
    /// ButtonLv. The first button is used when the row has neither transfer nor fight, otherwise
    /// the one under Function2.
    /// </summary>
    private void TryShowNpcBtnFunction(DialogCVO info)
    {
        if (npcId <= 0 || info == null || info.JumpUI <= 0
            || ClientDateBase.Instance().PlayerInfoData.Lv < info.ButtonLv)
            return;
        Button btn = dialogCvo.Transfer <= 0 && dialogCvo.FightMap < 0 ? button__npc_function : button__npc_function2;
               
        btn.transform.parent.gameObject.SetActive(true);
        btn.transform.Find("text__function_word").GetComponent<Text>().text = ResMan.Instance.LoadCSV_Language(info.ButtonLanguage);
    }

    private void UpdatePlotTalkingBtnState(bool arg)
    {
        button__go_left.gameObject.SetActive(arg);
        button__shelve_left.gameObject.SetActive(arg);
        button__go_right.gameObject.SetActive(arg);
        button__shelve_right.gameObject.SetActive(arg);
    }

    void OnButtonClick(GameObject go)
    {
        init();
        // Mask and frame clicks finish a line that is still typing, otherwise show the next row or
        // close when none are left.
        if (go == button__mask.gameObject ||
            go == button__frame_left.gameObject ||
            go == button__frame_right.gameObject)
        {
            //可点击任意屏幕进入下一句话  
            procMessage(false);
        }
        else if (go == button__go_left.gameObject ||
                 go == button__go_right.gameObject)
        {
            if (callback_go_button_click != null)
            {
                // Cleared before running, so the request is sent at most once.
                var temp = callback_go_button_click;
                callback_go_button_click = null;
                temp();
            }
            click_bg_when_over();
        }
        else if (go == button__shelve_left.gameObject ||
                 go == button__shelve_right.gameObject)
        {
            // Shelve closes without click_bg_when_over, so neither the end callback nor the guide
            // completion fires.
            CloseWindow();
        }
        else if (go == button__npc_function.gameObject || go == button__npc_function2.gameObject)
        {
            // Hidden directly rather than through CloseWindow, so the main UI is not restored
            // here.
            gameObject.SetActive(false);
            Tool_Npc.ShowNUI(dialogCvo.JumpUI, npcId);
        }
    }


    /// <summary>
    /// Restores the main UI unless a fight is running, then deactivates on the next frame; this !=
    /// null uses Unity's overloaded comparison to skip a panel destroyed in between.
    /// </summary>
    private void CloseWindow()
    {
        //打开上层UI  战斗中不打开 
        if (!SingletonGeneric<FightContextVO>.Instance.IsFighting)
            Logic_Main.Ui_main.SetUIMainState(true);
        DelayHelper.NextFrameDo(() =>
             {
                 if (this != null) gameObject.SetActive(false);
             }
        );
    }
    /// <summary>
    /// The end callback and guide notice fire when there is no row, the row has no transfer, or
    /// both go buttons are hidden. For a transfer row whose go button shows, they are skipped,
    /// while a fight row still fires them. The panel closes in every case.
    /// </summary>
    private void click_bg_when_over()
    {
        if (dialogCvo == null || dialogCvo.Transfer <= 0 || (!button__go_left.gameObject.activeSelf && !button__go_right.gameObject.activeSelf))
        {
            if (callback_play_end != null)
            {
                var temp = callback_play_end;
                callback_play_end = null;
                temp();
            }
            //通知新手
            SingletonGeneric<GuideMan>.Instance.PlotTalkingGuideDone();
        }
        CloseWindow();
    }
    //is_new 是否是新开始谈话  
    private void procMessage(bool is_new = false)
    {
        init();

        // For a running dialogue, a click during typing only completes the text and shows the end
        // buttons, and a click after the last row closes the dialogue; a new dialogue skips both
        // checks.
        if (!is_new && _twAnimation.IsPlaying)
        {
            _twAnimation.WriteFinsh();
            show_end_button();
            return;
        }
        else if (!is_new && messageList.Count <= 0)
        {
            click_bg_when_over();
            return;
        }

        // Bumping index here invalidates any auto-advance timer armed for the previous line.
        index++;
        if (Logic_Main.Ui_main != null)
            Logic_Main.Ui_main.SetUIMainState(false);

        gameObject.SetActive(true);

        dialogCvo = messageList.Read<DialogCVO>();
        if (dialogCvo == null)
        {
            Logger.LogError("Dialogue 数据为空");
            return;
        }
        //是否更换了NPC  
        if (last_icon != dialogCvo.NPCPrefab || last_is_left != (dialogCvo.NPCPosition == 1))
        {
            text__npc_name_left.text = text__npc_name_right.text = String.Empty;
            model_left.RemoveAllChildren();
            model_right.RemoveAllChildren();
            text__talking_left.text = string.Empty;
            text__talking_right.text = string.Empty;
            last_icon = dialogCvo.NPCPrefab;
            last_is_left = dialogCvo.NPCPosition == 1;
            if (dialogCvo.NPCPosition == 1)
            {
                rt_toolRawImage.DisableRawImage();
                lt_toolRawImage.EnableRawImage();
            }
            else
            {
                lt_toolRawImage.DisableRawImage();
                rt_toolRawImage.EnableRawImage();
            }
            RawImage cam_open = dialogCvo.NPCPosition == 1 ? cam_left : cam_right;
            RawImage cam_close = dialogCvo.NPCPosition == 1 ? cam_right : cam_left;
            Left.gameObject.SetActive(dialogCvo.NPCPosition == 1);
            Right.gameObject.SetActive(!(dialogCvo.NPCPosition == 1));
            GameObject model = dialogCvo.NPCPosition != 1 ? model_right : model_left;
            // An empty prefab or "-1" hides the model, and "Self" loads the player's own hero
            // model.
            if (String.IsNullOrEmpty(dialogCvo.NPCPrefab) || dialogCvo.NPCPrefab == "-1")
            {
                model.SetActive(false);
            }
            else
            {
                model.SetActive(true);
                string heroModel = !dialogCvo.NPCPrefab.Equals("Self") ? dialogCvo.NPCPrefab : Session.Self.HeroModelName;
                GameObject heroObj = ResMan.Instance.LoadFigure_Player(heroModel);
                heroObj.transform.SetParent(model.transform, false);
            }


            //延迟显示头像  
            DelayHelper.DelayDo(0.2f, () =>
            {
                cam_open.color = new Color(1, 1, 1, 1);
                cam_close.color = new Color(0, 0, 0, 0);
                Text text_npc = dialogCvo.NPCPosition == 1 ? text__npc_name_left : text__npc_name_right;
                // Uses the player's name, or the PlayerName1 language entry when that name is
                // empty.
                if (dialogCvo.NameID == "Self")
                {
                    text_npc.text = !string.IsNullOrEmpty(Session.Self.Info.playerName) ? Session.Self.Info.playerName : ResMan.Instance.LoadCSV_Language("PlayerName1");
                }
                else
                    text_npc.text = ResMan.Instance.LoadCSV_Language(dialogCvo.NameID);
            });
        }
        // Progress is reported once per distinct Step. The step is added to the task's stored
        // Progress and the value modulo 1000 is sent; for example, Progress 2004 plus step 3 gives
        // 2007 and sends 7. Without guild task info nothing is sent and task_step stays unchanged.
        if (is_task)
        {
            if (dialogCvo.Step != task_step)
            {
                TaskInfo taskInfo = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo();
                if (taskInfo != null)
                {
                    task_step = dialogCvo.Step;
                    CS_QuestClientProgress info = new CS_QuestClientProgress();
                    info.questId = taskInfo.ID;
                    taskInfo.Progress += task_step;
                    info.progress = taskInfo.Progress % 1000;
                    Packet packet = new Packet(MsgCode.CS_QUEST_CLIENT_PROGRESS);
                    packet.WriteProtobuf(info);
                    Session.Send(packet);
                }
            }
        }
        string content = string.Empty;
        // LanguageEnum.None, or any value not listed, leaves the content empty.
        switch (ClientDateBase.Instance().ClientLanguageEnum)
        {
            case LanguageEnum.None:
                break;
            case LanguageEnum.SimplifiedChinese:
                content = dialogCvo.DialogLanguage;
                break;
            case LanguageEnum.TraditionalChinese:
                content = dialogCvo.TraditionalChinese;
                break;
            case LanguageEnum.English:
                content = dialogCvo.English;
                break;
        }
        //打字效果  
        _twAnimation.StartWrite(content, 0.2f, show_end_button);
    }
}
