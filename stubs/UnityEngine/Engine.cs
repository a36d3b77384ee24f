// Stand-in for the Unity engine: the host's side of it. The host (example/, or a test) registers a builder
// for each scene, loads the first one and runs frames of 0.02 s; this runs the scripts' messages,
// coroutines, physics and scene loads in Unity's order. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene = "";
        public static bool quit;
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Rutina> rutinas = new List<Rutina>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<string> errors = new HashSet<string>();
        internal static string pending;
        static bool stepping;

        class Rutina
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float wait;
            public bool fresh;
        }

        public static void Scene(string name, Action build) { scenes[name] = build; }

        /// <summary>Prefabs are objects the scene does not hold: Find does not see them and the loop does not run them.</summary>
        public static GameObject Prefab(GameObject root)
        {
            RemoveTree(root);
            return root;
        }

        /// <summary>An empty world, as before the first scene.</summary>
        public static void Reset()
        {
            objects.Clear(); destroying.Clear(); rutinas.Clear(); touching.Clear(); scenes.Clear(); errors.Clear();
            scene = ""; pending = null; quit = false;
            Time.timeScale = 1; Time.deltaTime = frame;
            Input.Reset();
        }

        public static void Load(string name)
        {
            foreach (GameObject o in objects.ToArray())
            {
                Transform root = o.transform;
                while (root.parent != null) root = root.parent;
                if (!root.gameObject.kept) Remove(o);
            }
            scene = name;
            Debug.Log("[scene " + name + "]");
            scenes[name]();
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnLevelWasLoaded");
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame) && !quit; i++) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = frame * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
            {
                // Only Start is sent on a script's first active frame. Unity also calls Awake and
                // OnEnable before Start, and this loop sends neither.
                if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Behaviours()) if (b.started && b.enabled) Send(b, "FixedUpdate");
                Physics();
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.enabled) Send(b, "Update");
            stepping = true;
            foreach (Rutina r in rutinas.ToArray())
            {
                if (!rutinas.Contains(r)) continue;
                if (r.fresh) { r.fresh = false; continue; }
                r.wait -= Time.deltaTime;
                if (r.wait <= 0.0001f) Step(r);
            }
            stepping = false;
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.enabled) Send(b, "LateUpdate");
            foreach (GameObject o in destroying.ToArray()) RemoveTree(o);
            destroying.Clear();
            Input.EndFrame();
            if (pending != null) { string next = pending; pending = null; Load(next); }
        }

        static void RemoveTree(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) Remove(t.gameObject);
        }

        static void Remove(GameObject o)
        {
            o.live = false;
            objects.Remove(o);
            rutinas.RemoveAll(r => r.owner.gameObject == o);
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.Where(o => o.live && o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // Started before this frame's coroutines run, it waits from the next frame on.
            var r = new Rutina { owner = owner, routine = routine, fresh = !stepping };
            rutinas.Add(r);
            Step(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner) { rutinas.RemoveAll(r => r.owner == owner); }

        static void Step(Rutina r)
        {
            if (!r.owner.gameObject.live || !r.owner.gameObject.activeInHierarchy) { rutinas.Remove(r); return; }
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Report(e, r.owner, "coroutine"); more = false; }
            if (!more) { rutinas.Remove(r); return; }
            // Any yielded value other than WaitForSeconds resumes the coroutine next frame. Unity,
            // given a yielded coroutine, waits for that coroutine to finish instead.
            r.wait = r.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException, target, message); }
        }

        // Like Unity's console with Collapse on: an error from a script is shown once, and the game goes on.
        static void Report(Exception e, Component where, string message)
        {
            string line = e.GetType().Name + ": " + e.Message + " (" + where.GetType().Name + "." + message + " on " + where.name + ")";
            if (errors.Add(line)) Console.WriteLine(line);
        }

        static void Physics()
        {
            float dt = frame;
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray())
            {
                Rigidbody rb = o.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic)
                {
                    rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
                    rb.angularVelocity = rb.angularVelocity * (1f / (1f + rb.angularDrag * dt));
                    // Bodies keep their velocity here with no gravity, whereas a Unity Rigidbody
                    // falls under gravity unless useGravity is turned off.
                    o.transform.position += rb.velocity * dt;
                    float turn = rb.angularVelocity.magnitude * dt;
                    if (turn > 0) o.transform.rotation = Quaternion.AngleAxis(turn * 57.29578f, rb.angularVelocity) * o.transform.rotation;
                }
                UnityEngine.AI.NavMeshAgent agent = o.GetComponent<UnityEngine.AI.NavMeshAgent>();
                if (agent != null && agent.enabled && agent.hasDestination)
                {
                    Vector3 way = agent.destination - o.transform.position;
                    if (way.magnitude > 0.01f) o.transform.rotation = Quaternion.LookRotation(way);
                    o.transform.position += way.magnitude <= agent.speed * dt ? way : way.normalized * agent.speed * dt;
                }
            }
            Collider[] all = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
            touching.RemoveWhere(p => !p.Item1.gameObject.live || !p.Item2.gameObject.live);
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    bool overlap = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
                    // Colliders are compared as spheres of their radius, and a trigger pair gets
                    // messages with no Rigidbody on either side. Unity tests the real shapes and
                    // needs a Rigidbody on one of the two. Overlapping non-triggers neither push
                    // apart nor get OnCollisionEnter.
                    if (overlap && (a.isTrigger || b.isTrigger) && touching.Add((a, b))) Touch(a, b, "OnTriggerEnter");
                    else if (!overlap && touching.Remove((a, b))) Touch(a, b, "OnTriggerExit");
                }
            }
        }

        static void Touch(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>()) if (a.gameObject.live) Send(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>()) if (b.gameObject.live) Send(m, message, a);
        }
    }
}
