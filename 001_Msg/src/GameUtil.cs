/*
 * Static helpers used across the game for UI refresh, camera effects, render settings and string
 * building. Most methods act only on the objects passed in and keep no state. The one shared piece
 * is a static StringBuilder that each AddString overload clears and reuses. Both camera helpers
 * finish asynchronously: one works inside a loader callback and cleans up when its path animation
 * ends, the other pauses an Animation and restarts it from a tween completion callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 游戏的自定义Util
/// </summary>
public class GameUtil
{
    public const float POS_SCALE = 10;
    public const float NAVMESH_MAXDISTANCE = 10000; 





    /// <summary>
    /// 强制UGUI的元素刷新
    /// </summary>
    public static void ForceClipping(GameObject go)
    {
        // Turning culling off on every child CanvasRenderer and then dirtying each graphic's
        // vertices makes the UI rebuild its meshes, so clipped elements are drawn again.
        var comps = go.GetComponentsInChildren<CanvasRenderer>();
        foreach (var item in comps)
        {
            item.cull = false;
        }
        var comps2 = go.GetComponentsInChildren<MaskableGraphic>();
        foreach (var item in comps2)
        {
            item.SetVerticesDirty();
        }
    }


    public static void PlayCameraAnimator(GameObject container, GameObject animationObject, string aniName, Action complete = null)
    {
        // The prefab arrives in a callback, so everything below, including the completion
        // callback, runs only after loading finishes.
        LoaderManager.Instance.LoadEffectPrefab(aniName, (asset, param) =>
        {
            GameObject go = (GameObject)GameObject.Instantiate(asset);
            go.SetParent(container, false);
            var cameraAnimator = go.GetComponentInChildren<CameraPathAnimator>();
            cameraAnimator.transform.rotation = Quaternion.identity;
            cameraAnimator.animationObject = animationObject.transform;
            cameraAnimator.Seek(0);
            cameraAnimator.Play();
            // When the path ends, the spawned instance is destroyed before complete runs, so
            // complete must not use it; complete may be null.
            cameraAnimator.AnimationFinishedEvent += () =>
            {
                GameObject.DestroyImmediate(go);
                if (complete != null)
                {
                    complete();
                }
            };
        });
    }

  

    public static Vector3 GetFollowPoint(Vector3 startPos, Vector3 targetpos, float _dis)
    {
        float _currentDis = Vector3.Distance(startPos, targetpos);
        // Returns the point at distance _dis from the target on the line toward startPos; for
        // example, start 0, target 10 and _dis 4 give t = 0.4 and a result of 6. A start that is
        // already within range is returned unchanged.
        if (_currentDis > _dis)
        {
            //calc pos of follow
            return Vector3.Lerp(targetpos, startPos, _dis / _currentDis);
        }
        return startPos;
    }

    public static string GetFitStr(string txt, bool fit)
    {
        if (fit)
        {
            return txt;
        }
        // Text that does not fit is wrapped in rich-text colour tags so it shows red.
        return "<color=#FF0000>" + txt + "</color>";
    }

    public static void SetRenderQueue(GameObject go,int number)
    {
        Renderer[] renders = go.GetComponentsInChildren<Renderer>();
        if (renders != null && renders.Length > 0)
        {
            foreach (var r in renders)
            {
                Material[] materials = r.materials;
                foreach (var m in materials)
                {
                    m.renderQueue = number;
                }
            }
        }
       
    }

    public static void SetTransformZ(Transform trans,float z)
    {
        Vector3 pos = trans.localPosition;
        pos.z = z;
        trans.localPosition = pos;
    }

    /// <summary>
    /// Each call clears it first, so the returned string holds only that call's arguments.
    /// </summary>
    static System.Text.StringBuilder sb = new System.Text.StringBuilder();
    public static string AddString(object p1, object p2)
    {
        sb.Length = 0;
        sb.Append(p1);
        sb.Append(p2);
        return sb.ToString();
    }

    public static string AddString(object p1, object p2, object p3)
    {
        sb.Length = 0;
        sb.Append(p1);
        sb.Append(p2);
        sb.Append(p3);
        return sb.ToString();
    }

    public static string AddString(/*相当于C的可变参数*/params object[] pList)
    {
        sb.Length = 0;
        for (int i = 0; i < pList.Length; i++)
        {
            sb.Append(pList[i]);
        }
        return sb.ToString();
    }

    public static void TweenCamera(Camera firstCam,Camera secondCam,float tweenTime)
    {
        Animation moveAni = secondCam.GetComponentInParent<Animation>();
        moveAni.Stop();
        Vector3 fisrtPos = firstCam.transform.position;
        Vector3 secondPos = secondCam.transform.position;
        Vector3 secondRotate = secondCam.transform.eulerAngles;
        float filedOfView = secondCam.fieldOfView;
        // The target pose was saved above; the second camera now jumps to the first camera's view
        // and is then tweened back linearly.
        secondCam.transform.position = fisrtPos;
        secondCam.transform.rotation = firstCam.transform.rotation;
        secondCam.fieldOfView = firstCam.fieldOfView;


        var tweener = secondCam.transform.DOMove(secondPos, tweenTime).SetEase(Ease.Linear);
        secondCam.transform.DORotate(secondRotate, tweenTime).SetEase(Ease.Linear);
        secondCam.DOFieldOfView(filedOfView, tweenTime).SetEase(Ease.Linear);
        // Only the move tween resumes the paused Animation; the rotation and field-of-view tweens
        // share the same duration and ease.
        tweener.OnComplete(() =>
        {
            moveAni.Play();
        });

    }

}
