// Stand-in for the Unity engine's frame loop, done the plainest way that keeps the engine's order:
// Start, FixedUpdate, triggers, Update, coroutines, destroys, level loads. The host calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        private static List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;
        private static double clock, realClock;

        public static bool quit;
        public static string level;
        // Told the level's name when a load completes, so that the host can build that scene.
        public static Action<string> LevelLoaded;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wake;
        }

        // An object outside the scene: it never runs, and Instantiate copies it.
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static List<GameObject> Children(GameObject parent) { return objects.FindAll(o => ReferenceEquals(o.transform.parent, parent.transform)); }

        public static void Reset()
        {
            objects.Clear(); destroying.Clear(); loads.Clear(); routines.Clear(); touching.Clear();
            Input.touches.Clear(); Input.axes.Clear();
            frame = 0; clock = realClock = 0; quit = false; level = null; LevelLoaded = null;
            Time.time = Time.deltaTime = 0f; Time.timeScale = 1f;
        }

        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            realClock += dt;
            Time.time = (float)clock;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start", null); }
            // FixedUpdate runs exactly once a frame here, with the frame's own time step. Unity
            // runs it on its fixed time step, zero or more times a frame.
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Send(b, "FixedUpdate", null);
            Triggers();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Send(b, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy || (r.frame < frame && (r.body.Current is WaitForSecondsRealtime ? realClock : clock) >= r.wake && !Step(r)))
                    routines.Remove(r);
            foreach (Object o in destroying.ToArray())
                Remove(o);
            destroying.Clear();
            foreach (AsyncOperation load in loads.ToArray())
            {
                if (load.progress < 1f)
                {
                    // Every load here takes ten frames, with progress rising 0.1 a frame, whatever
                    // the scene; in Unity, progress follows the real loading work.
                    load.progress = Math.Min(1f, ++load.frames / 10f);
                    continue;
                }
                loads.Remove(load);
                foreach (GameObject o in objects.ToArray())
                    if (!Kept(o)) Remove(o);
                level = load.level;
                LevelLoaded?.Invoke(load.level);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r))
                routines.Add(r);
        }

        // Runs to the next yield; WaitForSeconds resumes after that much scaled time,
        // WaitForSecondsRealtime after that much unscaled time, anything else on the next frame.
        private static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Log(e, r.owner);
                return false;
            }
            r.frame = frame;
            r.wake = r.body.Current is WaitForSeconds w ? clock + w.seconds - 1e-4 : r.body.Current is WaitForSecondsRealtime v ? realClock + v.seconds - 1e-4 : 0;
            return true;
        }

        internal static List<SphereCollider> Colliders() { return Object.FindObjectsOfType<SphereCollider>().Where(c => c.enabled).ToList(); }

        // Spheres on layers that meet and that come to overlap get OnTriggerEnter, then
        // OnTriggerStay each frame, and OnTriggerExit when they part while both are still there.
        private static void Triggers()
        {
            // Any two overlapping enabled spheres on layers that meet get trigger messages here,
            // with no Rigidbody at all. In Unity, trigger messages need a Rigidbody on at least
            // one of the pair.
            var all = Colliders().Select(c => (c, at: c.transform.position)).OrderBy(p => p.at.z - p.c.size).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count && all[j].at.z - all[j].c.size <= all[i].at.z + all[i].c.size; j++)
                {
                    if (all[i].c.gameObject == all[j].c.gameObject || Physics.ignored.Contains((all[i].c.gameObject.layer, all[j].c.gameObject.layer)) || Vector3.Distance(all[i].at, all[j].at) > all[i].c.size + all[j].c.size)
                        continue;
                    foreach (var pair in new[] { (all[i].c, all[j].c), (all[j].c, all[i].c) })
                    {
                        now.Add(pair);
                        Message(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
                }
            foreach (var pair in touching)
                if (!now.Contains(pair) && Live(pair.Item1) && Live(pair.Item2))
                    Message(pair, "OnTriggerExit");
            touching = now;
        }

        private static void Message((Collider self, Collider other) pair, string name)
        {
            foreach (MonoBehaviour b in pair.self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(b, name, pair.other);
        }

        // Calls the method by name, public or not, with or without the Collider; one that returns
        // IEnumerator runs as a coroutine. An exception is logged and the frame goes on.
        private static void Send(MonoBehaviour b, string name, Collider other)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, flags, null, new[] { typeof(Collider) }, null) ?? type.GetMethod(name, flags, null, Type.EmptyTypes, null);
            if (m == null)
                return;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { other } : null) is IEnumerator routine)
                    StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, b);
            }
        }

        private static void Log(Exception e, MonoBehaviour b)
        {
            Console.Error.WriteLine(e.GetType().Name + " in " + b.GetType().Name + " (" + b.name + "): " + e.Message);
        }

        private static MonoBehaviour[] Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>(); }

        private static bool Live(Behaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        private static bool Live(Collider c) { return c.enabled && c.gameObject.activeInHierarchy; }

        public static bool Kept(GameObject o) { return o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject)); }

        private static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (GameObject child in Children(g))
                    Remove(child);
                objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
        }
    }
}
