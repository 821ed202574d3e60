/*
 * Manages the team screen's stage slots. A dictionary maps each slot index to its controller, and
 * placing a hero loads its 3D model under a shared root at that slot's fixed position. OnFormation
 * fills a slot and marks the hero as on the formation, while OffFormation and ClearFormation empty
 * slots through each controller's Clear. Slots add themselves through InitScenceDic, so each
 * index-based method expects that registration, otherwise the dictionary indexer throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using System.Linq;
using UI_Enum;

public class UiTeamScenceManager
{
	public const float prefabScale = 0.8f;
	private Transform scencePrefabDummyRoot;

	public UiTeamScenceManager(Transform dummyRoot)
	{
		scencePrefabDummyRoot = dummyRoot;
	}

	private void LoadPrefabAsync(int heroid, Vector3 prefabPostion, Action<GameObject> callback)
	{
		SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(heroid, scencePrefabDummyRoot, (GameObject prefab) =>
		{
			if(callback != null)
			{
				callback(prefab);
			}

			// Position and rotation are applied after the callback has stored the model on its
			// slot.
			SetScencePrefabPosition(prefab, prefabPostion);
		}, new Vector3(prefabScale, prefabScale, prefabScale));
	}

	private GameObject LoadPrefabSync(int heroid, Vector3 prefabPostion)
	{
		GameObject go;
		go = SingletonGeneric<ResMan>.Instance.Load3DPrefab(heroid, scencePrefabDummyRoot, new Vector3(prefabScale, prefabScale, prefabScale));
		// Naming the model after the hero id lets SecretFieldTeamMateOnFormation tell whether that
		// hero is already shown.
		go.name = heroid.ToString();
		LoadEffect(go);
		SetScencePrefabPosition(go, prefabPostion);
		return go;
	}

	private void LoadEffect(GameObject heroPrefab)
	{
		// The effect is spawned one frame later at the model's Dummy5 point and is skipped if the
		// model was destroyed in between.
		DelayHelper.AfterFrameDo(1, delegate() 
		{
			if(heroPrefab != null)
			{
				GameObject effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("BattleIniEffect");
				effect.transform.position = heroPrefab.transform.Find("model/Dummy5").position;
			}
		});
	}

	private void SetScencePrefabPosition(GameObject prefab, Vector3 position)
	{
		prefab.transform.localPosition = position;
		prefab.transform.localRotation = Quaternion.Euler(0, 95, 0);
	}

	private readonly Dictionary<int, UI_Team_ScenceController> _scenceDic = new Dictionary<int, UI_Team_ScenceController>();

	public void InitScenceDic(int index, UI_Team_ScenceController controller)
	{
		// The first controller registered for an index is kept; later ones are ignored.
		if(!_scenceDic.ContainsKey(index))
		{
			_scenceDic.Add(index, controller);
		}
	}

	public bool CanOnFormation(int index)
	{
		if(UI_Team.AccessTeamTypeEnum == Team_TypeEnum.GroupSecret)
		{
			int pos = ClientDateBase.Instance().SecretTable.GetMyTeamPos();
			// In GroupSecret only the player's own pair of slots is open: pos 1 allows indices 1
			// and 4. Every other team type allows all slots.
			if(index != pos && index != pos + 3)
			{
				return false;
			}			
		}

		return true;
	}

	public void OnFormation(UI_Team_OrignInfo info, int index, bool isLoadAsync)
	{
		Vector3 prefabPosition = UI_TeamUtil.GetPrefabPosition(index);

		// The slot reads its rank before SetOnArrary adds the hero to the speed ranking; the rank
		// shown afterwards depends on the refresh event that this call dispatches.
		_scenceDic[index].UpdateOrginInfo(info);
		info.SetOnArrary();

		if(isLoadAsync)
		{
			LoadPrefabAsync(info.CHeroInFo.Id, prefabPosition, (GameObject go) =>
			{
				_scenceDic[index].ScenceHeroPrefab = go;
			});
		}
		else
		{
			GameObject go = LoadPrefabSync(info.CHeroInFo.Id, prefabPosition);
			_scenceDic[index].ScenceHeroPrefab = go;
		}
		
	}

	public void OffFormation(int index)
	{
		_scenceDic[index].Clear();
	}

	public int GetHeroIdOnTargetPosition(int index)
	{
		// -1 marks an empty slot.
		return _scenceDic[index].OrignInfo == null ? -1 : _scenceDic[index].OrignInfo.CHeroInFo.Id;
	}

	public void ClearFormation()
	{
		foreach (var item in _scenceDic)
		{
			item.Value.Clear();
		}
	}

	public int GetRandomFreePosition(int guidesystem__positionId)
	{

		// A guide-supplied slot is used when it exists and is empty, without the CanOnFormation
		// check. Otherwise the method returns the first empty, open slot met while enumerating the
		// dictionary, or -1 when there is none.
		if(guidesystem__positionId > -1)
		{
			int index = guidesystem__positionId;
			guidesystem__positionId = -1;
			if(_scenceDic.ContainsKey(index) && _scenceDic[index].OrignInfo == null)
			{
				return index;
			}
		}

		foreach (var item in _scenceDic)
		{
			if(item.Value.OrignInfo == null && CanOnFormation(item.Value.Index))
			{
				return item.Value.Index;
			}
		}

		return -1;
	}

	public UI_Team_ScenceController GetTargetPosition(int heroId)
	{
		foreach (var item in _scenceDic)
		{
			if(item.Value.OrignInfo != null && item.Value.OrignInfo.CHeroInFo.Id == heroId)
			{
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// 局域战 队友点击化身和互助英雄时上阵对应的英雄
	/// </summary>
	public void SecretFieldTeamMateOnFormation(C_HeroInFo info, int index)
	{
		UI_Team_ScenceController controller = _scenceDic[index];

		if(controller.ScenceHeroPrefab != null)
		{
			// The same hero is already shown, so nothing is reloaded.
			if(controller.ScenceHeroPrefab.name.Equals(info.Id.ToString()))
			{
				return;
			}	
		}

		// Clearing first takes any previous hero off the formation. The new model is then shown
		// without setting OrignInfo, so the slot counts as empty for ranking and dragging.
		OffFormation(index);

		Vector3 prefabPosition = UI_TeamUtil.GetPrefabPosition(controller.Index);

		GameObject go = LoadPrefabSync(info.Id,prefabPosition);
		controller.ScenceHeroPrefab = go;
	}

	public void RefreshOrderSpeed()
	{
		// Empty slots return early inside RefreshSpeedOrder.
		foreach (var item in _scenceDic)
		{
			item.Value.RefreshSpeedOrder();
		}
	}
}
