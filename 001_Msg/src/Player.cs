using System;
using UnityEngine;

/// <summary>
/// A player walking in town (Session.Self is the local one), made by ResMan.LoadPlayer from its
/// PlayerVO. Its name tag is made when the first figure is set and follows the figure's Dummy0.
/// </summary>
public class Player : BasePlayer<PlayerVO>
{
    private string heroModelName = string.Empty;
    public string HeroModelName
    {
        get { return heroModelName; }
        set { heroModelName = value; }
    }

    /// <summary>
    /// The Sudoku cell the player stands in, as sent in the scene-loaded message.
    /// </summary>
    public int Index
    {
        get { return _index; }
    }

    public void SetIndex(int index)
    {
        _index = index;
    }

    public string Name
    {
        get { return Info.playerName; }
        set
        {
            Info.playerName = value;
            base.name = "Player$" + value;
            if (mui_actor_name != null)
            {
                mui_actor_name.SetName(value);
            }
        }
    }

    /// <summary>
    /// Walks to pos on its own (as to an NPC or a monster), with the tag's auto-walking mark shown
    /// until the walk ends.
    /// </summary>
    public void AutoWalking(Vector3 pos, Action callback = null)
    {
        MoveTo(pos, callback);
        if (mui_actor_name != null)
        {
            mui_actor_name.SetAutoWalking(is_moving);
        }
    }

    public void PlayDeath()
    {
        StopMove();
        if (animator == null)
            return;
        PlayAnimator("Death", null, 0.15f, true);
    }

    protected override void OnInit()
    {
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
        if (mui_actor_name != null)
        {
            mui_actor_name.SetAutoWalking(false);
        }
        if (animator == null)
            return;
        PlayAnimator("Idle");
    }

    protected override void OnSetMoveTarget(Vector3 pos)
    {
    }

    protected override void MC_SetFigure(GameObject figure)
    {
        if (mui_actor_name == null)
        {
            mui_actor_name = SingletonGeneric<ResMan>.Instance.Load_NameLabel("Label_PlayerName").GetOrAddComponent<Label_PlayerName>();
            mui_actor_name.SetPlayer(this);
            mui_actor_name.SetName(Info.playerName);
        }
        HeroCVO hero = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().Get(Info.heroId);
        string dummyPath = DummyHelper.GetDummyPath("Dummy0", hero.DummyType);
        Transform dummy = figure.transform.Find(dummyPath);
        if (dummy == null)
        {
            Debug.LogError("[Dummy] Dummy0找不到：" + name);
            dummy = figure.transform;
        }
        mui_actor_name.SetDummy(dummy.gameObject);
    }
}
