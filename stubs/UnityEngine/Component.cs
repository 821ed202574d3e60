// Stand-in for the game engine (UnityEngine): Component, Behaviour and MonoBehaviour, with the
// message calls (Awake, OnEnable, Start, OnDisable, OnDestroy), coroutines and InvokeRepeating.
using System;
using System.Collections;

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

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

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
            // Destroying a Transform throws here. Unity instead logs this message as an error and
            // leaves the component in place.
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

        /// <summary>The engine's own per-frame work of a component, after Update (a nav agent moves).</summary>
        internal virtual void EngineUpdate() { }

        /// <summary>The engine's own work after LateUpdate (a camera renders).</summary>
        internal virtual void EngineRender() { }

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

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if ((object)owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, c => c.Runs(routine)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }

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
