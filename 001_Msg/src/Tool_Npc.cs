/*
 * Registers each scene NPC in a static map keyed by npcId when it wakes, gives it a name label and
 * an optional idle pose, then hides it. The static Goto helper switches to the main scene and
 * walks the player to a registered NPC. It runs the callback on arrival, either at once when the
 * player is within 4 units or from a trigger hook on the player. The GotoAndDo variants use that
 * callback to close UI and open a task dialog, a given dialog or the NPC's function dialog through
 * UI_PlotTalking. ShowNUI routes a UI type to a server message, a plot dialog or a UI jump.
 */
using System;
using System.Collections.Generic;
using DataBaseSpace;
using Msg;
using UnityEngine;
using Object = UnityEngine.Object;

public class Tool_Npc : MonoBehaviour
{
    public int npcId = -1;
    public int Index = -1;
    private GameObjectLabel nameLabel;
    private GameObject goNameLabel;

    public bool idle = true;

    /// <summary>
    /// Holds one NPC per id. A later Awake with the same id replaces the earlier entry, and
    /// OnDestroy removes an entry only while it still points to that instance.
    /// </summary>
    public static Dictionary<int, Tool_Npc> mapNpc = new Dictionary<int, Tool_Npc>();

    //目标点不是原来点目标点，有误差！
    public static void Goto(int npcId, long id, System.Action callback)
    {
        // A null callback returns before anything else happens, including the scene switch.
        if (callback == null)
        {
            return;
        }

        // These calls run before the map lookup, so an unregistered npcId still switches scene and
        // camera but never invokes callback.
        ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
        ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("MainScence");
        if (mapNpc.ContainsKey(npcId))
        {
            Tool_Npc npc = mapNpc[npcId];
            //离NPC很近，不需走过去
            if (Vector3.Distance(npc.transform.position, Session.Self.position) < 4)
            {
                callback.Invoke();
                return;
            }

            Session.Self.AutoWalking(npc.transform.position);
            // The player collider is switched on only for the walk. The hook turns it off again on
            // arrival.
            MonoBehaviourExtension.GetPhysicExt(Session.Self).SetCollider(true);
            HookHelper.AddCollisionHook(
                Session.Self.gameObject,
                HookCollisionType.OnTriggerEnter,
                id,
                (hookId, who) =>
                {
                    // Triggers from anything other than the NPC's parent object return early and
                    // leave the hook registered, so the walk goes on until that object is reached.
                    if (who != npc.transform.parent.gameObject)
                    {
                        return;
                    }
                    Session.Self.StopMove();
                    callback.Invoke();

                    SingletonGeneric<GuideMan>.Instance.CheckTodo8_Complete(npcId);

                    MonoBehaviourExtension.GetPhysicExt(Session.Self).SetCollider(false);
                    HookHelper.RemoveCollisionHook(Session.Self.gameObject, HookCollisionType.OnTriggerEnter, hookId);
                },
                true);
        }
    }

    public static void GotoAndDoTask(int npcId, long id, System.Action beforeDoTaskAction = null)
    {
        if (mapNpc.ContainsKey(npcId))
        {

            Goto(npcId, id, () =>
            {
                UIManager.Instance.CloseAllUiThenBackToScence();
                if (beforeDoTaskAction != null)
                {
                    beforeDoTaskAction.Invoke();
                }
                mapNpc[npcId].DoTask();
            });

        }
    }

    /// <summary>
    /// 这个函数特殊一点，需要再次传入对话ID,无须再非匹配ID情况下对话
    /// </summary>
    /// <param name="dialogId"></param>
    /// <param name="npcId"></param>
    /// <param name="id"></param>
    /// <param name="beforeDoTaskAction"></param>
    public static void GotoAndDoDialog(int npcId, long id,int dialogId, System.Action beforeDoTaskAction = null)
    {
        if (mapNpc.ContainsKey(npcId))
        {
            Goto(npcId, id, () =>
            {
                UIManager.Instance.CloseAllUiThenBackToScence();
                if (beforeDoTaskAction != null)
                {
                    beforeDoTaskAction.Invoke();
                }
                mapNpc[npcId].DoDiaLog(dialogId, 1,false);
            });
        }
    }

    public static void GotoAndDoFunction(int npcId, long id, System.Action beforeDoTaskAction = null)
    {
        if (mapNpc.ContainsKey(npcId))
        {
            Tool_Npc npc = mapNpc[npcId];

            // Unlike the other two variants, this one runs beforeDoTaskAction before closing the
            // UI. It also uses the npc captured at call time instead of looking it up again.
            Goto(npcId, id, () =>
            {
                if (beforeDoTaskAction != null)
                {
                    beforeDoTaskAction.Invoke();
                }
                UIManager.Instance.CloseAllUiThenBackToScence();
                npc.DoFunction();
            });
        }
    }

