// Stand-in for the game engine (UnityEngine.Events): events that UI components raise; each keeps
// its listeners and calls them in the order they were added. A UnityEvent also keeps the calls that
// a prefab sets (persistent calls: an object and the name of its method, from a view's line), calls
// them before the listeners, and is copied by Instantiate with those calls alone, their objects
// pointed at their copies.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();
        readonly List<KeyValuePair<Object, string>> persistentCalls = new List<KeyValuePair<Object, string>>();

        protected void Add(Delegate listener) { listeners.Add(listener); }

        protected void Remove(Delegate listener) { listeners.Remove(listener); }

        protected Delegate[] Listeners { get { return listeners.ToArray(); } }

        internal void AddPersistentCall(Object target, string methodName)
        {
            persistentCalls.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        /// <summary>The persistent calls whose object still stands, as delegates of the given type, then the listeners.</summary>
        protected Delegate[] Calls(Type delegateType)
        {
            var calls = new List<Delegate>();
            foreach (KeyValuePair<Object, string> call in persistentCalls)
                if (call.Key != null) calls.Add(Delegate.CreateDelegate(delegateType, call.Key, call.Value));
            calls.AddRange(listeners);
            return calls.ToArray();
        }

        /// <summary>Instantiate's copy: a new event with the persistent calls alone, aimed at the copied objects.</summary>
        internal UnityEventBase CopyPersistentCalls(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (KeyValuePair<Object, string> call in persistentCalls)
                copy.AddPersistentCall(map.TryGetValue(call.Key, out Object mapped) ? mapped : call.Key, call.Value);
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction call in Calls(typeof(UnityAction))) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Listeners) call(arg0);
        }
    }
}
