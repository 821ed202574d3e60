/*
 * Component holding a Renderer and a Transform reference, both hidden in the Inspector.
 */
using UnityEngine;
public class T4MBillBObjSC : MonoBehaviour
{
    [HideInInspector]
    public UnityEngine.Renderer Render;
    [HideInInspector]
    public UnityEngine.Transform Transf;
}
