/*
 * Destroys its GameObject delaySeconds after its Start runs, four by default.
 */
using UnityEngine;

public class Tool_Effect : MonoBehaviour
{
    public float delaySeconds = 4f;

    private void Start()
    {
        Destroy(gameObject, delaySeconds);
    }
}
