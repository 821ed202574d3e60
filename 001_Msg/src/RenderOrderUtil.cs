/*
 * Gives each distinct shared material under a GameObject, inactive children included, its own
 * render order value. Mesh renderers get the value as their shared material's render queue, and
 * other renderers get it as their sorting order. The effect sorter keeps its map and counter in
 * static fields across calls until ClearSortOrder resets them, while SortRenderOrder numbers each
 * call on its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class RenderOrderUtil
{
    /// <summary>
    /// Maps a material instance ID to its assigned order, so renderers that share a material get
    /// the same value.
    /// </summary>
    private static Dictionary<int, int> instanceLayIdDict = new Dictionary<int, int>();
    private static int RenderOrder = 3100;
    public static void SortEffectRenderOrder(GameObject go)
    {
        foreach (var r in go.GetComponentsInChildren<Renderer>(true))
        {
            var m = r.sharedMaterial;
            if (m == null)
            {
                continue;
            }
            var instanceKey = m.GetInstanceID();
            if (!instanceLayIdDict.ContainsKey(instanceKey))
            {
                // After a reset the first new material gets 3101, and later calls keep counting
                // upward.
                RenderOrder += 1;
                instanceLayIdDict[instanceKey] = RenderOrder;
            }
            var layerID = instanceLayIdDict[instanceKey];
            if (r is MeshRenderer)
            {
                r.sharedMaterial.renderQueue = layerID;
            }
            else
            {
                r.sortingOrder = layerID;
            }
        }
    }



    //内敛渲染顺序，避免不正确的渲染
    public static void SortRenderOrder(GameObject go, int StartOrder)
    {
        var re = go.GetComponentsInChildren<Renderer>(true);
        // This local map hides the static one, so this method never changes the effect sorter's
        // state. With StartOrder 3000 and materials A, B, A, the values are 3001, 3002, 3001.
        Dictionary<int, int> instanceLayIdDict = new Dictionary<int, int>();
        for (int i = 0; i < re.Length; i++)
        {
            var r = re[i];
            var m = r.sharedMaterial;
            if (m == null ) {
                continue;
            }
            var instanceKey = m.GetInstanceID();
            if (!instanceLayIdDict.ContainsKey(instanceKey))
            {
                StartOrder++;
                instanceLayIdDict[instanceKey] = StartOrder;
            }
            var layerID = instanceLayIdDict[instanceKey];
            if (r is MeshRenderer)
            {
                r.sharedMaterial.renderQueue = layerID;
            }
            else
            {
                r.sortingOrder = layerID;
            }
        }
    }

    public static void ClearSortOrder()
    {
        instanceLayIdDict.Clear();
        RenderOrder = 3100;
    }

    public const int RQ_Bisha = 3500;
    public const int RQ_BattleLine = 3010;
}
