using System.Collections;
using UnityEngine;

/// <summary>
/// Moves, turns, scales or shakes one object over time, one component per running tween, set up
/// from a table of named arguments (Hash): the target ("position", "rotation" as euler angles,
/// "scale", "lookTarget"; or "x", "y", "z" amounts for a shake), its length as "time" or as
/// "speed" per second, "delay", "isLocal", "axis" (a look turns only about that axis) and
/// "easeType". When done, "onComplete" is sent as a message to "onCompleteTarget" with
/// "onCompleteParams". A new tween of the same kind replaces the one running on the object, and
/// destroying the component stops it where it is.
/// </summary>
public class TweenAnimation : MonoBehaviour
{
    public enum EaseType
    {
        linear,
    }

    private enum Kind { Move, Rotate, Scale, Look, ShakePosition, ShakeRotation, ShakeScale }

    private Kind kind;
    private Hashtable args;
    private float delay;
    private float duration;
    private float elapsed;
    private bool started;
    private bool isLocal;
    private Vector3 from;
    private Vector3 to;
    private Quaternion fromRotation;
    private Quaternion toRotation;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject go, Hashtable args) { Launch(go, Kind.Move, args); }
    public static void RotateTo(GameObject go, Hashtable args) { Launch(go, Kind.Rotate, args); }
    public static void ScaleTo(GameObject go, Hashtable args) { Launch(go, Kind.Scale, args); }
    public static void LookTo(GameObject go, Hashtable args) { Launch(go, Kind.Look, args); }
    public static void ShakePosition(GameObject go, Hashtable args) { Launch(go, Kind.ShakePosition, args); }
    public static void ShakeRotation(GameObject go, Hashtable args) { Launch(go, Kind.ShakeRotation, args); }
    public static void ShakeScale(GameObject go, Hashtable args) { Launch(go, Kind.ShakeScale, args); }

    private static void Launch(GameObject go, Kind kind, Hashtable args)
    {
        foreach (TweenAnimation running in go.GetComponents<TweenAnimation>())
        {
            if (running.kind == kind)
                Destroy(running);
        }
        TweenAnimation tween = go.AddComponent<TweenAnimation>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = GetFloat(args, "delay");
        tween.isLocal = args.ContainsKey("isLocal") && (bool)args["isLocal"];
    }

    private static float GetFloat(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f;
    }

    void Update()
    {
        if (args == null)
            return;
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!started)
        {
            started = true;
            Begin();
        }
        else
        {
            elapsed += Time.deltaTime;
        }
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        Apply(t);
        if (t >= 1f)
        {
            Complete();
        }
    }

    /// <summary>
    /// Start values are taken when the delay is over, so earlier changes are not undone.
    /// </summary>
    private void Begin()
    {
        float distance;
        switch (kind)
        {
            case Kind.Move:
                from = isLocal ? transform.localPosition : transform.position;
                to = (Vector3)args["position"];
                distance = Vector3.Distance(from, to);
                break;
            case Kind.Scale:
                from = transform.localScale;
                to = (Vector3)args["scale"];
                distance = Vector3.Distance(from, to);
                break;
            case Kind.Rotate:
                fromRotation = transform.rotation;
                toRotation = Quaternion.Euler((Vector3)args["rotation"]);
                distance = Vector3.Distance(transform.eulerAngles, (Vector3)args["rotation"]);
                break;
            case Kind.Look:
                fromRotation = transform.rotation;
                Vector3 direction = (Vector3)args["lookTarget"] - transform.position;
                Vector3 euler = Quaternion.LookRotation(direction).eulerAngles;
                if (args.ContainsKey("axis") && (string)args["axis"] == "y")
                    euler = new Vector3(transform.eulerAngles.x, euler.y, transform.eulerAngles.z);
                toRotation = Quaternion.Euler(euler);
                distance = Vector3.Distance(transform.eulerAngles, euler);
                break;
            default:
                from = kind == Kind.ShakePosition ? (isLocal ? transform.localPosition : transform.position)
                    : kind == Kind.ShakeRotation ? transform.localEulerAngles : transform.localScale;
                to = new Vector3(GetFloat(args, "x"), GetFloat(args, "y"), GetFloat(args, "z"));
                distance = 0f;
                break;
        }
        float speed = GetFloat(args, "speed");
        duration = args.ContainsKey("time") ? GetFloat(args, "time") : (speed > 0f ? distance / speed : 0f);
    }

    private void Apply(float t)
    {
        switch (kind)
        {
            case Kind.Move:
                SetPosition(Vector3.Lerp(from, to, t));
                break;
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(from, to, t);
                break;
            case Kind.Rotate:
            case Kind.Look:
                transform.rotation = Quaternion.Lerp(fromRotation, toRotation, t);
                break;
            default:
                // The shake dies away over its time and ends where it began.
                Vector3 offset = t >= 1f ? Vector3.zero : Vector3.Scale(to * (1f - t),
                    new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)));
                if (kind == Kind.ShakePosition)
                    SetPosition(from + offset);
                else if (kind == Kind.ShakeRotation)
                    transform.localEulerAngles = from + offset;
                else
                    transform.localScale = from + offset;
                break;
        }
    }

    private void SetPosition(Vector3 position)
    {
        if (isLocal)
            transform.localPosition = position;
        else
            transform.position = position;
    }

    private void Complete()
    {
        Hashtable done = args;
        args = null;
        Destroy(this);
        if (done.ContainsKey("onComplete"))
        {
            GameObject target = done.ContainsKey("onCompleteTarget") ? (GameObject)done["onCompleteTarget"] : gameObject;
            target.SendMessage((string)done["onComplete"], done.ContainsKey("onCompleteParams") ? done["onCompleteParams"] : null);
        }
    }
}
