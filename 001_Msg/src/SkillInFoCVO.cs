/*
 * Row type for a skill. FliterData parses the major show ids and the per-level value text into
 * nested float lists.
 */
using System.Collections.Generic;

public class SkillInFoCVO : IRow
{
    public int ID;
    public int skillIndex;
    public int MaxLevel;
    public int skillType;
    public int skillCD;
    public int AddValue;
    public int costMana;
    public int GoalTypeClient;
    public string skillName;
    public string skillIcon;
    public string skillDes;
    public string skillValue;//当前等级技能释放的数值
    public int startShow;
    public string majorShow;
    public int majorShowType;
    public int endShow;
    public int move;
    public string camera; //镜头参数
    public List<int> MajorShow;
    public List<List<float>> skillValueList = new List<List<float>>();

    public override int getKey()
    {
        return ID;
    }

    public override void FliterData()
    {
        MajorShow = ConvertHelper.ConverStringToIntegerList(majorShow, '|');
        // Cleared first so that a repeated FliterData call does not append to earlier results.
        skillValueList.Clear();
        // Example: "1.5:2|3" becomes [[1.5, 2], [3]]. The value "-1" yields a null list instead,
        // so readers must check for null.
        string[] vec = skillValue.Split('|');
        if (skillValue == "-1")
        {
            skillValueList = null;
        }
        else
        {
            for (int i = 0; i < vec.Length; i++)
            {
                string[] vec1 = vec[i].Split(':');
                List<float> list = new List<float>();
                for (int j = 0; j < vec1.Length; j++)
                {
                    // InvariantCulture makes '.' the decimal separator on any device locale; a
                    // non-numeric part throws.
                    list.Add(float.Parse(vec1[j], System.Globalization.CultureInfo.InvariantCulture));
                }
                skillValueList.Add(list);
            }
        }
    }
}
