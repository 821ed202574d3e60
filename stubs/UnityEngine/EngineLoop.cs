// Stand-in for the game engine (UnityEngine): the player loop. EngineLoop is the stand-in's own
// entry (the engine has no such class): the host example and the tests call it to run frames.
// A frame: Start for new behaviours, Update, the engine's own components (nav agents), due
// Invokes, coroutines, LateUpdate, camera renders (OnRenderImage), OnGUI, end-of-frame coroutines,
// then the Destroy calls of the frame take effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> knownBehaviours = new HashSet<MonoBehaviour>();
        static readonly List<Behaviour> engineBehaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static bool quitRequested;

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
            public float repeatRate;
        }

        /// <summary>Runs one frame.</summary>
        public static void RunFrame()
        {
            Time.BeginFrame();
            foreach (AsyncOperation operation in operations.ToArray())
                if (operation.Step()) operations.Remove(operation);
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Message(mb, "Start");
            }
            foreach (MonoBehaviour mb in snapshot)
                if (mb.started && mb.isActiveAndEnabled) Message(mb, "Update");
            foreach (Behaviour b in engineBehaviours.ToArray())
                if (b.isActiveAndEnabled) b.EngineUpdate();
            RunInvokes();
            StepCoroutines(false);
            foreach (MonoBehaviour mb in snapshot)
                if (mb.started && mb.isActiveAndEnabled) Message(mb, "LateUpdate");
            foreach (Behaviour b in engineBehaviours.ToArray())
                if (b.isActiveAndEnabled) b.EngineRender();
            foreach (MonoBehaviour mb in snapshot)
                if (mb.started && mb.isActiveAndEnabled) Message(mb, "OnGUI");
            StepCoroutines(true);
            RunDestroys();
            behaviours.RemoveAll(mb => mb.destroyed && knownBehaviours.Remove(mb));
            engineBehaviours.RemoveAll(b => b.destroyed);
        }

        /// <summary>
        /// The player's tap on target, as the event system sends it: pointer down, up and click,
        /// each to the nearest object from target up that has an active and enabled handler of it
        /// (one that the press hid gets no more).
        /// </summary>
        public static void Click(GameObject target)
        {
            Press(target);
            Release(target);
            // Each event gets a new PointerEventData with zero position and delta, while Unity's
            // event system passes one that carries the pointer's position and press details.
            Send<EventSystems.IPointerClickHandler>(target, h => h.OnPointerClick(new EventSystems.PointerEventData()));
        }

        /// <summary>The player's finger goes down on target (and stays, for a long press).</summary>
        public static void Press(GameObject target)
        {
            if (!target.activeInHierarchy) throw new InvalidOperationException(target.name + " is not active and cannot be touched.");
            Send<EventSystems.IPointerDownHandler>(target, h => h.OnPointerDown(new EventSystems.PointerEventData()));
        }

        /// <summary>The player's finger lifts from target.</summary>
        public static void Release(GameObject target)
        {
            Send<EventSystems.IPointerUpHandler>(target, h => h.OnPointerUp(new EventSystems.PointerEventData()));
        }

        static void Send<T>(GameObject target, Action<T> call)
        {
            if (!target.activeInHierarchy) return;
            for (Transform t = target.transform; (object)t != null; t = t.parent)
            {
                T[] handlers = t.gameObject.components.OfType<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
                if (handlers.Length == 0) continue;
                foreach (T handler in handlers) call(handler);
                return;
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quitRequested; i++) RunFrame();
        }

        /// <summary>
        /// Runs frames for the given game seconds, or until Application.Quit. Paced, it sleeps so
        /// that game time keeps step with the clock, as a player on a device would.
        /// </summary>
        public static void RunSeconds(float seconds, bool paced = false)
        {
            RunUntil(() => false, seconds, paced);
        }

        /// <summary>Runs frames until the condition holds; false if the seconds ran out first.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds, bool paced = true)
        {
            float end = Time.time + seconds;
            float startReal = Time.realtimeSinceStartup;
            float startGame = Time.time;
            while (!quitRequested)
            {
                if (condition()) return true;
                if (Time.time >= end) return false;
                RunFrame();
                if (paced)
                {
                    float ahead = (Time.time - startGame) - (Time.realtimeSinceStartup - startReal);
                    if (ahead > 0f) Thread.Sleep((int)(ahead * 1000f));
                }
            }
            return condition();
        }

        /// <summary>Destroys every object and forgets every coroutine, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray())
                if ((object)go.transform.parent == null) Object.DestroyImmediate(go);
            gameObjects.Clear();
            behaviours.Clear();
            knownBehaviours.Clear();
            engineBehaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            operations.Clear();
            quitRequested = false;
        }

        internal static void RequestQuit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed) Message(mb, "OnApplicationQuit");
            quitRequested = true;
        }

        internal static void AddOperation(AsyncOperation operation) { operations.Add(operation); }

        internal static void Register(GameObject go) { gameObjects.Add(go); }

        internal static void Unregister(GameObject go) { gameObjects.Remove(go); }

        internal static GameObject[] AllGameObjects() { return gameObjects.Where(go => !go.destroyed).ToArray(); }

        internal static List<Transform> Roots()
        {
            return gameObjects.Where(go => !go.destroyed && (object)go.transform.parent == null).Select(go => go.transform).ToList();
        }

        /// <summary>Drops every object that was not marked DontDestroyOnLoad, as a scene load does.</summary>
        internal static void UnloadSceneObjects()
        {
            foreach (Transform root in Roots())
                if (!root.gameObject.keepOnLoad) Object.DestroyImmediate(root.gameObject);
        }

        internal static void Enabled(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour mb) { if (knownBehaviours.Add(mb)) behaviours.Add(mb); }
            else if (!engineBehaviours.Contains(behaviour)) engineBehaviours.Add(behaviour);
        }

        static MethodInfo FindMethod(Type type, string name, int maxParameters)
        {
            string key = type.FullName + "." + name + "/" + maxParameters;
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= maxParameters && !m.IsGenericMethodDefinition)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls an engine message such as Awake or Update if the component's class has it; an exception is logged.</summary>
        internal static void Message(Component component, string message)
        {
            if (!(component is MonoBehaviour)) return;
            MethodInfo method = FindMethod(component.GetType(), message, 0);
            if (method == null) return;
            // A message method that returns IEnumerator, such as an IEnumerator Start, is called
            // here and its enumerator dropped, so its body never runs, while Unity runs such a
            // Start as a coroutine.
            Invoke(method, component, null);
        }

        /// <summary>An engine message with arguments, such as OnRenderImage(source, destination).</summary>
        internal static void Message(Component component, string message, params object[] args)
        {
            if (!(component is MonoBehaviour)) return;
            MethodInfo method = FindMethod(component.GetType(), message, args.Length);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        static object Invoke(MethodInfo method, object target, object value)
        {
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static bool SendMessage(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, 1);
            if (method == null) return false;
            Invoke(method, target, value);
            return true;
        }

        internal static object Call(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, 1);
            return method == null ? null : Invoke(method, target, value);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        static void RunDestroys()
        {
            var due = pendingDestroys.Where(p => p.Value <= Time.time).ToList();
            pendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (var pair in due)
                if (!pair.Key.destroyed) pair.Key.DestroyNow();
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeCall { owner = owner, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (call.owner.destroyed) { invokes.Remove(call); continue; }
                if (call.time > Time.time || !invokes.Contains(call)) continue;
                if (call.repeatRate > 0f) call.time += call.repeatRate;
                else invokes.Remove(call);
                Call(call.owner, call.methodName, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A coroutine starts here whatever the state of its owner, while Unity refuses to
            // start one on a behaviour whose object is inactive and logs an error.
            var coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)owner && which(c)) Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) Finish(c);
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested && !(yielded is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitingFor = yielded;
                c.waitFrame = Time.frameCount;
                if (yielded is WaitForSeconds seconds) c.resumeTime = Time.time + seconds.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object wait = c.waitingFor;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait is WaitForSeconds) return Time.time >= c.resumeTime;
            if (wait is Coroutine other) return other.done;
            if (wait is AsyncOperation operation) return operation.isDone;
            if (wait is CustomYieldInstruction custom) return Time.frameCount > c.waitFrame && !custom.keepWaiting;
            return Time.frameCount > c.waitFrame;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                // Here a coroutine stops only when its owner is destroyed, while Unity also stops
                // all coroutines of a behaviour whose object is deactivated.
                if (c.owner.destroyed) { Finish(c); continue; }
                if (Ready(c, endOfFrame)) Advance(c);
            }
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal int waitFrame;
        internal float resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }
}
