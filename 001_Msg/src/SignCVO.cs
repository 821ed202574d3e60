/*
 * Holds one sign-in row; FliterData fills _reward by splitting Reward on ':' rather than on '|'.
 */
using System.Collections.Generic;
using Msg;

public class SignCVO : IRow
{
    public int Id;
    public string Reward;
    public int DoubleCondition;

    public List<int> _reward;

    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        _reward = ConvertHelper.ConverStringToIntegerList(Reward,':');
    }
}
