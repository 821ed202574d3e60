using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a hero model and names the points that weapon effects are mounted on: the model's
/// points are set on it in the prefab, and effectPointList finds each by its object's name (the
/// effect type of the hero table's weapon effects).
/// </summary>
public class TrackPoint : MonoBehaviour
{
    public GameObject[] points = new GameObject[0];

    public Dictionary<string, GameObject> effectPointList = new Dictionary<string, GameObject>();

    void Awake()
    {
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i] != null)
            {
                effectPointList[points[i].name] = points[i];
            }
        }
    }
}
