// Part of the Unity engine stand-in: the frame loop that the host runs, with coroutines and deferred destruction.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
        static int frame;

        /// <summary>One frame of 1/60 s: Awake, Start, Update, coroutines, layout, then destruction and scene loads.</summary>
        public static void Step()
        {
            frame++;
            Time.Advance();
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
            {
                // Awake waits for the next Step here, while Unity calls it as soon as an active
                // object is created or loaded.
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Send(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.frame < frame && Time.now >= r.until - 1e-6)
                {
                    Advance(r);
                }
            }
            routines.RemoveAll(r => r.done);
            foreach (GridLayoutGroup group in all.OfType<GridLayoutGroup>())
            {
                if (group.isActiveAndEnabled)
                {
                    group.CalculateLayoutInputHorizontal();
                }
            }
            Input.down = KeyCode.None;
            foreach ((GameObject obj, double due) d in doomed.ToArray())
            {
                if (Time.now >= d.due - 1e-6)
                {
                    doomed.Remove(d);
                    Kill(d.obj);
                }
            }
            SceneManager.Apply();
        }

        /// <summary>The loaded scene's objects, depth first; inactive ones and their children only when asked.</summary>
        public static IEnumerable<GameObject> Objects(bool includeInactive)
        {
            return Walk(SceneManager.GetActiveScene().roots, includeInactive);
        }

        static IEnumerable<GameObject> Walk(List<Transform> level, bool includeInactive)
        {
            foreach (Transform t in level.ToArray())
            {
                if (includeInactive || t.gameObject.activeSelf)
                {
                    yield return t.gameObject;
                    foreach (GameObject child in Walk(t.children, includeInactive))
                    {
                        yield return child;
                    }
                }
            }
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            return Objects(false).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Calls the script's own method of that name, public or not, if it has one.</summary>
        internal static void Send(MonoBehaviour b, string method)
        {
            if (!messages.TryGetValue((b.GetType(), method), out MethodInfo m))
            {
                m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(b.GetType(), method)] = m;
            }
            // An exception thrown by a script escapes here and ends the Step, while Unity logs it
            // and goes on with the other scripts.
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        internal static void StopRoutines(System.Predicate<Routine> match)
        {
            foreach (Routine r in routines.FindAll(match))
            {
                r.done = true;
            }
        }

        static void Advance(Routine r)
        {
            r.frame = frame;
            r.done = true;
            if (r.body.MoveNext())
            {
                r.done = false;
                WaitForSeconds wait = r.body.Current as WaitForSeconds;
                r.until = wait == null ? 0 : Time.now + wait.seconds;
            }
        }

        internal static void Destroy(GameObject obj, float t)
        {
            doomed.Add((obj, Time.now + t));
        }

        /// <summary>Takes the object and its children out of the scene and ends their coroutines.</summary>
        internal static void Kill(GameObject obj)
        {
            // This stub sends no OnDisable or OnDestroy to the removed scripts, though Unity sends
            // both when it destroys an object.
            obj.transform.Siblings().Remove(obj.transform);
            StopRoutines(r => r.owner.gameObject == obj);
            foreach (Transform child in obj.transform.children.ToArray())
            {
                Kill(child.gameObject);
            }
        }
    }
}
