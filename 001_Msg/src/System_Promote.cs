/*
 * Collects promote observers, asks each whether it can promote, remembers the promotable types and
 * forwards each result to the UI_Promote set by Init. Notify does nothing until Init receives a
 * non-null UI_Promote. ResetSystem drops that UI but keeps the observers and the remembered types.
 */
using System.Collections.Generic;
public class System_Promote : ISystem, UI_Interface.IUiSystemPromoteSubject
{
    private UI_Promote uiPromote;
    private readonly IList<UI_Interface.IUiSystemPromoteObserver> _observers = new List<UI_Interface.IUiSystemPromoteObserver>();
    private bool isInit;
    private List<UI_Enum.UiPromoteTypeEnum> hasPromotedList = new List<UI_Enum.UiPromoteTypeEnum>();

    public void ResetSystem()
    {
        isInit = false;
        uiPromote = null;
    }

    public void ClearObservers()
    {
        _observers.Clear();
    }

    public void Init(UI_Promote _uiPromote)
    {
        if (_uiPromote == null)
            return;

        isInit = true;
        uiPromote = _uiPromote;
    }

    #region IUiSystemPromoteSubject

    public void Add(UI_Interface.IUiSystemPromoteObserver uiSystemPromoteObserver)
    {
        // Null and duplicate observers are ignored, so Notify visits each observer once.
        if (uiSystemPromoteObserver == null || _observers.Contains(uiSystemPromoteObserver))
            return;

        _observers.Add(uiSystemPromoteObserver);
    }

    public void Remove(UI_Interface.IUiSystemPromoteObserver uiSystemPromoteObserver)
    {
        if (uiSystemPromoteObserver == null)
            return;

        _observers.Remove(uiSystemPromoteObserver);
    }

    public void Notify()
    {
        if (!isInit)
            return;

        for (int i = 0; i < _observers.Count; i++)
        {
            Update(_observers[i]);
        }
    }

    public void Update(UI_Interface.IUiSystemPromoteObserver observer)
    {
        // GetType here is the observer's own method returning its promote type, not
        // object.GetType.
        UI_Enum.UiPromoteTypeEnum enumType = observer.GetType();
        bool judgeCanPromote = observer.JudgeCanPromote();

        // The list is updated even when Update is called before Init, so JudgeMainGroupCanPromote
        // can answer without the UI.
        if (judgeCanPromote)
        {
            if (!hasPromotedList.Contains(enumType))
                hasPromotedList.Add(enumType);
        }
        else
        {
            if (hasPromotedList.Contains(enumType))
                hasPromotedList.Remove(enumType);
        }

        if (!isInit)
            return;

        uiPromote.UpdatePromoteState(enumType, judgeCanPromote);
    }

    public bool JudgeMainGroupCanPromote()
    {
        // True when the hero, friend or task type is currently promotable.
        return hasPromotedList.Contains(UI_Enum.UiPromoteTypeEnum.UI_Hero) ||
               hasPromotedList.Contains(UI_Enum.UiPromoteTypeEnum.UI_Friend) ||
               hasPromotedList.Contains(UI_Enum.UiPromoteTypeEnum.UI_Task);
    }

    #endregion
}
