/*
 * Groups a UI scene's name, root object, lighting tool and camera, set once and exposed read-only.
 */
using UnityEngine;
public class UiScenceInfo
{
    string name;
    GameObject scence;
    Tool_Lighting toollighting;
    Camera camera;

    /// <summary>
    /// Each argument is stored as given, with no null checks.
    /// </summary>
    public UiScenceInfo(string name, GameObject scence, Tool_Lighting toolLighting,Camera camera )
    {
        this.name = name;
        this.scence = scence;
        toollighting = toolLighting;
        this.camera = camera;
    }

    public string Name { get { return name; } }
    public GameObject Scence { get { return scence; } }
    public Tool_Lighting ToolLighting { get { return toollighting; } }

    public Camera Camera { get { return camera; } }

   
}