    public static Tool_Npc GetNpcByID(int npcId)
    {
        return mapNpc[npcId];
    }

    /// <summary>
    /// A ui_type of 0 sends CS_OUT_NPC, and a value above 2000 is treated as a plot dialog id. Any
    /// other value is a UI jump that passes an extra 100 when the player's camp differs from the
    /// NPC's camp. npcId 1001 maps to camp 0, 2001 maps to camp 1, and any other id maps to -1. For
    /// example, ui_type 5 with npcId 1001 and player camp 1 jumps with {100}.
    /// </summary>
    public static void ShowNUI(int ui_type, int npcId)
    {
        if (ui_type == 0)
        {
            Packet pac = new Packet(MsgCode.CS_OUT_NPC);
            Session.Send(pac);
        }
        else if (ui_type > 2000)
        {
            //可能是啥噢，答应呀对话啥的
            UI_PlotTalking.ShowMessage(ui_type, 1, false);
        }
        else
        {
            int camp = -1;
            if (npcId == 1001)
            {
                camp = 0;
            }else if (npcId == 2001)
            {
                camp = 1;
            }
            if (ClientDateBase.Instance().PlayerInfoData.Camp != camp)
            {
                UIManager.Instance.JumpUi(ui_type, new object[] { 100 });
            }
            else
            {
                UIManager.Instance.JumpUi(ui_type);
            }
        }
    }

    void OnEnable()
    {
        if (nameLabel != null)
        {
            nameLabel.SyncPosition();
            goNameLabel.SetActive(true);
        }
    }
    void OnDestroy()
    {
        goNameLabel = null;
        Tool_Npc registered;
        if (mapNpc.TryGetValue(npcId, out registered) && registered == this)
        {
            mapNpc.Remove(npcId);
        }
    }
    void OnDisable()
    {
        if (goNameLabel != null)
        {
            goNameLabel.SetActive(false);
        }
    }

    void Awake()
    {
        DelayHelper.AfterFrameDo(1, () =>
        {
            // Index stays -1 until one frame later, when it is computed from the x/z position.
            // Session.sudoku must be set by then.
            Index = Session.sudoku.GetIndexByPos(this.transform.position.x, this.transform.position.z);
        });
        mapNpc[npcId] = this;
        ////////////////////////////////attach components
        C_ScenceNpcInfo info = ResMan.Instance.LoadCSV_NpcInfo(npcId);
        string name = info.Name;
        GameObjectLabel label = MonoBehaviourExtension.GetOrAddComponent<GameObjectLabel>(this);

        int id = info.DummyType;
        string path = DummyHelper.GetDummyPath("Dummy0", id);
        Transform tf = transform.Find(path);
        // If the dummy point is missing, an error is logged and the label is attached to the NPC
        // root instead.
        if (tf == null)
        {
            Debug.LogError("[dummy] " + this.name + "找不到dummy点：" + path);
            tf = transform;
        }

        this.nameLabel = label.SetInfo(tf.gameObject, "Label_NpcName", name);
        this.goNameLabel = nameLabel.NameLabel;


        if (idle)
        {
            IdleHelper.SetPose(this.gameObject, 15f, 30f, "Idle", "Pose");
        }

        // The NPC and its label both start hidden. OnEnable later syncs the label position and
        // shows it.
        gameObject.SetActive(false);
        nameLabel.NameLabel.SetActive(false);
    }

    void OnDestory()
    {
        mapNpc.Clear();
    }

    private void DoTask()
    {
        TaskInfo task = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo();

        if (task != null && task.NpcId == npcId)
        {
            this.DoDiaLog(task.DialogId, task.Progress, true);
        }
    }

    private void DoFunction()
    {
        C_ScenceNpcInfo info = ResMan.Instance.LoadCSV_NpcInfo(npcId);
        DoDiaLog(info.DialogId, 1, true);
    }

    private void DoDiaLog(int dialog, int step = 1, bool istask = false)
    {
        this.Lookat();

        UI_PlotTalking ui = UI_PlotTalking.ShowMessage(dialog, step, istask);

        if (ui != null)
        {
            ui.npcId = npcId;
        }
    }

    private void Lookat()
    {
        Vector3 to = transform.position;
        // The look target takes the player's own y, so a height difference between NPC and player
        // does not change the player's direction. The NPC turns toward the player's Figure over
        // the same 0.2 s.
        to.y = Session.Self.position.y;

        TweenHelper.LookTo(Session.Self.gameObject, to, 0.2f);
        TweenHelper.LookTo(this.gameObject, Session.Self.Figure.transform.position, 0.2f);
    }
}
