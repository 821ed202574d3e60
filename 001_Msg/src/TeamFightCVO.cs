/*
 * One team fight row keyed by id. FliterData splits Difficulty on ':' into the instance ids that
 * TeamFightCTable indexes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamFightCVO : IRow
{

    public int id;

    public int teamType;

    public string teamName;

    public string Difficulty;

    public List<int> instanceList;

    public TeamFightCVO()
    {
    }

  	public override int getKey()
  	{
  	  	return id;
  	}

    public override void FliterData()
    {
        instanceList = ConvertHelper.ConverStringToIntegerList(Difficulty, ':');
    }
}
