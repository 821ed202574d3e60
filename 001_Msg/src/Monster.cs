/*
 * A town monster on the navmesh. On start it plays Idle, attaches a name label to a dummy
 * transform on its figure, records its spawn point and starts an endless wander loop. Each loop
 * waits random times, plays Pose, then paths to a point near the spawn and waits for the path to
 * finish. Movement callbacks switch between Run and Idle, and PlayOpen opens the secret-field
 * fight window with this monster's info.
 */
using Msg;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Monster : NaveMeshActor<MonsterVO>
{
    Label_MonsterName ui_name_label;

    /// <summary>
    /// Stored in OnStart. Every wander target is an offset from it, so the monster stays near where
    /// it spawned.
    /// </summary>
    Vector3 raw_pos;

    protected override void MC_SetFigure(GameObject figure)
    {
    }

    public int EventType = -1;
    private int dummyType = -1;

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
        get { return Info.monsterName; }
        set
        {
            Info.monsterName = value;
            // The GameObject name and the label name both use the "Monster$" prefix. The label
            // text is updated only after the label exists.
            base.name = "Monster$" + value;

            if(NameLabel != null)
            {
                NameLabel.name = "Monster$" + Info.monsterName;
                ui_name_label.SetName( Info.monsterName);
            }
        }
    }

    public void Walk()
    {
        // Checks that the object is active, since Unity cannot start a coroutine on an inactive
        // object.
        if(this.gameObject!=null && this.gameObject.activeSelf)
            StartCoroutine(CO_Walk());
    }

    IEnumerator CO_Walk()
    {
        for (;;)
        {
            // The int overload of Random.Range excludes its maximum, so these waits are 3–9 s and
            // 10–19 s.
            yield return new WaitForSeconds(UnityEngine.Random.Range(3, 10));
            PlayAnimator("Pose");

            int idletime = UnityEngine.Random.Range(10, 20);
            yield return new WaitForSeconds(idletime);
            PlayAnimator("Pose");

            int postime = UnityEngine.Random.Range(3, 10);
            yield return new WaitForSeconds(postime);

            Vector3 pos = raw_pos;
            // Range(-2, 2) gives -2, -1, 0 or 1, and 0 becomes 1. So each axis moves by -2, -1 or
            // 1, and the target is never the spawn point itself.
            int xxx = UnityEngine.Random.Range(-2, 2);
            int zzz = UnityEngine.Random.Range(-2, 2);
            if (xxx == 0)
                xxx = 1;
    
            if (zzz == 0)
                zzz = 1;

            Vector3 targetPos = new Vector3(pos.x + xxx, pos.y, pos.z + zzz);
            bool moveOver = false;
            AddPath(targetPos);

            RunPath(
                () => 
                {
                    moveOver = true;
                });

            // Waits frame by frame until RunPath's completion callback sets moveOver. If that
            // callback never fires, the loop stays here.
            while(!moveOver)
                yield return null;
        }
    }

    public void SetDummyType(int dummyType)
    {
        this.dummyType = dummyType;
    }

    protected override void OnStart()
    {
        animator.Play("Idle");
        // This first call only renames the GameObject because the label does not exist yet. The
        // call after the label is created also sets its text.
        Name = Info.monsterName;

        if (NameLabel == null)
        {
            ui_name_label = SingletonGeneric<ResMan>.Instance.Load_NameLabel("Label_MonsterName").GetComponent<Label_MonsterName>();
            // The dummy type comes from SetDummyType, which must be called before OnStart; the
            // default is -1.
            string dummyPath = DummyHelper.GetDummyPath("Dummy0", dummyType);
            Transform t = Figure.transform.Find(dummyPath);
            // With the dummy missing the label is attached to the figure itself.
            if (t == null)
            {
                UnityEngine.Debug.LogError("[Dummy] Dummy0找不到：" + name);
                t = Figure.transform;
            }
            SetNameLabel(ui_name_label.gameObject, t.gameObject);
            NameLabel.SetActive(true);
        }    

        Name = Info.monsterName;
        // Makes sure the label has a Label_MonsterName and binds it to this monster.
        TweenHelper.GetOrAddComponent<Label_MonsterName>(this.NameLabel).SetPlayer(this);
        raw_pos = position;
        Walk();
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnMoveStart()
    {
        if (animator == null)
            return;
        PlayAnimator("Run");
    }

    protected override void OnMoveEnd(bool abort)
    {
        if (animator == null)
            return;
        PlayAnimator("Idle");
    }

    protected override void OnSetMoveTarget(Vector3 target)
    {

    }
    
    public void PlayOpen()
    {
        UINewManager.OpenWindow<UI_SecretFieldFight>(Info);
    }
}
