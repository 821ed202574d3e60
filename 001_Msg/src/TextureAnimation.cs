/*
 * Steps a Renderer's main texture through a sequence of textures at a fixed interval, optionally
 * looping, then runs a callback and removes itself. Play stores the settings in a static list and
 * adds the component; Awake takes the oldest stored entry, so settings reach the component through
 * that list rather than through arguments. A coroutine started in Start advances the frames, and
 * when a non-looping sequence ends it calls the callback, destroys the component and, if asked,
 * the whole GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextureAnimation : MonoBehaviour
{
    /// <summary>
    /// Pending settings, consumed first in first out; each Push must be followed by exactly one new
    /// component's Awake, or later components read the wrong entry.
    /// </summary>
    private static List<Hashtable> paramsList = new List<Hashtable>();

    public static void Play<T>(GameObject go,
                               float frequency,
                               Texture[] textures,
                               bool loop = false,
                               bool autoDestory = false,
                               Action<T> callback = null,
                               T arg = default(T))
    {
        if (go != null)
        {
            Push<T>(frequency, textures, loop, autoDestory, callback, arg);
            // Awake runs during AddComponent on an active GameObject, so it picks up the entry
            // just pushed.
            go.AddComponent<TextureAnimation>();
        }
    }

    public static void Play<T>(GameObject go,
                               float frequency,
                               List<Texture> textures,
                               bool loop = false,
                               bool autoDestory = false,
                               Action<T> callback = null,
                               T arg = default(T))
    {
        Play(go, frequency, textures.ToArray(), loop, autoDestory, callback, arg);
    }

    public static void Push<T>(float frequency,
                               Texture[] textures,
                               bool loop = false,
                               bool autoDestory = false,
                               Action<T> callback = null,
                               T arg = default(T))
    {
        // The callback is wrapped to take an object and casts the stored argument back to T when
        // it is called.
        Action<object> call = null;
        if (callback != null)
        {
            call = o => { callback((T)o); };
        }

        Hashtable ht = new Hashtable();
        ht.Add("frequency", frequency);
        ht.Add("textures", textures);
        ht.Add("loop", loop);
        ht.Add("autoDestory", autoDestory);
        ht.Add("callback", call);
        ht.Add("args", arg);
        paramsList.Add(ht);
    }

    private Texture[] textures;
    private Action<object> callback;
    private object callbackArgs;
    private int index;
    private float frequency = 0.05f;
    private bool loop = true;
    private bool autoDestory = true;

    /// <summary>
    /// The field defaults are always overwritten here from the list entry, and an interval of zero
    /// or less becomes 0.03 seconds.
    /// </summary>
    private void Awake()
    {
        var ht = paramsList[0];
        frequency = (float)ht["frequency"];
        textures = (Texture[])ht["textures"];
        loop = (bool)ht["loop"];
        autoDestory = (bool)ht["autoDestory"];
        callback = (Action<object>)ht["callback"];
        callbackArgs = ht["args"];
        paramsList.RemoveAt(0);

        if(frequency <= 0)
        {
            frequency = 0.03f;
        }
    }

    private void Start()
    {
        // With no textures the component stays in place and the callback never runs.
        if(textures == null || textures.Length == 0)
        {
            return;
        }
        start_ainimaton();
    }

    private void start_ainimaton()
    {
        index = 0;
        StartCoroutine(update_ainimaton());
    }

    private IEnumerator update_ainimaton()
    {
        // Each texture is shown for one interval before the end check, e.g. 3 textures at 0.1 s
        // without loop show at 0, 0.1 and 0.2 seconds, and the loop exits at 0.3. A null entry
        // leaves the previous texture visible for its slot.
        while (true)
        {
            if (textures[index] != null)
            {
                GetComponent<Renderer>().material.mainTexture = textures[index];
            }
            index++;
            yield return new WaitForSeconds(frequency);
            if (index >= textures.Length)
            {
                if (loop)
                {
                    index = 0;
                }
                else
                {
                    break;
                }
            }
        }

        if(callback != null)
        {
            callback(callbackArgs);
        }
        // The component is destroyed even when the GameObject is kept.
        UnityEngine.Object.Destroy(this);
        if (autoDestory)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
