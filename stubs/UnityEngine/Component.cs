// Stand-in for the game engine (UnityEngine): Component, Behaviour and MonoBehaviour, with the
// message calls (Awake, OnEnable, Start, OnDisable, OnDestroy), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        [NonSerialized] internal bool awoken;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner?.transform; } }

        public override string name
        {
            get { return (object)owner != null ? owner.name : base.name; }
            set { if ((object)owner != null) owner.name = value; else base.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }

        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return owner.GetComponentsInChildren(type, includeInactive); }

        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return owner.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            owner.BroadcastMessage(methodName, parameter, options);
        }

        /// <summary>The object became active in the hierarchy (or the component was added to an active one).</summary>
        internal virtual void OnBecameActive()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.Message(this, "Awake");
            }
        }

        internal virtual void OnBecameInactive() { }

        /// <summary>Destroying the component alone: disabled first, then OnDestroy, then gone.</summary>
        internal override void DestroyNow()
        {
            if (destroyed || (object)owner == null) { destroyed = true; return; }
            if (this is Transform) throw new InvalidOperationException("Can't destroy Transform component of '" + owner.name + "'.");
            if (owner.activeInHierarchy) OnBecameInactive();
            Release();
            owner.components.Remove(this);
        }

        internal virtual void Release()
        {
            if (awoken) EngineLoop.Message(this, "OnDestroy");
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool isEnabled = true;
        [NonSerialized] internal bool enabledCalled;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (destroyed || (object)owner == null || !owner.activeInHierarchy) return;
                if (value) CallOnEnable();
                else CallOnDisable();
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && !destroyed && (object)owner != null && owner.activeInHierarchy && enabledCalled; } }

        internal override void OnBecameActive()
        {
            base.OnBecameActive();
            if (isEnabled && !destroyed && owner.activeInHierarchy) CallOnEnable();
        }

        internal override void OnBecameInactive()
        {
            if (isEnabled) CallOnDisable();
        }

        void CallOnEnable()
        {
            if (enabledCalled) return;
            enabledCalled = true;
            EngineLoop.Enabled(this);
            EngineLoop.Message(this, "OnEnable");
        }

        void CallOnDisable()
        {
            if (!enabledCalled) return;
            enabledCalled = false;
            EngineLoop.Message(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public bool useGUILayout { get; set; } = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if ((object)owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = EngineLoop.Call(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if ((object)owner == null || !owner.activeInHierarchy) return null;
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, c => c.Runs(routine)); }

        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutines(this, c => c == routine); }

        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.methodName == methodName); }

        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }

        public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }

        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }

        internal override void OnBecameInactive()
        {
            base.OnBecameInactive();
            EngineLoop.StopCoroutines(this, c => true);
        }

        internal override void Release()
        {
            EngineLoop.StopCoroutines(this, c => true);
            EngineLoop.CancelInvoke(this, null);
            base.Release();
        }
    }
}
