using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as a person does: clicks on what the GUI drew, drags, keys, typing.
/// </summary>
public class Session
{
    public readonly EditorScene scene = EditorScene.Build();
    public readonly StringWriter output = new StringWriter();

    public LevelEditorScript editor
    {
        get { return scene.editor; }
    }

    public string xml
    {
        get { return scene.bridge.m_text; }
    }

    /// <summary>A test that expects a script error during its actions sets this.</summary>
    public bool errorExpected;

    /// <summary>Runs the lines; a script error logged during one fails the test, unless it is expected.</summary>
    public void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            int logged = Host.log.Count;
            scene.Run(line, output);
            string error = Host.log.Skip(logged).FirstOrDefault(l => l.StartsWith("Exception: "));
            Assert.True(error == null || errorExpected, line + ": " + error);
        }
    }

    /// <summary>The page sends this level, as the example's load command does.</summary>
    public void Load(string level)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, level);
        Run("load " + file);
    }

    /// <summary>The control drawn with this text, the last one when several are (windows draw last).</summary>
    public Host.Drawn Control(string text, int index = -1)
    {
        Host.Drawn[] found = Host.drawn.Where(d => d.text == text && d.kind != "Label" && d.kind != "Window").ToArray();
        Assert.True(found.Length > 0, "no control \"" + text + "\" drawn");
        return found[index < 0 ? found.Length - 1 : index];
    }

    public void Click(string text, int index = -1)
    {
        Rect r = Control(text, index).rect;
        Run("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
    }

    /// <summary>Focuses the field after the label, clears it and types the text.</summary>
    public void Field(string label, string text)
    {
        Host.Drawn[] drawn = Host.drawn.ToArray();
        int i = System.Array.FindIndex(drawn, d => d.kind == "Label" && d.text == label);
        Host.Drawn field = drawn.Skip(i).First(d => d.kind == "TextField");
        Run("click " + (field.rect.x + 2) + " " + (field.rect.y + field.rect.height / 2));
        foreach (char c in field.text)
            Run("key Backspace");
        if (text != string.Empty)
            Run("type " + text);
    }

    /// <summary>
    /// A click on an empty spot: after a click in a window the editor takes the next press as
    /// leaving the window, and a click outside the fields drops the keyboard focus.
    /// </summary>
    public void Away()
    {
        Run("click 300 100");
    }

    public void Drop(string type, float x, float y, bool shift = false)
    {
        Vector2 from = scene.PaletteButton(type), to = scene.LevelPoint(x, y);
        Run("drag " + from.x + " " + from.y + " " + to.x + " " + to.y + (shift ? " shift" : ""));
    }

    public void Drag(float x1, float y1, float x2, float y2, bool shift = false)
    {
        Vector2 from = scene.LevelPoint(x1, y1), to = scene.LevelPoint(x2, y2);
        Run("drag " + from.x + " " + from.y + " " + to.x + " " + to.y + (shift ? " shift" : ""));
    }

    public void ClickLevel(float x, float y)
    {
        Vector2 p = scene.LevelPoint(x, y);
        Run("click " + p.x + " " + p.y);
    }

    public Vector3 Position(string name)
    {
        return GameObject.Find("Objects/" + name).transform.position;
    }
}
