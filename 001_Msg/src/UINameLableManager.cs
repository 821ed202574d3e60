/*
 * Holds one name-label GameObject for battle and one for town. SetNameLable replaces the stored
 * object for its type, and GetNameLable returns it, or null before any set.
 */
using UnityEngine;

public class UINameLableManager{
	public enum NameLableType{
		Battle,
		Town,
	}

	private GameObject townNameLableCanvas;
	private GameObject battlefieldNameLableCanvas;

	public UINameLableManager()
	{


	}

	public void SetNameLable(GameObject namelable, NameLableType type)
	{
		switch (type) {
		case NameLableType.Battle:
			battlefieldNameLableCanvas = namelable;
			break;
		case NameLableType.Town:
			townNameLableCanvas = namelable;
			break;
		}
	}

	public GameObject GetNameLable(NameLableType type)
	{
		switch (type) {
		case NameLableType.Battle:
			return battlefieldNameLableCanvas;
		case NameLableType.Town:
			return townNameLableCanvas;
		default:
			return null;
		}
	}
}
