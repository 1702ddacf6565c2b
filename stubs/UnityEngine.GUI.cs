// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI, GUIUtility, Event,
// GUIStyle): controls get ids in call order, act on the frame's one event and record what they
// drew for the host. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown, MouseUp, MouseDrag, KeyDown, ScrollWheel, Repaint, Used
    }

    public sealed class Event
    {
        public static Event current { get; internal set; }

        public EventType type;
        public KeyCode keyCode;
        public char character;
        /// <summary>The pointer in screen pixels, origin top left.</summary>
        internal Vector2 screenMouse;
        /// <summary>Mouse wheel lines of a ScrollWheel event, positive down.</summary>
        internal float wheel;

        internal bool isMouse
        {
            get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag || type == EventType.ScrollWheel; }
        }

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public static class GUIUtility
    {
        public static int hotControl;
        public static int keyboardControl;
    }

    public sealed class GUIStyle
    {
        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle();
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static bool changed;

        /// <summary>Screen position of the current drawing origin.</summary>
        static Vector2 offset;
        /// <summary>The screen area that events reach and drawing shows: windows and views clip it.</summary>
        static Rect clip;
        static int lastId;
        /// <summary>The window being drawn; the window that DragWindow holds, by which control, and where the pointer was.</summary>
        static int windowId, dragWindow, dragControl;
        static Vector2 dragFrom, windowMove;
        static readonly Stack<KeyValuePair<Vector2, Rect>> saved = new Stack<KeyValuePair<Vector2, Rect>>();

        internal static void BeginPass()
        {
            offset = Vector2.zero;
            clip = new Rect(0, 0, Screen.width, Screen.height);
            lastId = 0;
            changed = false;
            saved.Clear();
            Host.drawn.Clear();
        }

        static Rect Record(string kind, string text, Rect r, string value = null)
        {
            Rect sr = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            float x0 = System.Math.Max(sr.x, clip.x), y0 = System.Math.Max(sr.y, clip.y);
            float x1 = System.Math.Min(sr.x + sr.width, clip.x + clip.width), y1 = System.Math.Min(sr.y + sr.height, clip.y + clip.height);
            Rect shown = new Rect(x0, y0, x1 - x0, y1 - y0);
            if (shown.width > 0 && shown.height > 0)
                Host.drawn.Add(new Host.Drawn { kind = kind, text = text, value = value, rect = shown });
            return sr;
        }

        static bool Over(Rect sr)
        {
            Vector2 m = Event.current.screenMouse;
            return sr.Contains(m) && clip.Contains(m);
        }

        static void Push(Rect area, Vector2 origin)
        {
            saved.Push(new KeyValuePair<Vector2, Rect>(offset, clip));
            float x0 = System.Math.Max(area.x, clip.x), y0 = System.Math.Max(area.y, clip.y);
            float x1 = System.Math.Min(area.x + area.width, clip.x + clip.width), y1 = System.Math.Min(area.y + area.height, clip.y + clip.height);
            clip = new Rect(x0, y0, System.Math.Max(x1 - x0, 0), System.Math.Max(y1 - y0, 0));
            offset = origin;
        }

        static void Pop()
        {
            KeyValuePair<Vector2, Rect> state = saved.Pop();
            offset = state.Key;
            clip = state.Value;
        }

        /// <summary>
        /// A press inside makes the control hot; the release over the hot control clicks it.
        /// </summary>
        static bool Click(Rect sr, int id)
        {
            Event e = Event.current;
            if (e.type == EventType.MouseDown && Over(sr))
            {
                GUIUtility.hotControl = id;
                e.Use();
            }
            else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id)
            {
                GUIUtility.hotControl = 0;
                e.Use();
                if (Over(sr))
                {
                    changed = true;
                    return true;
                }
            }
            else if (e.type == EventType.MouseDrag && GUIUtility.hotControl == id)
            {
                e.Use();
            }
            return false;
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, null);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Click(Record("Button", text, position), ++lastId);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return Click(Record("Toggle", text, position, value ? "on" : "off"), ++lastId) ? !value : value;
        }

        public static int Toolbar(Rect position, int selected, string[] texts)
        {
            float cell = position.width / texts.Length;
            for (int i = 0; i < texts.Length; i++)
                Record("Toolbar", texts[i], new Rect(position.x + i * cell, position.y, cell, position.height), i == selected ? "selected" : null);
            Rect sr = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            if (Click(sr, ++lastId))
                return (int)Mathf.Clamp(Mathf.Floor((Event.current.screenMouse.x - sr.x) / cell), 0, texts.Length - 1);
            return selected;
        }

        public static void Label(Rect position, string text)
        {
            Record("Label", text, position);
        }

        public static string TextField(Rect position, string text)
        {
            return Edit("TextField", position, text, false);
        }

        public static string TextArea(Rect position, string text)
        {
            return Edit("TextArea", position, text, true);
        }

        /// <summary>
        /// A press inside takes the keyboard focus; a key edits the focused field at its end.
        /// Return is left unused by a one-line field and is a new line in a text area.
        /// </summary>
        static string Edit(string kind, Rect position, string text, bool multiline)
        {
            int id = ++lastId;
            Rect sr = Record(kind, text, position);
            Event e = Event.current;
            if (e.type == EventType.MouseDown && Over(sr))
            {
                GUIUtility.keyboardControl = id;
                GUIUtility.hotControl = id;
                e.Use();
            }
            else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id)
            {
                GUIUtility.hotControl = 0;
                e.Use();
            }
            else if (e.type == EventType.KeyDown && GUIUtility.keyboardControl == id)
            {
                if (e.keyCode == KeyCode.Backspace)
                    text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
                else if (e.keyCode == KeyCode.Return || e.character == '\n')
                {
                    if (!multiline)
                        return text;
                    text += "\n";
                }
                else if (e.character != '\0')
                    text += e.character;
                else
                    return text;
                changed = true;
                e.Use();
            }
            return text;
        }

        /// <summary>
        /// Runs the window's function at once, in the window's coordinates, and returns its rect,
        /// moved by DragWindow. Mouse events outside the window do not reach it, unless it is
        /// being dragged.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Rect sr = Record("Window", text, clientRect);
            Event e = Event.current;
            bool dragged = GUIUtility.hotControl != 0 && GUIUtility.hotControl == dragControl && dragWindow == id;
            if (e.isMouse && !Over(sr) && !dragged)
                Event.current = new Event { type = EventType.Repaint, screenMouse = e.screenMouse };
            Push(sr, new Vector2(sr.x, sr.y));
            windowId = id;
            windowMove = Vector2.zero;
            func(id);
            Pop();
            Event.current = e;
            return new Rect(clientRect.x + windowMove.x, clientRect.y + windowMove.y, clientRect.width, clientRect.height);
        }

        /// <summary>
        /// Called last in a window function: a press in the window that no control used holds the
        /// window, and the drag that follows moves it.
        /// </summary>
        public static void DragWindow()
        {
            int id = ++lastId;
            Event e = Event.current;
            if (e.type == EventType.MouseDown && clip.Contains(e.screenMouse))
            {
                GUIUtility.hotControl = dragControl = id;
                dragWindow = windowId;
                dragFrom = e.screenMouse;
                e.Use();
            }
            else if (e.type == EventType.MouseDrag && GUIUtility.hotControl == id)
            {
                windowMove = e.screenMouse - dragFrom;
                dragFrom = e.screenMouse;
                e.Use();
            }
        }

        /// <summary>A mouse wheel over the view scrolls it 20 pixels a line, within the content.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Rect sr = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            Event e = Event.current;
            if (e.type == EventType.ScrollWheel && Over(sr))
            {
                scrollPosition.y = Mathf.Clamp(scrollPosition.y + e.wheel * 20, 0, System.Math.Max(viewRect.height - position.height, 0));
                e.Use();
            }
            Push(sr, new Vector2(sr.x - scrollPosition.x, sr.y - scrollPosition.y));
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            Pop();
        }
    }
}
