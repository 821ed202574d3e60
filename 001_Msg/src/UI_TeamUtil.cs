/*
 * Shared helpers for the team screen: the fixed stage positions of the six formation slots and the
 * sort order of the hero list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public static class UI_TeamUtil 
{
	public static Vector3 GetPrefabPosition(int positionId)
	{
		Vector3 vector = Vector3.zero;
		// Slots 0–2 sit near x 5.6 and slots 3–5 near x 2.9, and each column steps z by about 2;
		// any other id falls through to Vector3.zero.
		switch(positionId)
		{
			case 5:
				vector = new Vector3(2.9f, 4f, -6.25f);
				break;
			case 4:
				vector = new Vector3(2.95f, 4f, -4.25f);
				break;
			case 3:
				vector = new Vector3(2.95f, 4f, -2.25f);
				break;
			case 2:
				vector = new Vector3(5.6f, 4f, -6.25f);
				break;
			case 1:
				vector = new Vector3(5.65f, 4f, -4.3f);
				break;
			case 0:
				vector = new Vector3(5.55f, 4f, -2.25f);
				break;

		}

		return vector;
	}

	public static void SortHeroInfoList(ref List<C_HeroInFo> teampList)
	{
		// Every key sorts descending, so true comes before false: owned heroes first, then heroes
		// in the team, then dead ones, then by quality, star, level and power. The caller's
		// variable is replaced with a new list.
		teampList = teampList
				.OrderByDescending(fo => fo.IsOwned)
				.ThenByDescending(fo => fo.IsInTeamPositionArrary)
				.ThenByDescending(fo => fo.IsDead)
				.ThenByDescending(fo => fo.HeroQulity)
				.ThenByDescending(fo => fo.HeroStar)
				.ThenByDescending(fo => fo.HeroLv)
				.ThenByDescending(fo => fo.HeroPower)
				.ToList();
	}
}
