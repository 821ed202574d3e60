/*
 * One event table row keyed by ID. It has no FliterData step, so string fields such as condition
 * and scenePoint stay unparsed.
 */
using UnityEngine;

public class EventCVO : IRow
{
	public int ID;

	
	public int eventType;

	
	public int incidentID;

	
	public string condition;

	
	public int spiritNeed;

	
	public string scenePoint;

	
	public string name;

	
	public string eventIcon;

	
	public string prefab;

	  	public int dummyType;

	  	public int dropID;

	  	public int FightValue;

  	public EventCVO()
  	{
  	
  	}
    
  	public override int getKey()
  	{
        return ID;
    }
    
}
