/*
 * Destroys its GameObject delaySeconds after Start, four seconds by default.
 */
using UnityEngine;

public class Tool_Destroy : MonoBehaviour
{
    public float delaySeconds = 4.0f;

    private void Start()
    {
        Destroy(gameObject, delaySeconds);
    }
}
