/*
 * An invisible UI graphic that builds an empty mesh but still takes raycasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyRayCast : MaskableGraphic
{
	protected EmptyRayCast()
	{
		useLegacyMeshGeneration = false;
	}
	
	protected override void OnPopulateMesh(VertexHelper toFill)
	{
		toFill.Clear();
	}
}
