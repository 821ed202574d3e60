/*
 * Lists the treasure boxes of one story for the player's current camp.
 */
using System.Collections.Generic;

public class StoryBoxCTable : BaseTable<StoryBoxCVO>
{
    /// <summary>
    /// Nothing is cached: every call scans all rows and builds new views, and each view fetches its
    /// row again by ID.
    /// </summary>
    public List<C_StoryBoxInfo> GetCurrentCampDataByStoryId(int storyId)
    {
        List<C_StoryBoxInfo> tempList = new List<C_StoryBoxInfo>();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].StoryID == storyId && dataList[i].Camp == ClientDateBase.Instance().PlayerInfoData.Camp)
            {
                C_StoryBoxInfo tempData = new C_StoryBoxInfo();
                tempData.SetInfo(dataList[i].ID);
                tempList.Add(tempData);
            }
        }

        return tempList;
    }
}
