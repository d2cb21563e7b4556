// Stand-in of the Unity engine (not Unity's code), the one class only the host uses: it holds the
// scenes by build index, starts at an index and plays one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The host's scene builders, by build index.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        // Every object in play and the templates, in creation order.
        public static readonly List<GameObject> objects = new List<GameObject>();

        // Set by Application.Quit; the host's loop ends.
        public static bool quit;

        internal static bool loading;
        internal static int activeScene, nextScene = -1;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Clears everything and loads that scene.
        public static void Start(int index)
        {
            objects.Clear();
            destroyed.Clear();
            Input.held.Clear();
            Input.mouse = false;
            Time.timeScale = 1;
            quit = false;
            nextScene = -1;
            Load(index);
        }

        // One frame with these keys held and the left mouse button down or not.
        public static void Frame(IEnumerable<KeyCode> keys = null, bool mouse = false)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys ?? Enumerable.Empty<KeyCode>());
            Input.mouseBefore = Input.mouse;
            Input.mouse = mouse;

            Starts();
            Each<Rigidbody2D>(body => body.Step());
            Collide();
            Each<MonoBehaviour>(script =>
            {
                if (script.started && script.enabled)
                    Call(script, "Update");
            });
            Each<Animator>(animator =>
            {
                if (animator.enabled)
                    animator.Step();
            });

            Sweep();
            if (nextScene >= 0)
            {
                int index = nextScene;
                nextScene = -1;
                Load(index);
            }
        }

        // Start for the scripts that have not had it, before their first Update.
        static void Starts() => Each<MonoBehaviour>(script =>
        {
            if (script.started || !script.enabled)
                return;
            if (!script.awoken)
                Awake(script);
            script.started = true;
            Call(script, "Start");
        });

        internal static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            Call(script, "Awake");
        }

        // Calls that method, if it has it, on each script of the object.
        internal static void Send(GameObject target, string method, params object[] args)
        {
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
                Call(script, method, args);
        }

        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Components of active objects, in creation order; each is skipped if its object has gone
        // inactive by its turn.
        static void Each<T>(Action<T> act) where T : Component
        {
            foreach (T component in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList())
                if (component.gameObject.activeInHierarchy)
                    act(component);
        }

        // Enabled colliders, one at least with a body, that overlap now and did not last frame.
        static void Collide()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            Each<Collider2D>(collider => { if (collider.enabled) colliders.Add(collider); });
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 gap = a.transform.position - b.transform.position;
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && gap.x * gap.x + gap.y * gap.y < 4 * Collider2D.radius * Collider2D.radius)
                        now.Add((a, b));
                }
            List<(Collider2D, Collider2D)> entered = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }

        static void Sweep()
        {
            foreach (GameObject gone in destroyed)
                Remove(gone);
            destroyed.Clear();
        }

        static void Remove(GameObject gone)
        {
            objects.Remove(gone);
            foreach (Transform child in gone.transform.children.ToList())
                Remove(child.gameObject);
        }

        static bool Kept(GameObject o) => o.transform.parent == null ? o.kept : Kept(o.transform.parent.gameObject);

        // Every object not kept goes, the host builds the scene, then Awake runs in creation order,
        // then Start, so that the scene is ready before the next command.
        static void Load(int index)
        {
            if (!scenes.TryGetValue(index, out Action build))
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded: the host has no such scene");
                return;
            }
            objects.RemoveAll(o => !Kept(o));
            touching.Clear();
            activeScene = index;
            int first = objects.Count;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject o in objects.Skip(first).Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                    Awake(script);
            Sweep();
            Starts();
        }
    }
}
