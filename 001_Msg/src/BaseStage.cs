/// <summary>
/// A game stage: entering it runs OnInitStage, then LoadScene. A stage that loads a scene calls
/// LoadSceneComplete when it is done, which runs OnInitScene and marks the stage loaded.
/// </summary>
public class BaseStage : State
{
    protected bool mIsStageLoaded;

    public bool IsStageLoaded
    {
        get { return mIsStageLoaded; }
    }

    public override void EnterState()
    {
        mIsStageLoaded = false;
        OnInitStage();
        LoadScene();
    }

    public override void LeaveState()
    {
        OnLeaveStage();
    }

    protected virtual void OnInitStage()
    {
    }

    /// <summary>
    /// A stage without a scene of its own is complete at once.
    /// </summary>
    protected virtual void LoadScene()
    {
        LoadSceneComplete();
    }

    protected void LoadSceneComplete()
    {
        OnInitScene();
        mIsStageLoaded = true;
    }

    protected virtual void OnInitScene()
    {
    }

    protected virtual void OnLeaveStage()
    {
        mIsStageLoaded = false;
    }
}
