/*
 * One scene row keyed by id. FliterData parses the Coordinate and GridSize strings into a
 * rectangle and a grid size.
 */
using System;
using UnityEngine;

public class ScenceCVO : IRow
{
    public int id;

    public string SceneResource;

    public string SceneName;

    public string Music;

    public string Coordinate;

    public string GridSize;

    public Rect CoordinateRect;

    public int GridWidth;


    public int GridHeight;

    public ScenceCVO()
    {
    }

    public override void FliterData()
    {
        base.FliterData();
        string[] parts = Coordinate.Split('|');

        string[] temp = parts[0].Split(':');
        Vector3 SP = new Vector3(int.Parse(temp[0]), 0, int.Parse(temp[1]));

        temp = parts[1].Split(':');
        Vector3 EP = new Vector3(int.Parse(temp[0]), 0, int.Parse(temp[1]));
        SP.y = EP.y = 1;

        // The first point is the rect's origin, and width and height are absolute differences. For
        // example, "10:20|50:5" gives Rect(10, 20, 40, 15).
        float x = SP.x;
        float y = SP.z;
        float width = Mathf.Abs(SP.x - EP.x);
        float height = Mathf.Abs(SP.z - EP.z);
        CoordinateRect = new Rect(x, y, width, height);

        // GridSize is "width|height"; fewer than two parts throws IndexOutOfRangeException.
        string[] gridSize = GridSize.Split('|');
         GridWidth = int.Parse(gridSize[0]);
         GridHeight = int.Parse(gridSize[1]);
    }

    public override int getKey()
    {
        return id;
    }
}
