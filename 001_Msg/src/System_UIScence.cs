using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 3D scenes shown behind screens: the town's main scene, registered by Logic_Main, and the
/// interface scenes (team, recruit, tower) made from their prefabs under the town's scene root,
/// kept by name and shown or hidden on demand. Also holds the hero screen's background scene with
/// the hero model in it, and switches the main scene's camera.
/// </summary>
public class System_UIScence : ISystem
{
    private const string MainScence = "MainScence";

    private GameObject rootPrefab;
    private Dictionary<string, UiScenceInfo> scenceDic = new Dictionary<string, UiScenceInfo>();

    private GameObject heroScence;
    private GameObject heroPrefab;

    public void ResetSystem()
    {
        DestroyHeroScence();
        scenceDic.Clear();
        rootPrefab = null;
    }

    public void InitRootPrefab(GameObject root)
    {
        rootPrefab = root;
    }

    public void RegisterScenceInfo(UiScenceInfo info)
    {
        scenceDic[info.Name] = info;
    }

    /// <summary>
    /// False also once the scene went away with the town it was made in.
    /// </summary>
    public bool HasCreat(string name)
    {
        return scenceDic.ContainsKey(name) && scenceDic[name].Scence != null;
    }

    /// <summary>
    /// The scene starts hidden; EnableSence shows it.
    /// </summary>
    public GameObject CreatScence(string name)
    {
        GameObject scence = SingletonGeneric<ResMan>.Instance.LoadUIScence(name);
        scence.name = name;
        if (rootPrefab != null)
        {
            scence.transform.SetParent(rootPrefab.transform, false);
        }
        Camera[] cameras = scence.GetComponentsInChildren<Camera>(true);
        RegisterScenceInfo(new UiScenceInfo(name, scence, scence.GetComponent<Tool_Lighting>(), cameras.Length > 0 ? cameras[0] : null));
        return scence;
    }

    public GameObject GetScence(string name)
    {
        return HasCreat(name) ? scenceDic[name].Scence : null;
    }

    public void EnableSence(string name)
    {
        if (HasCreat(name))
        {
            scenceDic[name].Scence.SetActive(true);
        }
    }

    public void DisableScence(string name)
    {
        if (HasCreat(name))
        {
            scenceDic[name].Scence.SetActive(false);
        }
    }

    private Camera ScenceMainCamera
    {
        get { return HasCreat(MainScence) ? scenceDic[MainScence].Camera : null; }
    }

    public void EnableScenceMainCamera()
    {
        if (ScenceMainCamera != null)
        {
            ScenceMainCamera.enabled = true;
        }
    }

    public void DisableScenceMainCamera()
    {
        if (ScenceMainCamera != null)
        {
            ScenceMainCamera.enabled = false;
        }
    }

    /// <summary>
    /// Greys the main scene's view, as while the player waits to be revived.
    /// </summary>
    public void SetScenceMainCameraShader__Grey(bool isGrey)
    {
        if (ScenceMainCamera != null)
        {
            ScenceMainCamera.gameObject.GetOrAddComponent<DeadEffect_SetGreyShader>().enabled = isGrey;
        }
    }

    /// <summary>
    /// Shows the hero's background scene, made again only when the hero has another one, then
    /// replaces the model in it with this hero's. scenceLoaded gets the scene at once; heroLoaded
    /// gets the model when it has loaded.
    /// </summary>
    public void LoadHeroScence_Prefab(C_HeroInFo heroInfo, Action<GameObject> heroLoaded, Action<GameObject> scenceLoaded)
    {
        if (heroScence == null || heroScence.name != heroInfo.HeroBgPrefab)
        {
            DestroyHeroScence();
            heroScence = SingletonGeneric<ResMan>.Instance.LoadUIScence(heroInfo.HeroBgPrefab);
            heroScence.name = heroInfo.HeroBgPrefab;
            heroScence.SetActive(true);
        }
        if (scenceLoaded != null)
        {
            scenceLoaded(heroScence);
        }
        if (heroPrefab != null)
        {
            UnityEngine.Object.Destroy(heroPrefab);
            heroPrefab = null;
        }
        GameObject scence = heroScence;
        SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(heroInfo.Id, scence.transform, (GameObject hero) =>
        {
            // A model that arrives after the scene was closed or changed is dropped.
            if (scence != heroScence)
            {
                UnityEngine.Object.Destroy(hero);
                return;
            }
            heroPrefab = hero;
            PlayHeroPoseAnimation();
            if (heroLoaded != null)
            {
                heroLoaded(hero);
            }
        }, Vector3.one);
    }

    public GameObject GetHeroPrefab()
    {
        return heroPrefab;
    }

    public void PlayHeroPoseAnimation()
    {
        if (heroPrefab != null)
        {
            heroPrefab.GetComponent<Animator>().Play("Pose");
        }
    }

    public void DestroyHeroScence()
    {
        if (heroPrefab != null)
        {
            UnityEngine.Object.Destroy(heroPrefab);
        }
        if (heroScence != null)
        {
            UnityEngine.Object.Destroy(heroScence);
        }
        heroPrefab = null;
        heroScence = null;
    }
}
