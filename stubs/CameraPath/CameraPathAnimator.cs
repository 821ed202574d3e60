// Stand-in for the Camera Path Animator package's CameraPathAnimator: moves animationObject along
// the path's points (set on it in the effect prefab) over duration seconds, and raises
// AnimationFinishedEvent at the end. Written from the game's calls (animationObject, Seek, Play,
// AnimationFinishedEvent); it is not the package's code.
using System;
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public Transform animationObject;

    public Transform[] points = new Transform[0];

    public float duration = 10f;

    public event Action AnimationFinishedEvent;

    float percent;
    bool playing;

    /// <summary>Puts the object at this part of the path, 0 the start and 1 the end.</summary>
    public void Seek(float value)
    {
        percent = Mathf.Clamp01(value);
        Place();
    }

    public void Play()
    {
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        percent = duration > 0f ? Mathf.Clamp01(percent + Time.deltaTime / duration) : 1f;
        Place();
        if (percent >= 1f)
        {
            playing = false;
            if (AnimationFinishedEvent != null) AnimationFinishedEvent();
        }
    }

    /// <summary>Between two neighbouring points, position and rotation are blended linearly.</summary>
    void Place()
    {
        if (animationObject == null || points.Length == 0) return;
        float along = percent * (points.Length - 1);
        int from = Math.Min((int)along, Math.Max(0, points.Length - 2));
        int to = Math.Min(from + 1, points.Length - 1);
        float t = along - from;
        animationObject.position = Vector3.Lerp(points[from].position, points[to].position, t);
        animationObject.rotation = Quaternion.Lerp(points[from].rotation, points[to].rotation, t);
    }
}
