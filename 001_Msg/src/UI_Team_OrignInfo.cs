/*
 * Wraps one hero's data for the team screen and keeps a single static speed ranking of the
 * formation's heroes, shared by every instance. SetOnArrary and SetOffArrary set the hero's team
 * flag and update that ranking, which then dispatches a refresh event so slots can re-read their
 * order through GetSpeedOrder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UI_Team_OrignInfo  {
	private C_HeroInFo cHeroInFo;
	public UI_Team_OrignInfo (C_HeroInFo cHeroInFo) 
	{
		this.cHeroInFo = cHeroInFo;
	}

	private static List<C_HeroInFo> speedDataList = new List<C_HeroInFo>();
	private static void UpdateSpeedOrder(int heroId, bool IsOnArrary)
	{
		if(IsOnArrary)
		{
			// A hero that is already ranked is not added twice, and no event is dispatched in that
			// case.
			if(speedDataList.Exists(fo => fo.Id == heroId))
			{
				return;
			}

			C_HeroInFo chf = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(heroId);

			speedDataList.Add(chf);
		}
		else
		{
			for (int i = 0; i < speedDataList.Count; i++) 
			{
				if(speedDataList[i].Id == heroId)
				{
					speedDataList.RemoveAt(i);
				}
			}
		}

		// The fastest hero comes first: speeds 120, 90 and 150 rank as 150, 120, 90.
		speedDataList = speedDataList.OrderByDescending(fo => fo.Speed).ToList();
		//刷新速度排序

		UIEventManager.DispatchEvent(UIDefine.Event_UiTeamRefreshSpeedOrder);
	}

	public static string GetSpeedOrder(int heroId)
	{
		for(int i = 0; i < speedDataList.Count; i++)
		{
			if(heroId == speedDataList[i].Id)
			{
				// The rank is 1-based; "-1" means the hero is not in the ranking.
				return (i + 1).ToString();
			}
		}
		return "-1";
	}

	public static void ClearSpeedData()
	{
		speedDataList.Clear();
	}

	public void SetOnArrary()
	{
		CHeroInFo.IsInTeamPositionArrary = 1;
		UpdateSpeedOrder(CHeroInFo.Id, true);
	}

	public void SetOffArrary()
	{
		CHeroInFo.IsInTeamPositionArrary = 0;
		UpdateSpeedOrder(CHeroInFo.Id, false);
	}


	public C_HeroInFo CHeroInFo{get{return cHeroInFo;}}
	public bool IsFree{ get{return CHeroInFo.IsInTeamPositionArrary == 0;}}
}
