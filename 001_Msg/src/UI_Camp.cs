/*
 * Empty MonoBehaviour; its Start and Update do nothing, so attaching it adds no behaviour.
 */
using UnityEngine;

public class UI_Camp : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
