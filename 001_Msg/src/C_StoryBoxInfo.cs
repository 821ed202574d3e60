/*
 * Read-only view of one story treasure box row. SetInfo fetches the row from StoryBoxCTable by id
 * and each property then reads that row, so SetInfo must come first.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_StoryBoxInfo
{
    StoryBoxCVO storyBoxCvo;

    public void SetInfo(int id)
    {
        storyBoxCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<StoryBoxCTable>().Get(id);
    }

    public int Id
    {
        get { return storyBoxCvo.ID; }
    }

    public int StoryId
    {
        get { return storyBoxCvo.StoryID; }
    }

    public int Star
    {
        get { return storyBoxCvo.Star; }
    }

    public List<UI_struct.Map> RewardList
    {
        get { return storyBoxCvo._rewardList; }
    }
}
