// Stand-in for the Unity engine: the host side. The program that plays the game (the example, the
// tests) builds the objects of a scene, says which keys are held and runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Unity's names of the keys held in the next frame ("a", "left shift", "space").</summary>
        public static readonly HashSet<string> Keys = new HashSet<string>();
        /// <summary>The layer names that LayerMask.NameToLayer reads.</summary>
        public static readonly Dictionary<string, int> Layers = new Dictionary<string, int>();
        /// <summary>What builds the objects of each scene, by build index.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        /// <summary>Each clip played by AudioSource.PlayClipAtPoint.</summary>
        public static readonly List<AudioClip> Played = new List<AudioClip>();
        /// <summary>Each scene loaded, by build index.</summary>
        public static readonly List<int> Loaded = new List<int>();
        public static bool QuitRequested;
        public static int FrameCount;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static HashSet<string> keysBefore = new HashSet<string>();
        internal static int activeScene;
        internal static int? sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Forgets every object and all the engine's state.</summary>
        public static void Reset()
        {
            Unload();
            destroyed.Clear(); Keys.Clear(); keysBefore.Clear(); Layers.Clear(); Scenes.Clear(); Played.Clear(); Loaded.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            FrameCount = 0; activeScene = 0; sceneToLoad = null; QuitRequested = false;
            EventSystems.EventSystem.current = null;
        }

        /// <summary>
        /// One frame: Awake of new components, Start, FixedUpdate, the physics step and its messages,
        /// Update, coroutines, animation events, end-of-frame coroutines, destruction, scene load.
        /// </summary>
        public static void Frame()
        {
            FrameCount++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Component c in Live()) if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            foreach (Component c in Live()) if (!c.started && Enabled(c)) { c.started = true; Call(c, "Start"); }
            foreach (Component c in Live()) if (c.started && Enabled(c)) Call(c, "FixedUpdate");
            Physics2D.Step();
            foreach (Component c in Live()) if (c.started && Enabled(c)) Call(c, "Update");
            foreach (Coroutine r in routines.ToList())
                if (!r.endOfFrame && r.frame < FrameCount && r.until <= Time.time) Resume(r);
            foreach (Animator a in Live().OfType<Animator>()) a.Advance(Time.deltaTime);
            foreach (Coroutine r in routines.ToList()) if (r.endOfFrame) Resume(r);
            foreach (GameObject o in objects.ToList())
                for (Transform t = o.transform; t != null; t = t.parent)
                    if (destroyed.Contains(t.gameObject)) { o.gone = true; objects.Remove(o); }
            destroyed.Clear();
            routines.RemoveAll(r => r.owner.gameObject.gone);
            keysBefore = new HashSet<string>(Keys);
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                Unload();
                activeScene = index;
                Loaded.Add(index);
                if (Scenes.TryGetValue(index, out Action build)) build();
            }
        }

        /// <summary>Every object of the scene goes, with its coroutines and contacts.</summary>
        static void Unload()
        {
            foreach (GameObject o in objects) o.gone = true;
            objects.Clear(); routines.Clear(); Physics2D.contacts.Clear();
        }

        static List<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

        static void Call(Component c, string method)
        {
            if (!c.gameObject.activeInHierarchy) return;
            foreach (MethodInfo m in Methods(c.GetType(), method).Where(m => m.GetParameters().Length == 0).Take(1))
                Invoke(m, c, null);
        }

        /// <summary>Sends a message by name to every script of the object, disabled ones too.</summary>
        internal static void Send(GameObject target, string method, object argument)
        {
            if (target.gone || !target.activeInHierarchy) return;
            foreach (Component c in target.components.ToList())
            {
                MethodInfo m = Methods(c.GetType(), method).FirstOrDefault();
                if (m != null) Invoke(m, c, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        static void Invoke(MethodInfo m, object target, object[] arguments)
        {
            try { m.Invoke(target, arguments); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Resume(r);
            return r;
        }

        static void Resume(Coroutine r)
        {
            if (!routines.Contains(r)) return;
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = FrameCount;
            r.until = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            r.endOfFrame = r.routine.Current is WaitForEndOfFrame;
        }
    }
}
