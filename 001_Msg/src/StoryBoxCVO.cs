using System.Collections.Generic;

public class StoryBoxCVO : IRow
{
    /// <summary>
    /// 宝箱ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 所属剧情
    /// </summary>
    public int StoryID;
    /// <summary>
    /// 阵营
    /// </summary>
    public int Camp;
    /// <summary>
    /// 需要星数
    /// </summary>
    public int Star;
    /// <summary>
    /// 奖励
    /// </summary>
    public string Reward;

    public List<UI_struct.Map> _rewardList;

    public override int getKey()
    {
        return ID;
    }

    /// <summary>
    /// The Reward cell is split on '|' into map entries.
    /// </summary>
    public override void FliterData()
    {
        _rewardList = ConvertHelper.ConverStringToUIStructList(Reward, '|');
    }
}
