using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Types a text out one character at a time, handing the part typed so far to onText (the
/// dialogue's text fields) every charInterval seconds, and calls the finish callback once the whole
/// text is out. WriteFinsh shows the whole text at once without calling it.
/// </summary>
public class TypewriterAnimation : MonoBehaviour
{
    public float charInterval = 0.05f;

    private Action<string> onText;
    private IEnumerator writing;
    private string content = string.Empty;
    private bool isPlaying = false;

    public bool IsPlaying
    {
        get { return isPlaying; }
    }

    public static TypewriterAnimation AddTypewriter(GameObject go, Action<string> onText)
    {
        TypewriterAnimation typewriter = go.AddComponent<TypewriterAnimation>();
        typewriter.onText = onText;
        return typewriter;
    }

    /// <summary>
    /// Starts typing after delay seconds; a text still being typed is dropped.
    /// </summary>
    public void StartWrite(string content, float delay, Action onFinish)
    {
        StopWrite();
        this.content = content ?? string.Empty;
        isPlaying = true;
        onText(string.Empty);
        writing = CO_Write(delay, onFinish);
        StartCoroutine(writing);
    }

    public void WriteFinsh()
    {
        StopWrite();
        isPlaying = false;
        onText(content);
    }

    private void StopWrite()
    {
        if (writing != null)
        {
            StopCoroutine(writing);
            writing = null;
        }
    }

    private IEnumerator CO_Write(float delay, Action onFinish)
    {
        yield return new WaitForSeconds(delay);
        for (int i = 1; i <= content.Length; i++)
        {
            onText(content.Substring(0, i));
            yield return new WaitForSeconds(charInterval);
        }
        writing = null;
        isPlaying = false;
        if (onFinish != null)
        {
            onFinish();
        }
    }
}
