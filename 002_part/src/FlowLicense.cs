/*
 * Hidden component that draws a fixed "Flow - Free version" label on screen.
 */
using UnityEngine;

[AddComponentMenu("")]
sealed internal class FlowLicense : MonoBehaviour
{
	#region Actions

	private void Awake()
	{
	    hideFlags = HideFlags.HideInInspector;	
	}

	private void Start()
	{

	}

	private void OnGUI()
	{
	    // Anchored 10% from the left and 90% down, so it follows screen size.
	    var position = new Rect(Screen.width * 0.1f, Screen.height * 0.9f, 200, 200);
	    GUI.Label(position, "Flow - Free version");
	}
	#endregion
}
