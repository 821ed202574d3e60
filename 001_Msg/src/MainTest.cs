/*
 * Draws one IMGUI button on every OnGUI call and ignores its click result.
 */
using UnityEngine;

public class MainTest : MonoBehaviour
{
	void OnGUI()
	{
		GUILayout.Button("开始");
	}
}
