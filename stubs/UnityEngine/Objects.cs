// Stand-in of the Unity engine (not Unity's code): objects, components and transforms, written from
// what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // A copy of the object and its components (field values copied), active, at that place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Children are not copied and fields that point at the original's components keep
            // pointing there, unlike Unity, which clones the whole hierarchy and redirects those
            // references to the copies.
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                    script.awoken = script.started = false;
                copy.components.Add(clone);
            }
            foreach (MonoBehaviour script in copy.GetComponents<MonoBehaviour>())
                Engine.Awake(script);
            return copy;
        }

        public static void Destroy(GameObject target) => Engine.destroyed.Add(target);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Outside a load Awake runs at once even on an inactive object; Unity calls Awake on
            // AddComponent only when the object is active.
            if (component is MonoBehaviour script && !Engine.loading)
                Engine.Awake(script);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Where(child => child.gameObject.activeInHierarchy)
                .Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag no object has gives an empty array here, while Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // The engine calls Awake, Start, Update and the messages by name, as Unity does.
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    // Position and angle about z, kept relative to the parent.
    public class Transform : Component
    {
        Vector3 local;
        float angle;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        float worldAngle => angle + (parent?.worldAngle ?? 0);

        public Vector3 position
        {
            get => parent == null ? local : parent.position + Turn(local, parent.worldAngle);
            set => local = parent == null ? value : Turn(value - parent.position, -parent.worldAngle);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, worldAngle);
            set => angle = value.angle - (parent?.worldAngle ?? 0);
        }

        // Setting it turns the object so that its x axis points that way.
        public Vector3 right
        {
            get => Turn(new Vector3(1, 0, 0), worldAngle);
            set => rotation = Quaternion.Euler(0, 0, System.MathF.Atan2(value.y, value.x) * 180 / System.MathF.PI);
        }

        public void Rotate(Vector3 eulerAngles) => angle += eulerAngles.z;

        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        // The child keeps its place and angle in the world.
        public void SetParent(Transform newParent)
        {
            Vector3 keptPosition = position;
            Quaternion keptRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = keptPosition;
            rotation = keptRotation;
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float radians = degrees * System.MathF.PI / 180, cos = System.MathF.Cos(radians), sin = System.MathF.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }
}
