using DG.Tweening;
using UnityEngine;

/// <summary>
/// The battle camera under the battle scene's CameraContainer. Skill and boss shots switch it off
/// while their own camera plays; CopyCamera takes over the last pose of such a shot and Reset moves
/// back to the pose the camera had when the battle opened.
/// </summary>
public class Tool_FightCameraCtrl : MonoBehaviour
{
    public static Tool_FightCameraCtrl Instance;

    private Camera mCamera;
    private Vector3 originPosition;
    private Vector3 originEulerAngles;
    private float originFieldOfView;

    void Awake()
    {
        Instance = this;
        mCamera = gameObject.GetComponentInChildren<Camera>(true);
        if (mCamera == null)
        {
            mCamera = gameObject.AddComponent<Camera>();
        }
        originPosition = mCamera.transform.localPosition;
        originEulerAngles = mCamera.transform.localEulerAngles;
        originFieldOfView = mCamera.fieldOfView;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public Camera GetCamera()
    {
        return mCamera;
    }

    public void EnableCamera()
    {
        mCamera.enabled = true;
    }

    public void DisableCamera()
    {
        mCamera.enabled = false;
    }

    public void CopyCamera(Camera source)
    {
        mCamera.transform.DOKill(false);
        mCamera.transform.position = source.transform.position;
        mCamera.transform.rotation = source.transform.rotation;
        mCamera.fieldOfView = source.fieldOfView;
    }

    /// <summary>
    /// With no duration the camera jumps back at once; otherwise it eases back over duration seconds.
    /// </summary>
    public void Reset(float duration = 0f)
    {
        Transform t = mCamera.transform;
        t.DOKill(false);
        mCamera.DOKill(false);
        if (duration <= 0f)
        {
            t.localPosition = originPosition;
            t.localEulerAngles = originEulerAngles;
            mCamera.fieldOfView = originFieldOfView;
            return;
        }
        t.DOLocalMove(originPosition, duration);
        t.DOLocalRotate(originEulerAngles, duration);
        mCamera.DOFieldOfView(originFieldOfView, duration);
    }
}
