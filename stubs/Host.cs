// Stand-in for the part of the Unity engine that runs a scene: it keeps the scene's objects, calls
// Start once on each component that has one, and runs the coroutines on its own clock, which moves
// only when Advance is called.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        public static double time;

        /// <summary>
        /// Begins an empty scene, its clock at 0.
        /// </summary>
        public static void Begin()
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            time = 0;
        }

        /// <summary>
        /// Calls Start once on each component of the scene that has one and has not started yet.
        /// </summary>
        public static void Start()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components.ToArray())
                {
                    MethodInfo start = component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (start != null && started.Add(component))
                    {
                        start.Invoke(component, null);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the clock on, resuming the coroutines that come due, in time order.
        /// </summary>
        public static void Advance(double seconds)
        {
            double end = time + seconds;
            while (true)
            {
                Routine next = null;
                foreach (Routine routine in routines)
                {
                    if (routine.due <= end && (next == null || routine.due < next.due))
                    {
                        next = routine;
                    }
                }
                if (next == null)
                {
                    break;
                }
                routines.Remove(next);
                time = next.due;
                Step(next);
            }
            time = end;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        private static void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.due = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
                routines.Add(routine);
            }
        }
    }
}
