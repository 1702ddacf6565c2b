// Stand-in for the Unity engine (UnityEngine): a plain scene of objects and components with
// Unity's life cycle, translation-only transforms, orthographic cameras, box colliders with ray
// and sphere tests, input, resources, audio and the call to the hosting page. No rendering and no
// physics beyond the ray and sphere tests. Host.cs holds the part that plays the engine's loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = string.Empty;
        /// <summary>Set by Destroy; the object leaves the scene at the end of the frame.</summary>
        internal bool dying;
        internal bool destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o)
        {
            if (!o || o.dying)
                return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                foreach (GameObject each in go.Hierarchy())
                {
                    each.dying = true;
                    foreach (Component c in each.components)
                        c.dying = true;
                }
            }
            o.dying = true;
            Host.dead.Add(o);
        }

        /// <summary>
        /// Only a GameObject can be cloned here, since any other Object fails the cast. Unity can
        /// also clone a component: it copies the whole GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            return Instantiate(original, source.transform.position, source.transform.rotation);
        }

        /// <summary>
        /// Clones a GameObject with its children and components into the scene. Field values are
        /// copied, and references inside the cloned hierarchy point at the clones, as in Unity.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy((GameObject)original, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            List<Component> added = new List<Component>();
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component source = pair.Key as Component;
                if (source == null || source is Transform)
                    continue;
                for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Every instance field is copied, private and unmarked ones too, while Unity
                    // copies only serialized fields. A List or other collection stays shared
                    // between the original and the clone, where Unity gives the clone its own.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(source);
                        Object reference = value as Object;
                        if (!ReferenceEquals(reference, null) && map.ContainsKey(reference))
                            value = map[reference];
                        else if (value is System.Array)
                            value = ((System.Array)value).Clone();
                        f.SetValue(pair.Value, value);
                    }
                }
                added.Add((Component)pair.Value);
            }
            foreach (Component c in added)
                Host.Awake(c);
            return clone;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                    map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject copy = CloneHierarchy(child.gameObject, map);
                copy.transform.parent = go.transform;
                copy.transform.localPosition = child.localPosition;
            }
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>A prefab: an asset outside the scene, see Host.MakePrefab.</summary>
        internal bool asset;
        readonly Transform m_transform;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            m_transform = (Transform)Attach(new Transform());
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (!asset)
                Host.components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (Transform child in m_transform.children.ToArray())
                foreach (GameObject each in child.gameObject.Hierarchy())
                    yield return each;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Attach(Activator.CreateInstance<T>());
            Host.Awake(c);
            return c;
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => !c.dying && c.GetType().Name == type);
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.dying).ToArray();
        }

        /// <summary>
        /// The first live scene object with exactly this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => !o.dying && o.name == name);
        }

        /// <summary>
        /// Calls the named method, public or private, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped without a word, whereas Unity by default
            // logs an error when nothing receives the message.
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Host.Method(c.GetType(), methodName);
                if (m != null && !c.dying)
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>
        /// Only the getter is overridden, so setting a component's name stores it on the component
        /// and leaves the GameObject's name unchanged, unlike Unity, where it renames the
        /// GameObject.
        /// </summary>
        public override string name
        {
            get { return gameObject.name; }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Translation only: the world position is the parent's world position plus the local one.
    /// </summary>
    public sealed class Transform : Component
    {
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; }

        public Vector3 position
        {
            get { return ReferenceEquals(m_parent, null) ? localPosition : m_parent.position + localPosition; }
            set { localPosition = ReferenceEquals(m_parent, null) ? value : value - m_parent.position; }
        }

        /// <summary>
        /// A new parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 world = position;
                if (!ReferenceEquals(m_parent, null))
                    m_parent.children.Remove(this);
                m_parent = value;
                if (!ReferenceEquals(value, null))
                    value.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Looks only at direct children with exactly this name, whereas Unity's Transform.Find
        /// also follows a path such as a/b.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(c => c.name == name);
        }
    }

    /// <summary>
    /// Orthographic and looking along +z: centred on its transform, orthographicSize is half its
    /// height in world units and its width follows the screen's aspect.
    /// </summary>
    public sealed class Camera : Component
    {
        /// <summary>
        /// Holds whatever was assigned and can be set, whereas Unity's is read-only and finds the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; set; }

        public float orthographicSize = 5;

        float halfWidth
        {
            get { return orthographicSize * Screen.width / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / halfWidth + 1) * Screen.width / 2, ((p.y - c.y) / orthographicSize + 1) * Screen.height / 2, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            // The ray starts at the camera's own depth, whereas Unity starts it on the camera's
            // near clip plane.
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }

    public class Collider : Component
    {
        internal virtual Vector3 halfSize
        {
            get { return Vector3.zero; }
        }

        /// <summary>
        /// The distance along the ray to the collider's box, or -1 when the ray misses it or
        /// starts inside it.
        /// </summary>
        internal float Distance(Ray ray)
        {
            Vector3 c = transform.position, h = halfSize;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { c.x - h.x, c.y - h.y, c.z - h.z }, max = { c.x + h.x, c.y + h.y, c.z + h.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (!(o[i] >= min[i] && o[i] <= max[i]))
                        return -1;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }

        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            float distance = Distance(ray);
            hit = new RaycastHit { collider = this, distance = distance };
            return distance >= 0 && distance <= maxDistance;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 halfSize
        {
            get { return size * 0.5f; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest live collider in the scene that the ray meets within the distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            bool found = false;
            foreach (Collider c in Host.Live<Collider>())
            {
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hit.distance))
                {
                    hit = h;
                    found = true;
                }
            }
            return found;
        }

        public static bool CheckSphere(Vector3 position, float radius)
        {
            foreach (Collider c in Host.Live<Collider>())
            {
                Vector3 p = c.transform.position, h = c.halfSize;
                float dx = Math.Max(Math.Abs(position.x - p.x) - h.x, 0), dy = Math.Max(Math.Abs(position.y - p.y) - h.y, 0), dz = Math.Max(Math.Abs(position.z - p.z) - h.z, 0);
                if (dx * dx + dy * dy + dz * dz <= radius * radius)
                    return true;
            }
            return false;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The audio device: Play records what was played, for the host to read.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        public void Play()
        {
            // A null clip throws here on clip.name, while Unity's Play just plays nothing.
            Host.sounds.Add(clip.name + " volume " + volume + " pitch " + pitch + " at " + transform.position);
        }
    }

    /// <summary>
    /// Loads from the Resources folder beside the build: a TextAsset from .xml or .txt, an
    /// AudioClip from .wav.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string extension in new[] { ".xml", ".txt" })
                {
                    if (File.Exists(file + extension))
                        return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + extension) };
                }
            }
            if (type.IsAssignableFrom(typeof(AudioClip)) && File.Exists(file + ".wav"))
                return new AudioClip { name = Path.GetFileName(path) };
            return null;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Calls a function of the page that hosts the player; the host reads the calls.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
            Host.pageCalls.Add(new KeyValuePair<string, object[]>(functionName, args));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message is logged as an empty line, where Unity writes Null.
            Host.log.Add("" + message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and writable, whereas Unity reads them from the actual window and
        /// lets no one set them.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        /// <summary>
        /// The numeric values follow declaration order, not Unity's codes (there Return is 13), so
        /// Mouse0 + 1 names no key here.
        /// </summary>
        None, Backspace, Return, Delete, LeftShift, RightShift, UpArrow, DownArrow, LeftArrow, RightArrow, D, P, Z, Mouse0
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

        /// <summary>In pixels, with the origin at the bottom left.</summary>
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && last.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
