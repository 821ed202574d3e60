/*
 * A town NPC on the navmesh. On start it attaches a name label to a dummy transform picked from
 * the NPC's CSV info. While idle it plays Pose at random 3–5 s intervals and then returns to Idle.
 * Movement crossfades between Run and Idle over 0.15 s. Derbe schedules itself again every 3–5 s
 * until a fight is running.
 */
using Msg;
using System;
using UnityEngine;

public class Npc : NaveMeshActor<NpcInfo>
{
    Label_NpcName ui_name_label;

    /// <summary>
    /// 0 means the timer has not started, so the first OnUpdate stores the current time instead of
    /// checking it.
    /// </summary>
    float time_create = 0;

    protected override void MC_SetFigure(GameObject figure)
    {
    }

    private string heroModelName = string.Empty;
    public string HeroModelName
    {
        get { return heroModelName; }
        set
        {
            heroModelName = value;
        }
    }

    public string Name
    {
        get { return Info.npcName; }
        set
        {
            Info.npcName = value;
            // Uses the "Npc$" prefix for the GameObject and the label. The label text is set only
            // once the label exists.
            base.name = "Npc$" + value;

            if (NameLabel != null)
            {
                NameLabel.name = "Npc$" + Info.npcName;
                ui_name_label.SetName( Info.npcName);
            }
        }
    }

    public void Derbe()
    {
        // Each call schedules the next one after a random 3–5 s. The chain stops for good the
        // first time the callback finds a fight running, and nothing here restarts it.
        DelayHelper.DelayDo(UnityEngine.Random.Range(3f, 5f), () =>
        {
            if(SingletonGeneric<FightContextVO>.Instance.IsFighting)
                return;
            Derbe();
        });
    }

    protected override void OnStart()
    {
        animator.Play("Idle");

        // Before the label exists this only renames the object. The later call also sets the label
        // text.
        Name = Info.npcName;

        if (NameLabel == null)
        {
            ui_name_label = SingletonGeneric<ResMan>.Instance.Load_NameLabel("Label_NpcName").GetComponent<Label_NpcName>();
            var scenceVo = SingletonGeneric<ResMan>.Instance.LoadCSV_NpcInfo(Info.npcId);
            string dummyPath = DummyHelper.GetDummyPath("Dummy0", scenceVo.DummyType);
            // A figure without the dummy path gets the label on the figure itself.
            Transform t = Figure.transform.Find(dummyPath);
            if (t == null)
            {
                UnityEngine.Debug.LogError("[Dummy] Dummy0找不到：" + name);
                t = Figure.transform;
            }

            SetNameLabel(ui_name_label.gameObject, t.gameObject);
            NameLabel.SetActive(true);
        }

        Name = Info.npcName;
    }

    protected override void OnUpdate()
    {
        if (time_create == 0)
            time_create = Time.time;
        else
        {
             
            // A new threshold is drawn every frame. At 4 s elapsed, each frame has about a 50%
            // chance to fire, so Pose usually plays soon after 3 s.
            if (Time.time - time_create >= UnityEngine.Random.Range(3f, 5f))
            {
                time_create = Time.time;
                // The Animator is fetched from this GameObject each time. Idle is played from
                // Pose's completion callback.
                AnimatorHelper.Play(this.gameObject.GetComponent<Animator>(), "Pose", true, () =>
                {
                    AnimatorHelper.Play(this.gameObject.GetComponent<Animator>(), "Idle");
                }
                 );
            }
        }
    }
   
    protected override void OnMoveStart()
    {
        if (animator == null)
            return;
        animator.CrossFade("Run",0.15f);
    }

    protected override void OnMoveEnd(bool abort)
    {
        if (animator == null)
            return;
        animator.CrossFade("Idle", 0.15f);
    }

    protected override void OnSetMoveTarget(Vector3 target)
    {

    }
}
