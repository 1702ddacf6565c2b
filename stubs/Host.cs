// Stand-in for the part of the Unity engine that runs the player (UnityEngine.Host, a name beside
// Unity's own, for the host program and the tests only): it builds prefabs, runs one frame at a
// time with the input given, and keeps what the frame showed: the last GUI pass, the calls to the
// page, the sounds played and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>What one GUI control drew: its kind, text, value and visible screen rect.</summary>
        public sealed class Drawn
        {
            public string kind, text, value;
            public Rect rect;

            public override string ToString()
            {
                return kind + " \"" + text + "\"" + (value == null ? "" : " " + value) + " " + rect;
            }
        }

        /// <summary>Each frame advances the time by this step.</summary>
        public const float frameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> dead = new List<Object>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static Vector2 mouse;

        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static readonly List<KeyValuePair<string, object[]>> pageCalls = new List<KeyValuePair<string, object[]>>();
        public static readonly List<string> sounds = new List<string>();
        public static readonly List<string> log = new List<string>();

        /// <summary>The live objects of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> sceneObjects
        {
            get { return objects.Where(o => !o.dying).ToArray(); }
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.dying).ToArray();
        }

        /// <summary>
        /// Makes an object and its children an asset outside the scene: it is not found, hit,
        /// updated or drawn; Instantiate puts its clones into the scene.
        /// </summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (GameObject go in prefab.Hierarchy())
            {
                go.asset = true;
                objects.Remove(go);
                components.RemoveAll(c => c.gameObject == go);
            }
        }

        /// <summary>Clears the scene and every engine state, for a new scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
                go.destroyed = true;
            foreach (Component c in components)
                c.destroyed = true;
            objects.Clear();
            components.Clear();
            dead.Clear();
            started.Clear();
            drawn.Clear();
            pageCalls.Clear();
            sounds.Clear();
            log.Clear();
            Input.held.Clear();
            Input.last.Clear();
            mouse = Vector2.zero;
            Time.time = 0;
            GUIUtility.hotControl = 0;
            GUIUtility.keyboardControl = 0;
            Camera.main = null;
            Screen.width = 1280;
            Screen.height = 720;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = found;
            }
            return found;
        }

        /// <summary>
        /// As in Unity, an exception in a script's message is logged and the frame goes on.
        /// </summary>
        static void Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null || m.GetParameters().Length != 0)
                return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception: " + e.InnerException);
            }
        }

        /// <summary>
        /// A new component, like one Unity's serializer made, has no null public string or array
        /// field; then Awake and UnityScript's Main run.
        /// </summary>
        internal static void Awake(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null)
                    continue;
                if (f.FieldType == typeof(string))
                    f.SetValue(c, string.Empty);
                else if (f.FieldType.IsArray)
                    f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            Call(c, "Awake");
            Call(c, "Main");
        }

        /// <summary>
        /// Runs one frame: the keys and buttons in held are down during it (pressed when they were
        /// up the frame before), the pointer is at mousePixels (origin top left), typed is a
        /// character typed in it and wheel the mouse wheel's lines (positive down). Start, Update,
        /// LateUpdate, then OnGUI with the frame's event, then the frame's Destroy calls take effect.
        /// </summary>
        public static void Frame(Vector2 mousePixels, ICollection<KeyCode> held, char typed = '\0', float wheel = 0)
        {
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            bool moved = mousePixels != mouse;
            mouse = mousePixels;
            Input.mousePosition = new Vector3(mouse.x, Screen.height - mouse.y, 0);

            Event e = new Event { type = EventType.Repaint, screenMouse = mouse };
            KeyCode pressed = held.FirstOrDefault(k => Input.GetKeyDown(k) && k != KeyCode.Mouse0 && k != KeyCode.LeftShift && k != KeyCode.RightShift);
            if (Input.GetMouseButtonDown(0))
                e.type = EventType.MouseDown;
            else if (Input.GetMouseButtonUp(0))
                e.type = EventType.MouseUp;
            else if (Input.GetMouseButton(0) && moved)
                e.type = EventType.MouseDrag;
            else if (wheel != 0)
            {
                e.type = EventType.ScrollWheel;
                e.wheel = wheel;
            }
            else if (pressed != KeyCode.None || typed != '\0')
            {
                e.type = EventType.KeyDown;
                e.keyCode = pressed;
                e.character = typed != '\0' ? typed : pressed == KeyCode.Return ? '\n' : '\0';
            }

            MonoBehaviour[] behaviours = components.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.destroyed && started.Add(b))
                    Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.destroyed)
                    Call(b, "Update");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.destroyed)
                    Call(b, "LateUpdate");
            }
            Event.current = e;
            GUI.BeginPass();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.destroyed)
                    Call(b, "OnGUI");
            }
            if (Input.GetMouseButtonUp(0))
                GUIUtility.hotControl = 0;

            foreach (Object o in dead.ToArray())
            {
                GameObject go = o as GameObject;
                IEnumerable<GameObject> gone = go != null ? go.Hierarchy().ToArray() : new GameObject[0];
                if (go != null && !ReferenceEquals(go.transform.parent, null))
                    go.transform.parent.children.Remove(go.transform);
                foreach (GameObject each in gone)
                {
                    each.destroyed = true;
                    objects.Remove(each);
                    foreach (Component c in each.components)
                    {
                        c.destroyed = true;
                        components.Remove(c);
                    }
                }
                Component component = o as Component;
                if (component != null)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                    components.Remove(component);
                }
            }
            dead.Clear();
        }
    }
}
