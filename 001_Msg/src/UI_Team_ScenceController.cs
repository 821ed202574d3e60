/*
 * Represents one of the six formation slots on the 3D stage and holds the hero placed there, its
 * loaded model and the attack-order label for its index. SetUiTeam must run first, because it
 * derives the index, registers the slot with the scene manager and fetches the label. Mouse drags
 * and releases on the slot hand the hero back to UI_Team, except when the slot is empty, a guide
 * is running or the slot is closed for this team type.
 */
using UnityEngine;
using System;

public class UI_Team_ScenceController : MonoBehaviour 
{
	private UI_Team_OrignInfo origninfo;
	public GameObject ScenceHeroPrefab
	{
		get{ return _heroPrefab;}
		set { _heroPrefab = value;}
	}

	public UI_Team_OrignInfo OrignInfo{get{ return origninfo; }}
	public void UpdateOrginInfo(UI_Team_OrignInfo newvalue)
	{
		origninfo = newvalue;
		RefreshSpeedOrder();
	}

	public void RefreshSpeedOrder()
	{
		if(origninfo == null)
		{
			return;
		}
		_attackOrder.SetSpeedOrder(UI_Team_OrignInfo.GetSpeedOrder(origninfo.CHeroInFo.Id));

	}

	public void ClearOrginInfo()
	{
		origninfo = null;
		_attackOrder.Disable();
	}
	
	private GameObject _heroPrefab;
	private UI_Team _uiTeam;
	private UI_Team_AttackOrder _attackOrder;
	public int Index;
	public void SetUiTeam(UI_Team uiTeam)
	{
		_uiTeam = uiTeam;
		InitIndex();

		_uiTeam.TeamScenceManager.InitScenceDic(Index, this);

		_attackOrder = _uiTeam.GetAttackOrder(Index);
		_attackOrder.Disable();
	}

	private void InitIndex()
	{
		// The parent name suffix n maps to index 5 - n, so "(0)" is slot 5 and "(5)" is slot 0;
		// unknown names also become 0.
		switch(transform.parent.name)
		{
			case "ui_scene_03_02 (0)":
				this.Index = 5;
				break;
			case "ui_scene_03_02 (1)":
				this.Index = 4;
				break;
			case "ui_scene_03_02 (2)":
				this.Index = 3;
				break;
			case "ui_scene_03_02 (3)":
				this.Index = 2;
				break;
			case "ui_scene_03_02 (4)":
				this.Index = 1;
				break;
			case "ui_scene_03_02 (5)":
				this.Index = 0;
				break;
			default:
				this.Index = 0;
				break;
		}
	}

	private void OnMouseDrag()
	{
		if(origninfo == null || SingletonGeneric<GuideMan>.Instance.IsTeamGuiding() || !_uiTeam.TeamScenceManager.CanOnFormation(Index))
		{
			return;
		}
		
		if (_heroPrefab != null)
		{
			// The stage model is hidden while the hero is being dragged.
			_heroPrefab.SetActive(false);
		}

		_uiTeam.OnDrag(origninfo);
	}

	private void OnMouseUp()
	{
		if(origninfo == null || SingletonGeneric<GuideMan>.Instance.IsTeamGuiding() || !_uiTeam.TeamScenceManager.CanOnFormation(Index))
		{
			return;
		}		

		_uiTeam.OnEndDrag(false, origninfo, this);
	}
	
	/// <summary>
	/// Destroys the model, takes the hero off the formation, which updates the shared speed
	/// ranking, and hides the order label.
	/// </summary>
	public void Clear()
	{
		if(_heroPrefab != null)
		{
			UnityEngine.Object.Destroy(_heroPrefab);
		}

		if(OrignInfo != null)
		{
			OrignInfo.SetOffArrary();
			ClearOrginInfo();
		}
	}
}
