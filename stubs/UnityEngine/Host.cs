// A plain stand-in for the Unity engine, written from this project's calls; not Unity's code.
// The host's part, the stand-in's own: the scene's objects, one frame as Unity runs it (Awake and
// Start before the first Update, Update, coroutines, end-of-frame destroys and scene loads), held
// keys, trigger delivery, and what played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        /// <summary>Each sound and particle system played, with its pitch (0 for particles).</summary>
        public static readonly List<(Component Source, float Pitch)> Played = new List<(Component, float)>();
        /// <summary>Builds a scene by name, as loading its scene file would; set by the example.</summary>
        public static Action<string> BuildScene;
        public static string SceneName;
        public static bool QuitRequested;

        internal static HashSet<KeyCode> HeldBefore = new HashSet<KeyCode>();
        internal static string SceneToLoad;
        internal static readonly List<GameObject> Destroyed = new List<GameObject>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static int frame;
        static double gameTime, realTime;

        internal class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public double Due;
            public bool RealTime;
        }

        public static void Load(string sceneName)
        {
            Objects.Clear();
            Routines.Clear();
            Destroyed.Clear();
            SceneToLoad = null;
            SceneName = sceneName;
            BuildScene(sceneName);
            StartFresh();
        }

        /// <summary>Runs one frame; the action (a trigger, a click) comes after Start and before Update.</summary>
        public static void Frame(Action action = null)
        {
            frame++;
            gameTime += Time.deltaTime;
            realTime += 1.0 / 60.0;
            StartFresh();
            action?.Invoke();
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var routine in Routines.ToList())
            {
                if (Routines.Contains(routine) && frame > routine.Frame && (routine.RealTime ? realTime : gameTime) >= routine.Due
                    && Objects.Contains(routine.Owner.gameObject))
                {
                    Step(routine);
                }
            }
            foreach (var gone in Destroyed)
            {
                Objects.RemoveAll(o => IsUnder(o.transform, gone.transform));
            }
            Destroyed.Clear();
            HeldBefore = new HashSet<KeyCode>(Held);
            if (SceneToLoad != null)
            {
                Load(SceneToLoad);
            }
        }

        /// <summary>The other object's collider enters this object's trigger.</summary>
        public static void Touch(GameObject trigger, Collider other)
        {
            foreach (var behaviour in trigger.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, "OnTriggerEnter", other);
            }
        }

        /// <summary>Runs a coroutine up to its next yield and notes what it waits for.</summary>
        internal static void Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                Routines.Remove(routine);
                return;
            }
            routine.Frame = frame;
            routine.RealTime = routine.Body.Current is WaitForSecondsRealtime;
            routine.Due = routine.Body.Current switch
            {
                WaitForSeconds wait => gameTime + wait.seconds,
                WaitForSecondsRealtime wait => realTime + wait.seconds,
                _ => 0.0,
            };
        }

        /// <summary>Awake, then Start, of each behaviour on an active object that has not run yet.</summary>
        static void StartFresh()
        {
            var fresh = Behaviours().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
        }

        static List<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour behaviour, string message, params object[] arguments) =>
            behaviour.GetType().GetMethod(message, AnyMember)?.Invoke(behaviour, arguments);

        static bool IsUnder(Transform child, Transform root) => child == root || (child.parent != null && IsUnder(child.parent, root));
    }
}
