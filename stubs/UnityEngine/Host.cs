// Stand-in for the Unity engine: the frame loop and the lifecycle calls (Awake, OnEnable, Start, Update, ...).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly TimeSpan FrameTime = TimeSpan.FromSeconds(1.0 / 60.0);
        private static readonly Stopwatch clock = new Stopwatch();

        internal static int Frame;     // number of the current step
        internal static bool Building; // a scene builder is running: Awake and OnEnable wait until it returns

        // Runs one frame.
        public static void Step()
        {
            clock.Restart();
            Frame++;
            SceneManager.LoadPending();

            Time.deltaTime = 1f / 60f * Time.timeScale;
            Time.time += Time.deltaTime;

            List<GameObject> objects = SceneManager.objects;
            int count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                List<Component> components = objects[i].components;
                int n = components.Count;
                for (int j = 0; j < n; j++)
                {
                    if (components[j] is Behaviour b && b.live && !b.started)
                    {
                        b.started = true;
                        Call(b, Lifecycle.Of(b).Start);
                    }
                }
            }

            count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                List<Component> components = objects[i].components;
                int n = components.Count;
                for (int j = 0; j < n; j++)
                {
                    if (components[j] is Behaviour b && b.live && b.started) Call(b, Lifecycle.Of(b).Update);
                }
            }

            Coroutine.ResumeDue();
            Animator.StepAll();
            Physics2D.Step();
            Input.KeysUp.Clear();

            // Real-time pacing: at least 1/60 s per step, without catching up on late steps.
            TimeSpan left = FrameTime - clock.Elapsed;
            if (left > TimeSpan.Zero) Thread.Sleep(left);
            while (clock.Elapsed < FrameTime) Thread.SpinWait(20);
        }

        internal static void Report(Exception e, string where)
        {
            Console.Error.WriteLine("Exception in " + where + ": " + e);
        }

        internal static void Call(Behaviour target, MethodInfo method, params object[] args)
        {
            if (method == null) return;
            try
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e, method.Name + " of " + target.GetType().Name + " on '" + target.name + "'");
            }
        }

        // Brings a behaviour's callbacks in line with its state: Awake once the object is in the
        // hierarchy, then OnEnable / OnDisable as it becomes or stops being active and enabled.
        internal static void Sync(Behaviour b)
        {
            GameObject go = b.gameObject;
            if (Building || go.dropped) return;
            if (go.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Call(b, Lifecycle.Of(b).Awake);
            }
            bool shouldBeLive = b.awoken && b.enabled && go.activeInHierarchy;
            if (shouldBeLive && !b.live)
            {
                b.live = true;
                Call(b, Lifecycle.Of(b).OnEnable);
            }
            else if (!shouldBeLive && b.live)
            {
                b.live = false;
                Call(b, Lifecycle.Of(b).OnDisable);
            }
        }

        // After SetActive or a new parent: stops the coroutines of objects that left the hierarchy,
        // then calls Awake / OnEnable / OnDisable on the object and its descendants, parents first.
        internal static void HierarchyChanged(GameObject go, bool wasInHierarchy)
        {
            if (go.activeInHierarchy == wasInHierarchy) return;
            if (wasInHierarchy) Coroutine.StopInactive();
            SyncTree(go.transform);
        }

        private static void SyncTree(Transform t)
        {
            GameObject go = t.gameObject;
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b) Sync(b);
            }
            foreach (Transform child in t.children.ToArray()) SyncTree(child);
        }

        // A component added to an object of the running scene.
        internal static void Added(Component c)
        {
            if (c.gameObject.dropped) return;
            if (c is Collider2D collider) SceneManager.colliders.Add(collider);
            else if (c is Rigidbody2D body) SceneManager.bodies.Add(body);
            else if (c is Animator animator) SceneManager.animators.Add(animator);
            if (c is Behaviour b) Sync(b);
        }

        // After a scene builder returns: Awake then OnEnable for each behaviour of each active
        // object, objects in creation order, behaviours in the order added.
        internal static void AwakeScene()
        {
            List<GameObject> objects = SceneManager.objects;
            for (int i = 0; i < objects.Count; i++)
            {
                List<Component> components = objects[i].components;
                for (int j = 0; j < components.Count; j++)
                {
                    if (components[j] is Behaviour b) Sync(b);
                }
            }
        }

        // The lifecycle methods a type declares (private or public, on it or a base type), found once per type.
        internal sealed class Lifecycle
        {
            private static readonly Dictionary<Type, Lifecycle> cache = new Dictionary<Type, Lifecycle>();

            public MethodInfo Awake, OnEnable, OnDisable, Start, Update, OnTriggerEnter2D;

            public static Lifecycle Of(Behaviour b)
            {
                Type type = b.GetType();
                if (!cache.TryGetValue(type, out Lifecycle found))
                {
                    found = new Lifecycle
                    {
                        Awake = Find(type, "Awake", Type.EmptyTypes),
                        OnEnable = Find(type, "OnEnable", Type.EmptyTypes),
                        OnDisable = Find(type, "OnDisable", Type.EmptyTypes),
                        Start = Find(type, "Start", Type.EmptyTypes),
                        Update = Find(type, "Update", Type.EmptyTypes),
                        OnTriggerEnter2D = Find(type, "OnTriggerEnter2D", new[] { typeof(Collider2D) }),
                    };
                    cache[type] = found;
                }
                return found;
            }

            private static MethodInfo Find(Type type, string name, Type[] parameters)
            {
                for (Type t = type; t != null; t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                    if (m != null) return m;
                }
                return null;
            }
        }
    }
}
