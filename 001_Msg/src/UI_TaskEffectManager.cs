using System;
using System.Collections.Generic;

/// <summary>
/// Tracks task-guidance effects that could not be shown yet and shows them once their UI is ready.
/// JudgeCanShowEffect shows an effect at once when CanShowEffect returns 1; otherwise it queues the
/// condition id once. The CheckHaveEffectNeedShow overloads show and remove queued ids on demand.
/// CheckUiMainNeedShowEffect flushes every queued id except the hero-recruit one.
/// </summary>
public class UI_TaskEffectManager
{
    public const int taskeffect_recuitHero = 3005;

    /// <summary>
    /// Pending condition ids, kept without duplicates because JudgeCanShowEffect checks Contains
    /// before adding.
    /// </summary>
    private static List<int> conditionTaskList = new List<int>();

    /// <summary>
    /// Nothing happens for ids that were never queued; a queued id triggers the effect once and is
    /// dropped.
    /// </summary>
    public static void CheckHaveEffectNeedShow(int taskCondition)
    {
        if (conditionTaskList.Contains(taskCondition))
        {
            ClientSystem.Instance.GetSystem<System_UIEffect>().UpdateTaskEffectState(true);
            conditionTaskList.Remove(taskCondition);
        }
    }

    public static void CheckHaveEffectNeedShow(List<int> taskCondition)
    {
        for (int i = 0; i < taskCondition.Count; i++)
        {
            CheckHaveEffectNeedShow(taskCondition[i]);
        }
    }

    /// <summary>
    /// Shows the effect for every queued id other than 3005, whatever UI that id depends on.
    /// </summary>
    public static void CheckUiMainNeedShowEffect()
    {
        for (int i = 0; i < conditionTaskList.Count; i++)
        {
            int id = conditionTaskList[i];

            if (id != taskeffect_recuitHero)
            {
                ClientSystem.Instance.GetSystem<System_UIEffect>().UpdateTaskEffectState(true);
                conditionTaskList.Remove(id);
                // Removal shifts later entries left, so the index steps back; for example, [3005,
                // 2001, 2013] becomes [3005].
                i--;
            }
        }
    }

    public static void JudgeCanShowEffect(int taskCondtion)
    {
        int CanShowFlag = CanShowEffect(taskCondtion);
        // A return of 1 shows the effect now; 0, including unknown ids, queues the id for later.
        if (CanShowFlag == 1)
        {
            ClientSystem.Instance.GetSystem<System_UIEffect>().UpdateTaskEffectState(true);
        }
        else
        {
            if (conditionTaskList.Contains(taskCondtion))
            {
                return;
            }

            conditionTaskList.Add(taskCondtion);
        }
    }

    /// <summary>
    /// Returns 1 or 0. Ids 1001 to 1008, most 2xxx ids and 3001 to 3003 and 3007 to 3015 depend on
    /// the main UI. Ids 2013 to 2016, 2019, 3004 and 3006 depend on the hero window. Id 3005 and
    /// any unlisted id, such as 2018, always return 0.
    /// </summary>
    private static int CanShowEffect(int TaskCondition)
    {
        switch (TaskCondition)
        {
            case 2001:
                return IsUiMainReady();
            case 2002:
                return IsUiMainReady();
            case 2003:
                return IsUiMainReady();
            case 2004:
                return IsUiMainReady();
            case 2005:
                return IsUiMainReady();
            case 2006:
                return IsUiMainReady();
            case 2007:
                return IsUiMainReady();
            case 2008:
                return IsUiMainReady();
            case 2009:
                return IsUiMainReady();
            case 2010:
                return IsUiMainReady();
            case 2011:
                return IsUiMainReady();
            case 2012:
                return IsUiMainReady();
            case 2013:
                return IsUiHeroReady();
            case 2014:
                return IsUiHeroReady();
            case 2015:
                return IsUiHeroReady();
            case 2016:
                return IsUiHeroReady();
            case 2017:
                return IsUiMainReady();
            case 2019:
                return IsUiHeroReady();
            case 2020:
                return IsUiMainReady();
            case 3001:
                return IsUiMainReady();
            case 3002:
                return IsUiMainReady();
            case 3003:
                return IsUiMainReady();
            case 3004:
                return IsUiHeroReady();
            case taskeffect_recuitHero:
                return 0;
            case 3006:
                return IsUiHeroReady();
            case 3007:
            case 3008:
            case 3009:
            case 3010:
            case 3011:
            case 3012:
            case 3013:
            case 3014:
            case 3015:
                return IsUiMainReady();
            default:
                break;
        }

        // This second switch is reached only for ids the first switch does not match.
        switch (TaskCondition)
        {

            case 1001:
                return IsUiMainReady();
            case 1002:
                return IsUiMainReady();
            case 1003:
                return IsUiMainReady();
            case 1004:
                return IsUiMainReady();
            case 1005:
                return IsUiMainReady();
            case 1006:
                return IsUiMainReady();
            case 1007:
                return IsUiMainReady();
            case 1008:
                return IsUiMainReady();
            default:
                break;
        }
        return 0;
    }

    private static int IsUiMainReady() 
    {
        // The main UI counts as ready only when it exists and is both active and enabled.
        if (Logic_Main.Ui_main == null || !Logic_Main.Ui_main.isActiveAndEnabled)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    private static int IsUiHeroReady()
    {
        bool value = UIManager.Instance.IsUiActivity<UI_Hero>();
        if (!value)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
}
