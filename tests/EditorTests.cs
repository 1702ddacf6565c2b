/*
 * Each test builds a fresh Session, which drives the editor scene through clicks on drawn
 * controls, drags from palette buttons to level points, key presses and typed text. It then checks
 * the level text held by the bridge, the editor's fields and the positions of objects found under
 * "Objects/". Level text is matched by substring, often after removing carriage returns so that
 * the expected nesting can be written with plain newlines and tabs. Several tests call
 * Session.Away to leave a window or drop keyboard focus before the next press on the level. Some
 * tests also read Host's static lists of drawn controls, scene objects and page calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a person does with the editor, one test each, driven through the example's scene.</summary>
public class EditorTests
{
    [Fact]
    public void StartLoadsTheTemplateAndShowsTheFirstBasicsGroup()
    {
        Session s = new Session();
        // The template level carries a Bonus element with these rope values, as the save test's
        // expected text also shows.
        Assert.Contains("<Bonus ropehigh=\"25\" ropelow=\"20\" />", s.xml);
        // The tests take y -0.32 as the place of a shown group and -10.32 as that of a hidden one,
        // so at start only the first Basics group is shown.
        Assert.Equal(-0.32f, s.editor.Items1GROUPS[0].transform.position.y);
        Assert.All(s.editor.ObjGroupsGroups.Skip(1), g => Assert.Equal(-10.32f, g.transform.position.y));
    }

    [Fact]
    public void XmlWindowEditsAndAppliesTheText()
    {
        Session s = new Session();
        s.Click("Show XML");
        // The click at (200,300) lands in the XML text area, and the test relies on it leaving the
        // caret at the end of the text.
        s.Run("click 200 300");
        // tail counts the characters from the start of the closing tag to the end, so one
        // Backspace per character removes "</Level>" and anything after it; with nothing after the
        // tag, tail is 8.
        int tail = s.xml.Length - s.xml.IndexOf("</Level>");
        for (int i = 0; i < tail; i++)
            s.Run("key Backspace");
        s.Run("type <Obj type=\"BirdDark\" x=\"1\" y=\"2\"/></Level>");
        s.Click("Apply", 0);
        // The typed object is itself a bird, so the level is not dark and the type is written as
        // Bird, while the name takes the typed type plus the first free suffix, 1.
        Assert.Contains("<Obj type=\"Bird\" x=\"1\" y=\"2\" name=\"BirdDark1\" />", s.xml);
        Assert.Equal(new Vector3(1, 2, 0), s.Position("BirdDark1"));
        // Dragging the window's title bar from (200,30) toward (-900,130) is expected to leave the
        // rect at x -250, y 120, size 500 by 500.
        s.Run("drag 200 30 -900 130");
        Assert.Equal(new Rect(-250, 120, 500, 500), s.editor.XMLwindowRect);
    }

    [Fact]
    public void ApplyLaysOutTheLevelAndWritesTheOpenWindow()
    {
        Session s = new Session();
        // Dropping a rock opens its window, and Apply writes the typed X and moves the object.
        s.Drop("Rock", 0, 0);
        s.Field("X", "1");
        s.Click("Apply", 0);
        Assert.Equal(1, s.Position("Rock1").x);
        // Play leaves the window open; a new X is typed and, after Away, shift+Return is expected
        // to end play (m_staticDecode true again, as after Stop), reset the button text to Apply
        // and write x="2".
        s.Click("Play");
        s.Field("X", "2");
        s.Away();
        s.Run("key Return shift");
        Assert.True(s.scene.bridge.m_staticDecode);
        Assert.Equal("Apply", s.editor.Apply_text);
        Assert.Contains("x=\"2\"", s.xml);
        Assert.Equal(2, s.Position("Rock1").x);
    }

    [Fact]
    public void PlayAndStop()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        s.Click("Add Tween");
        s.Click("Play");
        // While playing, m_staticDecode is false, tween markers are expected at z -1000 and the
        // editor mark at y -100, the spot the marks test treats as hidden.
        Assert.False(s.scene.bridge.m_staticDecode);
        Assert.Equal(-1000, s.editor.TweenPREFABS[0].transform.position.z);
        Assert.Equal(-100, s.editor.EditorMark.transform.position.y);
        s.Click("Stop");
        Assert.True(s.scene.bridge.m_staticDecode);
        // shift+P is expected to start play again without the Play button.
        s.Run("key P shift");
        Assert.False(s.scene.bridge.m_staticDecode);
    }

    [Fact]
    public void NewSceneReplacesTheLevelWithTheTemplate()
    {
        Session s = new Session();
        // The text right after start is the template, which New Scene must restore.
        string template = s.xml;
        s.Drop("Bird", 1, 1);
        s.Click("New Scene");
        Assert.Equal(template, s.xml);
        // Level objects live under "Objects/", the path Session.Position also uses, so none may
        // remain.
        Assert.DoesNotContain(Host.sceneObjects, o => o.name.StartsWith("Objects/"));
    }

    [Fact]
    public void SaveSceneSendsTheLevelOnOneLine()
    {
        Session s = new Session();
        s.Click("Show XML");
        // The typed comment holds a CRLF pair inside it.
        s.Run("click 200 300", "type <!--\r\n-->");
        s.Click("Save Scene");
        var call = Host.pageCalls.Last();
        Assert.Equal("SaveLevel", call.Key);
        // In the sent text each line break, the typed CRLF included, becomes the two characters
        // backslash and n, while tabs stay as they are, so the level travels as one line.
        Assert.Equal("<Level>\\n\t<Scene xscale=\"0\" music=\"\" ambiance=\"\" />\\n\t<Region left=\"0\" right=\"0\" top=\"0\" bottom=\"0\" />\\n\t<Bonus ropehigh=\"25\" ropelow=\"20\" />\\n</Level>\\n<!--\\n-->", call.Value[0]);
    }

    [Fact]
    public void LoadSceneAsksThePageAndTakesItsLevel()
    {
        Session s = new Session();
        s.Click("Load Scene");
        // Load Scene only calls the page; the level itself arrives through Session.Load, as the
        // page would send it.
        Assert.Equal("HideUnityEmbed", Host.pageCalls.Last().Key);
        // The unnamed child is expected as Rock1, and its x is relative to the parent at (1,1),
        // giving (1+1, 1) = (2,1). With no bird the level loads as dark, so each Rock is written
        // as RockDark.
        s.Load("<Level><Obj name=\"R\" type=\"Rock\" x=\"1\" y=\"1\"><Obj type=\"Rock\" x=\"1\"/></Obj></Level>");
        Assert.Contains("name=\"Rock1\"", s.xml);
        Assert.Equal(new Vector3(2, 1, 0), s.Position("Rock1"));
        Assert.True(s.editor.GUIdarklevel);
        Assert.Contains("type=\"RockDark\"", s.xml);
    }

    [Fact]
    public void UndoGoesOneStepBackAndKeepsOnlyOne()
    {
        Session s = new Session();
        s.Drop("Bird", 1, 1);
        string one = s.xml;
        s.Drop("Rock", 3, 1);
        // Two Undo clicks after two drops return only to the state after the first drop, so one
        // step is kept; shift+Z is expected to act as Undo.
        s.Click("Undo");
        s.Click("Undo");
        Assert.Equal(one, s.xml);
        Assert.DoesNotContain(Host.sceneObjects, o => o.name == "Objects/Rock1");
        s.Drop("Rock", 3, 1);
        s.Run("key Z shift");
        Assert.Equal(one, s.xml);
    }

    [Fact]
    public void TabsShowTheirFirstGroupAndNextCycles()
    {
        Session s = new Session();
        LevelEditorScript e = s.editor;
        // Next shows the second Basics group and hides the first.
        s.Click("Next");
        Assert.Equal(-0.32f, e.Items1GROUPS[1].transform.position.y);
        Assert.Equal(-10.32f, e.Items1GROUPS[0].transform.position.y);
        // Each tab shows its own first group and hides the groups of the tab it replaces.
        s.Click("Internals");
        Assert.Equal(-0.32f, e.InternalsGROUPS[0].transform.position.y);
        Assert.Equal(-10.32f, e.Items1GROUPS[1].transform.position.y);
        s.Click("Scenery");
        Assert.Equal(-0.32f, e.SceneryGROUPS[0].transform.position.y);
        // Scenery also opens a window, expected as type 18.
        Assert.Equal(18, e.GUIwindowType);
        s.Click("Basics");
        Assert.Equal(-0.32f, e.Items1GROUPS[0].transform.position.y);
        // With Basics back on group 0, two Next clicks return to it, so the Basics cycle here has
        // two groups.
        s.Click("Next");
        s.Click("Next");
        Assert.Equal(-0.32f, e.Items1GROUPS[0].transform.position.y);
    }

    [Fact]
    public void LightsTabAddsEditsAndRemovesLights()
    {
        Session s = new Session();
        s.Click("Lights");
        // Each Add Light takes the next free number and opens that light's window.
        s.Click("Add Light");
        s.Click("Add Light");
        Assert.Equal(new[] { "Light1", "Light2" }, s.editor.ObjLightNames);
        Assert.Equal("Light2", s.editor.GUIwindowName);
        // Dark Light is expected to set the color to #ffdddd; Apply writes it with the typed
        // intensity and the defaults angx 54, angy -20 and event complete.
        s.Field("intensity", "2.5");
        s.Click("Dark Light");
        s.Click("Apply");
        Assert.Contains("<Obj name=\"Light2\" type=\"Light\" intensity=\"2.5\" color=\"#ffdddd\" angx=\"54\" angy=\"-20\" event=\"complete\" />", s.xml);
        // Remove deletes only the light whose window is open.
        s.Click("Remove");
        Assert.DoesNotContain("Light2", s.xml);
        Assert.Contains("Light1", s.xml);
    }

    [Fact]
    public void DraggingAPaletteButtonAddsAnObject()
    {
        Session s = new Session();
        // Drops snap to tenths, so -4.72 is written -4.7 and -2.04 becomes -2; with shift,
        // (1.75,-1.75) keeps its hundredths.
        s.Drop("Bird", -4.72f, -2.04f);
        s.Drop("Bird", 3, 3);
        Assert.Contains("<Obj name=\"Bird1\" type=\"Bird\" x=\"-4.7\" y=\"-2\" />", s.xml);
        Assert.Contains("<Obj name=\"Bird2\" type=\"Bird\" x=\"3\" y=\"3\" />", s.xml);
        // The window opens on the last object dropped.
        Assert.Equal("Bird2", s.editor.GUIwindowName);
        Assert.Equal(new Vector3(3, 3, 0), s.Position("Bird2"));
        s.Drop("Bird", 1.75f, -1.75f, true);
        Assert.Contains("<Obj name=\"Bird3\" type=\"Bird\" x=\"1.75\" y=\"-1.75\" />", s.xml);
    }

    [Fact]
    public void SelectDragAndNudge()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        s.Drop("Bird", 3, 0);
        s.ClickLevel(0, 0);
        Assert.Equal("Rock1", s.editor.GUIwindowName);
        // The drag snaps (1.04,2.02) to tenths, giving x 1 and y 2.
        s.Drag(0, 0, 1.04f, 2.02f);
        Assert.Contains("name=\"Rock1\" type=\"Rock\" x=\"1\" y=\"2\"", s.xml);
        // Holding RightArrow for 0.1 s moves the object at once to 1.1, but the text is written
        // only after KeysInterval has passed, which the wait of KeysInterval + 0.1 s covers.
        s.Run("hold RightArrow 0.1");
        Assert.Equal(1.1f, s.Position("Rock1").x, 3);
        Assert.Contains("x=\"1\" y=\"2\"", s.xml);
        s.Run("wait " + (s.editor.KeysInterval + 0.1f));
        Assert.Contains("x=\"1.1\" y=\"2\"", s.xml);
    }

    [Fact]
    public void ObjectWindowAppliesRenameRetypeAndReparent()
    {
        Session s = new Session();
        s.Drop("Rock", 1, 0);
        s.Drop("Rock", 3, 1);
        // The second drop selects Rock2, whose window is expected as type 11.
        Assert.Equal(11, s.editor.GUIwindowType);
        s.Field("scale", "2");
        s.Field("ang", "");
        // The name Big takes the first free suffix, Big1, and the Parent field nests it under
        // Rock1.
        s.Field("Name", "Big");
        s.Field("Parent", "Rock1");
        s.Run("key Return");
        // The child keeps x 3 and y 1 as coordinates relative to Rock1 at (1,0), so its world
        // position becomes (4,1,0).
        Assert.Contains("<Obj name=\"Rock1\" type=\"Rock\" x=\"1\" y=\"0\">\n\t\t<Obj name=\"Big1\" type=\"Rock\" x=\"3\" y=\"1\" scale=\"2\" />", s.xml.Replace("\r", ""));
        Assert.Same(GameObject.Find("Objects/Rock1").transform, GameObject.Find("Objects/Big1").transform.parent);
        Assert.Equal(new Vector3(4, 1, 0), s.Position("Big1"));
        // Retyping to Pulley switches to window type 2, where the PulleyNoCollider toggle reads
        // off for a plain Pulley.
        s.Field("Type", "Pulley");
        s.Run("key Return");
        Assert.Equal(2, s.editor.GUIwindowType);
        Assert.Equal("off", s.Control("PulleyNoCollider").value);
        Assert.Contains("name=\"Big1\" type=\"Pulley\"", s.xml);
    }

    [Fact]
    public void RemoveDeletesTheSelectedObject()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        s.Drop("Rock", 3, 0);
        // Remove deletes the selected Rock2 and closes the window, type -1.
        s.Click("Remove");
        Assert.DoesNotContain("Rock2", s.xml);
        Assert.Equal(-1, s.editor.GUIwindowType);
        // Away leaves the window so that the next click selects Rock1; the Delete key then removes
        // it from the text and from the scene.
        s.Away();
        s.ClickLevel(0, 0);
        s.Run("key Delete");
        Assert.DoesNotContain("Rock1", s.xml);
        Assert.DoesNotContain(Host.sceneObjects, o => o.name.StartsWith("Objects/Rock"));
    }

    [Fact]
    public void DuplicateCopiesTheObjectWithItsChildren()
    {
        Session s = new Session();
        // Cutter1 is an InternalCutter at relative x 1 inside Rock1 at (2,1).
        s.Load("<Level><Obj name=\"Bird1\" type=\"Bird\"/><Obj name=\"Rock1\" type=\"Rock\" x=\"2\" y=\"1\"><Obj name=\"Cutter1\" type=\"InternalCutter\" x=\"1\"/></Obj></Level>");
        s.ClickLevel(2, 1);
        s.Click("Duplicate");
        // The copy is named Rock2, and the child is renamed after its type with the first free
        // suffix, InternalCutter1, keeping relative x 1, so it sits at (3,1,0).
        Assert.Contains("<Obj name=\"Rock2\" type=\"Rock\" x=\"2\" y=\"1\">\n\t\t<Obj name=\"InternalCutter1\" type=\"InternalCutter\" x=\"1\" />", s.xml.Replace("\r", ""));
        Assert.Equal(new Vector3(3, 1, 0), s.Position("InternalCutter1"));
        // After typing into X and clicking Basics, shift+D is expected to duplicate nothing; after
        // Away and a fresh selection it makes Rock3.
        s.Field("X", "2");
        s.Click("Basics");
        s.Run("key D shift");
        Assert.DoesNotContain("Rock3", s.xml);
        s.Away();
        s.ClickLevel(2, 1);
        s.Run("key D shift");
        Assert.Contains("name=\"Rock3\"", s.xml);
    }

    [Fact]
    public void TweenPathIsAddedEditedDraggedAndDeleted()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        s.Click("Add Tween");
        // From a rock at the origin, the first Add Tween writes vel 0.7, start 0, delay 0 and a
        // checkpoint at (1.5,0); the second adds (2.5,0.5).
        Assert.Contains("<Tween vel=\"0.7\" start=\"0\" delay=\"0\">\n\t\t\t<Checkpoint x=\"1.5\" y=\"0\" />", s.xml.Replace("\r", ""));
        s.Click("Add Tween");
        Assert.Contains("<Checkpoint x=\"2.5\" y=\"0.5\" />", s.xml);
        // The label heads three fields, and Field fills the first text field after it, which is
        // vel.
        s.Field("vel,start,delay", "0.75");
        // The first text-less Toggle drawn is taken as the first checkpoint's cp toggle; a click 5
        // px inside its rect sets cp="1".
        Rect cp = Host.drawn.First(d => d.kind == "Toggle" && d.text == "").rect;
        s.Run("click " + (cp.x + 5) + " " + (cp.y + 5));
        s.Click("Apply");
        Assert.Contains("<Tween vel=\"0.75\" start=\"0\" delay=\"0\">", s.xml);
        Assert.Contains("<Checkpoint x=\"1.5\" y=\"0\" cp=\"1\" />", s.xml);
        s.Away();
        // Dragging the second checkpoint's marker moves both its text and TweenPREFABS[1].
        s.Drag(2.5f, 0.5f, 2.5f, 4.7f);
        Assert.Contains("<Checkpoint x=\"2.5\" y=\"4.7\" />", s.xml);
        Assert.Equal(4.7f, s.editor.TweenPREFABS[1].transform.position.y);
        // Two Del Tween clicks undo the two Add Tween clicks and leave no Tween element.
        s.Click("Del Tween");
        s.Click("Del Tween");
        Assert.DoesNotContain("Tween", s.xml);
    }

    [Fact]
    public void AddInternalDropsInsideTheSelectedObject()
    {
        Session s = new Session();
        s.Drop("Rock", 2, 1);
        s.Click("Add Internal");
        // Don't Add cancels and sets is_adding_internal back to 0; a second Add Internal shows the
        // Internals tab.
        s.Click("Don't Add");
        Assert.Equal(0, s.editor.is_adding_internal);
        s.Click("Add Internal");
        Assert.Equal(-0.32f, s.editor.InternalsGROUPS[0].transform.position.y);
        s.Away();
        // A cutter dropped at (3,0.5) goes inside Rock1 at (2,1) and is written relative as x 1, y
        // -0.5, while its world position stays (3,0.5,0).
        s.Drop("InternalCutter", 3, 0.5f);
        Assert.Contains("<Obj name=\"Rock1\" type=\"Rock\" x=\"2\" y=\"1\">\n\t\t<Obj name=\"InternalCutter1\" type=\"InternalCutter\" x=\"1\" y=\"-0.5\" />", s.xml.Replace("\r", ""));
        Assert.Equal(new Vector3(3, 0.5f, 0), s.Position("InternalCutter1"));
        s.Away();
        // Clicking the rock opens its window, where the child appears as a control named after it;
        // clicking that opens the child's window.
        s.ClickLevel(2, 1.4f);
        s.Click("InternalCutter1");
        Assert.Equal("InternalCutter1", s.editor.GUIwindowName);
    }

    [Fact]
    public void PickersFillTheFieldAndApply()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        // The knot picker writes at once, and the text is expected to show action knot with
        // knotdist 0 despite the typed 4.
        s.Field("knotdist", "4");
        s.Click("knot");
        Assert.Contains("action=\"knot\" knotdist=\"0\"", s.xml);
        s.Click("Scenery");
        // The music list is scrolled by 4 over OpeningTheme's spot before SmoothTheme is picked.
        Rect music = s.Control("OpeningTheme").rect;
        s.Run("scroll " + music.x + " " + music.y + " 4");
        s.Click("SmoothTheme");
        s.Click("CaveAmbiance");
        Assert.Contains("music=\"SmoothTheme\" ambiance=\"CaveAmbiance\"", s.xml);
    }

    [Fact]
    public void LevelSettingsAndSceneryButtons()
    {
        Session s = new Session();
        s.Drop("Bird", 1, 1);
        s.Click("Scenery");
        s.Field("left", "-5");
        // Blanking right removes that attribute from Region, while left keeps its typed -5.
        s.Field("right", "");
        s.Field("xscale", "2");
        // Dark Level turns the bird into BirdDark even though the level has a bird.
        s.Click("Dark Level");
        s.Click("Apply");
        Assert.Contains("<Region left=\"-5\" top=\"0\" bottom=\"0\" />", s.xml);
        Assert.Contains("xscale=\"2\"", s.xml);
        Assert.Contains("type=\"BirdDark\"", s.xml);
        s.Away();
        // The Forest background sets bg and brings types back to their light form; DarkCave sets
        // bg and turns them dark.
        Vector2 p = s.scene.PaletteButton("Forest");
        s.Run("click " + p.x + " " + p.y);
        Assert.Contains("bg=\"Forest\"", s.xml);
        Assert.Contains("type=\"Bird\"", s.xml);
        p = s.scene.PaletteButton("DarkCave");
        s.Run("click " + p.x + " " + p.y);
        Assert.Contains("bg=\"DarkCave\"", s.xml);
        Assert.Contains("type=\"BirdDark\"", s.xml);
    }

    [Fact]
    public void HintWindowEditsTheHintAndItsPath()
    {
        Session s = new Session();
        s.Click("Scenery");
        // Hint opens window type 32 and adds a hint whose path holds (0,0) and (1,0).
        s.Click("Hint");
        Assert.Equal(32, s.editor.GUIwindowType);
        Assert.Contains("<Path>\n\t\t\t<Checkpoint x=\"0\" y=\"0\" />\n\t\t\t<Checkpoint x=\"1\" y=\"0\" />", s.xml.Replace("\r", ""));
        s.Field("popup", "1");
        s.Field("key", "jump");
        // Add Last appends (0,0) and Del First drops the old first, leaving (1,0),(0,0); the drag
        // then moves (1,0) to (-4.7,2).
        s.Click("Add Last");
        s.Click("Del First");
        s.Away();
        s.Drag(1, 0, -4.7f, 2);
        Assert.Contains("popup=\"1\" arrow=\"0\" key=\"jump\">", s.xml);
        Assert.Contains("<Path>\n\t\t\t<Checkpoint x=\"-4.7\" y=\"2\" />\n\t\t\t<Checkpoint x=\"0\" y=\"0\" />\n\t\t</Path>", s.xml.Replace("\r", ""));
        // Add First puts (0,0) in front and Del Last drops the old (0,0), reversing the order.
        s.Click("Add First");
        s.Click("Del Last");
        Assert.Contains("<Path>\n\t\t\t<Checkpoint x=\"0\" y=\"0\" />\n\t\t\t<Checkpoint x=\"-4.7\" y=\"2\" />\n\t\t</Path>", s.xml.Replace("\r", ""));

        // A drag on the level during play records a path, and Import Hint takes it as the hint
        // path with points 0.6 apart: -2, -1.4, -0.8, -0.2.
        s.Click("Play");
        s.Drag(-2, 0, 0, 0);
        s.Click("Stop");
        s.Click("Basics");
        s.Click("Scenery");
        s.Click("Import Hint");
        Assert.Contains("<Path>\n\t\t\t<Checkpoint x=\"-2\" y=\"0\" />\n\t\t\t<Checkpoint x=\"-1.4\" y=\"0\" />\n\t\t\t<Checkpoint x=\"-0.8\" y=\"0\" />\n\t\t\t<Checkpoint x=\"-0.2\" y=\"0\" />\n\t\t</Path>", s.xml.Replace("\r", ""));
        s.Click("Hint");
        Assert.Equal(32, s.editor.GUIwindowType);
        // Split leaves one piece for each occurrence after the first, so Single proves that there
        // is one Hint object.
        Assert.Single(s.xml.Split("type=\"Hint\"").Skip(1));
    }

    [Fact]
    public void MarksFollowTheSelectionAndThePointer()
    {
        Session s = new Session();
        s.Drop("Rock", 2, 1);
        // The editor mark is drawn through the palette camera yet lands, to two decimals, on the
        // rock's screen point through the level camera.
        Vector3 mark = s.scene.paletteCamera.WorldToScreenPoint(s.editor.EditorMark.transform.position);
        Vector3 rock = s.scene.levelCamera.WorldToScreenPoint(s.Position("Rock1"));
        Assert.Equal(rock.x, mark.x, 2);
        Assert.Equal(rock.y, mark.y, 2);
        s.Click("Add Internal");
        s.Away();
        // While an internal is being added, this mark follows the pointer; Away clicks at GUI
        // (300,100), whose y counts from the top, so the screen point is (300, Screen.height -
        // 100).
        Vector3 pointer = s.scene.paletteCamera.WorldToScreenPoint(s.editor.InternalMark.transform.position);
        Assert.Equal(300, pointer.x, 2);
        Assert.Equal(Screen.height - 100, pointer.y, 2);
        // y -100 is the hidden spot for both marks, and play, the lights tab, scenery and a new
        // scene are each expected to hide them.
        System.Action hidden = () =>
        {
            Assert.Equal(-100, s.editor.EditorMark.transform.position.y);
            Assert.Equal(-100, s.editor.InternalMark.transform.position.y);
        };
        s.Click("Play");
        hidden();
        s.Click("Stop");
        s.Click("Lights");
        s.Click("Add Light");
        hidden();
        s.Click("Scenery");
        hidden();
        s.Click("New Scene");
        hidden();
    }
}
