/*
 * Holds the guide-task list and tells the promote system whether any guide task can be flagged.
 * Every read of GuideDateList re-sorts the stored list and replaces it. The owning task data adds,
 * clears and updates entries through that same property.
 */
using System.Collections.Generic;
using System.Linq;
using Table;
using UI_Interface;
using UI_Enum;
namespace DataBaseSpace
{
    public class GuideTaskData : IUiSystemPromoteObserver
    {
        List<TaskInfo> guideDateList = new List<TaskInfo>();
        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_GuideTask;
        }
        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            return JudgeGuideTaskCanPromote();
        }
        public List<TaskInfo> GuideDateList
        {
            get
            {
                SortGuideDateList();
                return guideDateList;
            }
        }
        /// <summary>
        /// Orders by schedule state in enum order, then puts tasks whose UiID passes the open check
        /// before those that fail, then orders by TaskNum. A list reference taken before this runs
        /// no longer sees later additions.
        /// </summary>
        private void SortGuideDateList()
        {
            guideDateList = guideDateList.OrderBy((info) => info.Taskschedule_Enum).ThenByDescending((info)=> FunctionOpenUtil.CheckFunctionCanOpen(info.UiID, false)).ThenBy((info) => info.TaskNum).ToList();
        }

        bool JudgeGuideTaskCanPromote()
        {
            for (int i = 0; i < guideDateList.Count; i++)
            {
                if (guideDateList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone&& FunctionOpenUtil.CheckFunctionCanOpen(guideDateList[i].UiID, false))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
