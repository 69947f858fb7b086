// Stand-in for the Unity engine: the world the host runs — scene roots, messages, the frame loop, destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // awoken, in awake order
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        internal class Invocation { public MonoBehaviour target; public string method; public float due; }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The named instance method (public or not, declared anywhere below the engine classes) taking argc parameters.
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            return methods[key] = found;
        }

        // A message that throws is logged and the caller goes on, as in the engine.
        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            var m = FindMethod(mb.GetType(), message, 0);
            if (m == null) return;
            var r = Call(mb, m, null);
            // Any message that returns an IEnumerator is started as a coroutine here, while Unity
            // does this for Start but not for Awake, OnEnable or Update.
            if (r is System.Collections.IEnumerator e && mb.go.activeInHierarchy) mb.StartCoroutine(e); // IEnumerator Start()
        }

        // ---- active state ----
        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.go.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                Send(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.onEnabled && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.onEnabled = true;
                Send(mb, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Send(mb, "OnDisable");
        }

        // go has just become active in the scene: Awake/OnEnable for what is active below it.
        internal static void Activate(GameObject go)
        {
            foreach (var g in go.Walk().ToArray())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                    if (g.activeInHierarchy) AwakeAndEnable(mb);
        }

        // go has just become inactive: OnDisable below it, and its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (var g in go.Walk().ToArray())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (g.activeInHierarchy) continue;
                    Disable(mb);
                    mb.StopAllCoroutines();
                }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.enabledFlag) AwakeAndEnable(mb);
            else Disable(mb);
        }

        // ---- destroy ----
        internal static void MarkForDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    go.activeSelfFlag = false; // OnDisable below it first
                    Deactivate(go);
                }
                foreach (var g in go.Walk().ToArray())
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken) Send(mb, "OnDestroy");
                Transform t = go.transform;
                if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
                foreach (var g in go.Walk().ToArray())
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour m) Forget(m); }
                foreach (var g in go.Walk().ToArray()) g.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                    Forget(mb);
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Forget(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            behaviours.Remove(mb);
            invokes.RemoveAll(i => i.target == mb);
        }

        // ---- the frame ----
        internal static void RunFrame(float step)
        {
            Time.BeginFrame(step);
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && Live(mb)) { mb.started = true; Send(mb, "Start"); }
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Send(mb, "Update");
            foreach (var mb in behaviours.ToArray())
                foreach (var c in mb.routines.ToArray()) c.Step();
            RunInvokes();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Send(mb, "LateUpdate");
            EngineHost.RaiseFrameTick(Time.deltaTime, Time.unscaledDeltaTime);
            GUI.BeginFrame();
            foreach (var mb in behaviours.ToArray())
                if (Live(mb)) Send(mb, "OnGUI");
            GUI.EndFrame();
            EndOfFrame();
            SceneManagement.SceneManager.Update();
            Input.EndFrame();
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabledFlag && mb.go.activeInHierarchy;

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.time < i.due) continue;
                invokes.Remove(i);
                var m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError($"Trying to Invoke method: {i.target.GetType().Name}.{i.method} couldn't be called.");
                else Call(i.target, m, null);
            }
        }

        internal static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }

        // Every object goes, including those kept across scene loads.
        internal static void Clear()
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
        }
    }
}
