// Stand-in for the Unity engine: scenes, built in code by builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;

        // The running scene's content, in creation order.
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Collider2D> colliders = new List<Collider2D>();
        internal static List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        internal static List<Animator> animators = new List<Animator>();

        public static string ActiveScene { get; private set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Register(string name, Action build) { builders[name] = build; }

        // The load happens at the start of the next Host.Step().
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: no builder is registered for it");
                return;
            }

            // Drop the running scene without callbacks.
            Coroutine.StopAll();
            // Unity calls OnDisable and OnDestroy on the objects of a scene it unloads; this stub
            // only flags them as dropped and stops the coroutines.
            foreach (GameObject go in objects) go.dropped = true;
            objects = new List<GameObject>();
            colliders = new List<Collider2D>();
            bodies = new List<Rigidbody2D>();
            animators = new List<Animator>();
            Physics2D.Forget();

            ActiveScene = name;
            Host.Building = true;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Host.Report(e, "the builder of scene '" + name + "'");
            }
            finally
            {
                Host.Building = false;
            }
            Host.AwakeScene();
        }
    }
}
