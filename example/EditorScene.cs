/*
 * Builds a level-editor scene by hand (a level camera, a palette camera, the level screen with its
 * hint button and arrow prefab, and the editor with its palette groups), then turns each input
 * line into frames of mouse, key, wheel and typed-character input. Build must run first, and its
 * last frame lets every component start. Run then plays one command and writes what it asks to
 * show. After that it writes every exception logged, page call and sound recorded since the
 * previous line, using three counters so that each entry is written only once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part, which Unity and the web page play for the real player: builds the scene that a
/// Unity scene file would hold, then runs frames for each typed line of a person's actions.
/// </summary>
public class EditorScene
{
    // The palette row: y -0.32 in the palette camera shows at this screen y (pixels from the top).
    const float PALETTE_ROW_Y = 660;
    /// <summary>
    /// The palette groups sit at this y, and the palette camera is placed from it, so both must use
    /// the same value.
    /// </summary>
    const float PALETTE_GROUP_Y = -0.32f;

    public Camera levelCamera, paletteCamera;
    public CLevelScreen screen;
    public GameObject hintButton;
    public LevelEditorScript editor;
    public CEditorBridge bridge;

    Vector2 m_mouse = new Vector2(640, 360);
    /// <summary>
    /// How many entries of Host.log, Host.pageCalls and Host.sounds earlier lines have already
    /// written.
    /// </summary>
    int m_pageCallsShown, m_soundsShown, m_logShown;

    public static EditorScene Build()
    {
        // Clears whatever an earlier scene left in the engine and resets the screen to 1280 by
        // 720, which the camera arithmetic below relies on.
        Host.Reset();
        EditorScene scene = new EditorScene();

        scene.levelCamera = new GameObject("Main Camera").AddComponent<Camera>();
        scene.levelCamera.orthographicSize = 7;
        scene.levelCamera.transform.position = new Vector3(0, 0, -10);
        // Set before the level screen's components are added, because CMouse takes its level
        // camera from Camera.main in Awake.
        Camera.main = scene.levelCamera;
        scene.paletteCamera = new GameObject("Editor Camera").AddComponent<Camera>();
        // Puts the camera's centre so that y PALETTE_GROUP_Y maps to 660 pixels from the top. With
        // a height of 720, 2*(720-660)/720-1 = -0.833, so the group's y sits 0.833 half-heights
        // below the centre. An x of 100 matches the groups' x.
        scene.paletteCamera.transform.position = new Vector3(100, PALETTE_GROUP_Y - (2 * (Screen.height - PALETTE_ROW_Y) / Screen.height - 1) * scene.paletteCamera.orthographicSize, -10);

        GameObject levelScreen = new GameObject("LevelScreen");
        // CMouse casts its GUI ray through the palette camera, not the level camera.
        levelScreen.AddComponent<CMouse>().m_guiCamera = scene.paletteCamera;
        scene.screen = levelScreen.AddComponent<CLevelScreen>();
        scene.hintButton = new GameObject("HintButton");
        // The hint button sits 40 pixels in from the top-left corner of the screen, 10 units in
        // front of the palette camera.
        scene.hintButton.transform.position = scene.paletteCamera.ScreenToWorldPoint(new Vector3(40, Screen.height - 40, 10));
        scene.hintButton.AddComponent<BoxCollider>();
        scene.hintButton.AddComponent<CAreaButton>();
        scene.screen.m_hintButton = scene.hintButton;
        GameObject arrow = new GameObject("Arrow");
        arrow.AddComponent<CArrow>().m_letters = "@AB";
        // Run's scene command finds this child by the name "arrow" to report its text and whether
        // it is shown.
        GameObject glyph = new GameObject("arrow");
        glyph.transform.parent = arrow.transform;
        glyph.AddComponent<TextMesh>();
        glyph.AddComponent<Renderer>();
        // Taken out of the scene, so only the clones made by CLevelScreen.newArrow are updated and
        // listed.
        Host.MakePrefab(arrow);
        scene.screen.m_arrowPrefab = arrow;

        GameObject editorObject = new GameObject("LevelEditor");
        scene.bridge = editorObject.AddComponent<CEditorBridge>();
        LevelEditorScript editor = scene.editor = editorObject.AddComponent<LevelEditorScript>();
        editor.Editor_Camera = scene.paletteCamera;
        editor.EditorMark = new GameObject("EditorMark");
        editor.InternalMark = new GameObject("InternalMark");
        editor.EditorMark.transform.position = editor.InternalMark.transform.position = new Vector3(100, -100, 0);
        editor.TweenPREFAB = Marker("TweenMarker");
        editor.TweenPREFABCP = Marker("TweenCPMarker");
        editor.HintPREFAB = Marker("HintMarker");
        editor.Items1GROUPS = new[] {
            Group("Basics1", 0, "Bird", "Rock", "Cage", "Crystal", "Bat", "Pulley", "Rope", "Scenery"),
            Group("Basics2", 0, "Wheel1", "Wheel2", "Cutter", "DoubleCutter", "Cannon", "CannonBase", "Emitter", "Fireball") };
        editor.InternalsGROUPS = new[] {
            Group("Internals1", 0, "InternalCutter", "InternalFlashlight", "EmittedFireball", "FuseKnot", "WheelFireballBucket", "WheelDoubleCutter") };
        editor.SceneryGROUPS = new[] { Group("Backgrounds1", 1, "Forest", "Cave", "DarkCave") };
        editor.SceneryGROUPS[0].transform.Find("DarkCave").GetComponent<EditorButton>().usefull_num = 1;
        editor.ObjGroupsGroups = editor.Items1GROUPS.Concat(editor.InternalsGROUPS).Concat(editor.SceneryGROUPS).ToArray();
        editor.ObjGroupsNames = new[] { "Basics", "Internals", "Scenery", "Lights" };

        // The first frame runs Start.
        scene.Frame(new KeyCode[0]);
        return scene;
    }

    // A marker prefab, drawn in front of the level's objects so that it takes the click.
    static GameObject Marker(string name)
    {
        GameObject marker = new GameObject(name);
        marker.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 2);
        marker.AddComponent<EditorButton>();
        Host.MakePrefab(marker);
        return marker;
    }

    // A palette group of buttons in a row: type 0 adds an object of its type, type 1 picks a background.
    static GameObject Group(string name, int buttonType, params string[] types)
    {
        GameObject group = new GameObject(name);
        group.transform.position = new Vector3(100, PALETTE_GROUP_Y, 0);
        for (int i = 0; i < types.Length; i++)
        {
            GameObject button = new GameObject(types[i]);
            button.transform.parent = group.transform;
            // Buttons are spaced 1.5 apart from x -7.5, so the eighth button lands at 3.0.
            button.transform.localPosition = new Vector3(-7.5f + 1.5f * i, 0, 0);
            button.AddComponent<BoxCollider>();
            EditorButton data = button.AddComponent<EditorButton>();
            data.button_type = buttonType;
            data.type_name = types[i];
            if (buttonType == 0)
                data.item_default = "<Obj name=\"\" type=\"" + types[i] + "\" x=\"\" y=\"\"/>";
        }
        return group;
    }

    /// <summary>Where a palette button shows on the screen, in pixels from the top left.</summary>
    public Vector2 PaletteButton(string type)
    {
        // Finds the button by its type name, so this relies on no other live object sharing that
        // name.
        GameObject button = GameObject.Find(type);
        Vector3 p = paletteCamera.WorldToScreenPoint(button.transform.position);
        // WorldToScreenPoint counts y from the bottom, and Host.Frame flips it back when it sets
        // Input.mousePosition.
        return new Vector2(p.x, Screen.height - p.y);
    }

    /// <summary>Where a world point of the level shows on the screen, in pixels from the top left.</summary>
    public Vector2 LevelPoint(float x, float y)
    {
        Vector3 p = levelCamera.WorldToScreenPoint(new Vector3(x, y, 0));
        return new Vector2(p.x, Screen.height - p.y);
    }

    void Frame(ICollection<KeyCode> held, char typed = '\0', float wheel = 0)
    {
        Host.Frame(m_mouse, held, typed, wheel);
    }

    void Frames(float seconds, ICollection<KeyCode> held)
    {
        // The frame count is the rounded number of frame steps: 1 second at 0.02 gives 50 frames.
        for (int i = 0; i < Mathf.RoundToInt(seconds / Host.frameTime); i++)
            Frame(held);
    }

    static KeyCode Key(string name)
    {
        // Matches the name case-insensitively, so "return" gives KeyCode.Return. An unknown name
        // throws.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    static float Number(string text)
    {
        // Always reads a dot as the decimal point, whatever the machine's culture.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Runs the frames for one typed line and writes what it shows, and the calls to the page and
    /// the sounds that it made.
    /// </summary>
    public void Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // A trailing "shift" keeps LeftShift held through the action's frames.
        List<KeyCode> shift = words.Last() == "shift" ? new List<KeyCode> { KeyCode.LeftShift } : new List<KeyCode>();
        switch (words[0])
        {
            case "click":
                m_mouse = new Vector2(Number(words[1]), Number(words[2]));
                // The button goes down in this frame and up in the next. Host.Frame turns those
                // two changes into MouseDown and MouseUp.
                Frame(shift.Append(KeyCode.Mouse0).ToList());
                Frame(shift);
                break;
            case "drag":
                Vector2 from = new Vector2(Number(words[1]), Number(words[2])), to = new Vector2(Number(words[3]), Number(words[4]));
                List<KeyCode> dragging = shift.Append(KeyCode.Mouse0).ToList();
                // Runs 11 frames. The first, at from, is the press, and each later one moves a
                // tenth of the way, so dragging from 0 to 100 steps 10 pixels a frame as
                // MouseDrag.
                for (int i = 0; i <= 10; i++)
                {
                    m_mouse = from + (to - from) * (i / 10f);
                    Frame(dragging);
                }
                // Releases the button before the shift key, so the MouseUp still sees shift held.
                Frame(shift);
                Frame(new KeyCode[0]);
                break;
            case "key":
                Frame(shift.Append(Key(words[1])).ToList());
                Frame(new KeyCode[0]);
                break;
            case "hold":
                // For example "hold right 0.5" holds the key for 25 frames. Only the first counts
                // as a press.
                Frames(Number(words[2]), shift.Append(Key(words[1])).ToList());
                Frame(new KeyCode[0]);
                break;
            case "scroll":
                m_mouse = new Vector2(Number(words[1]), Number(words[2]));
                Frame(new KeyCode[0], '\0', Number(words[3]));
                break;
            case "type":
                // Cuts "type" from the whole line rather than from the words, so spaces inside the
                // text are typed too, one character per frame.
                foreach (char c in line.Trim().Substring(4).TrimStart())
                    Frame(new KeyCode[0], c);
                break;
            case "wait":
                Frames(Number(words[1]), new KeyCode[0]);
                break;
            case "screen":
                foreach (Host.Drawn drawn in Host.drawn)
                    output.WriteLine(drawn);
                break;
            case "scene":
                foreach (GameObject go in Host.sceneObjects)
                {
                    // Lists level objects, marks and names ending in PREFAB by position, and arrow
                    // clones with their glyph text and visibility.
                    if (go.name.StartsWith("Objects/") || go.name.EndsWith("Mark") || go.name.EndsWith("PREFAB"))
                        output.WriteLine(go.name + " " + go.transform.position);
                    else if (go.GetComponent<CArrow>())
                    {
                        Transform glyph = go.transform.Find("arrow");
                        output.WriteLine("arrow " + go.transform.position + " \"" + glyph.GetComponent<TextMesh>().text + "\"" + (glyph.renderer.enabled ? " shown" : " hidden"));
                    }
                }
                break;
            case "xml":
                output.WriteLine(bridge.m_text);
                break;
            case "load":
                // Everything after "load" is the file path. Its text goes to the editor's
                // LoadLevelFromWeb message.
                editor.gameObject.SendMessage("LoadLevelFromWeb", File.ReadAllText(line.Trim().Substring(4).Trim()));
                Frame(new KeyCode[0]);
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        // The frames go on after an action, so that its effect shows.
        if (!new[] { "screen", "scene", "xml" }.Contains(words[0]))
            Frame(new KeyCode[0]);
        for (; m_logShown < Host.log.Count; m_logShown++)
        {
            if (Host.log[m_logShown].StartsWith("Exception: "))
                output.WriteLine("error: " + Host.log[m_logShown].Split('\n')[0]);
        }
        for (; m_pageCallsShown < Host.pageCalls.Count; m_pageCallsShown++)
        {
            KeyValuePair<string, object[]> call = Host.pageCalls[m_pageCallsShown];
            // Each argument is quoted, so a call with two arguments prints as name("a", "b").
            output.WriteLine("page: " + call.Key + "(" + string.Join(", ", call.Value.Select(a => "\"" + a + "\"")) + ")");
        }
        for (; m_soundsShown < Host.sounds.Count; m_soundsShown++)
            output.WriteLine("sound: " + Host.sounds[m_soundsShown]);
    }

    public static void Main()
    {
        EditorScene scene = Build();
        string line;
        // Reads commands until the input ends, all against the one scene.
        while ((line = Console.ReadLine()) != null)
            scene.Run(line, Console.Out);
    }
}
