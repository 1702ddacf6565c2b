/*
 * Each test loads a small level through Session.Load or starts from GameTests.Playing, acts once
 * or twice and checks one rule in the level text, the editor's fields or the scene. Several levels
 * place a bird at y -20, which keeps them from loading as dark, as
 * LoadedLevelIsDarkOnlyWithoutABird shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the editor and the game pieces rest on, through the same scene.</summary>
public class Rules
{
    static Session Loaded(string level)
    {
        Session s = new Session();
        s.Load(level);
        return s;
    }

    [Fact]
    public void NamesTakeTheFirstFreeSuffix()
    {
        Session s = Loaded("<Level><Obj name=\"Bird1\" type=\"Bird\" x=\"-3\"/><Obj name=\"Bird3\" type=\"Bird\" x=\"3\"/><Obj name=\"Rock1\" type=\"Rock\" y=\"3\"/></Level>");
        s.Drop("Bird", 0, -3);
        // Bird1 and Bird3 exist, so the drop takes the gap, Bird2.
        Assert.Contains("name=\"Bird2\"", s.xml);
        s.Away();
        s.ClickLevel(0, 3);
        s.Field("Name", "Bird");
        s.Run("key Return");
        // Renaming Rock1 to Bird finds Bird1 to Bird3 taken, so it becomes Bird4 and keeps type
        // Rock.
        Assert.Contains("name=\"Bird4\" type=\"Rock\"", s.xml);
    }

    [Fact]
    public void DarkLevelTurnsEachTypeIntoItsOwnTwinAndBack()
    {
        string[] types = { "Bird", "Rock", "Wheel1", "Wheel2", "Cutter", "DoubleCutter", "InternalCutter", "Pulley", "Cage", "Cannon", "CannonBase", "Rope" };
        Session s = Loaded("<Level>" + string.Concat(types.Select(t => "<Obj name=\"" + t + "\" type=\"" + t + "\" y=\"-20\"/>")) + "</Level>");
        s.Click("Scenery");
        s.Click("Dark Level");
        s.Click("Apply");
        // Dark Level appends Dark to every listed type, and a second Dark Level removes it again.
        Assert.All(types, t => Assert.Contains("name=\"" + t + "\" type=\"" + t + "Dark\"", s.xml));
        s.Click("Dark Level");
        s.Click("Apply");
        Assert.All(types, t => Assert.Contains("name=\"" + t + "\" type=\"" + t + "\"", s.xml));
    }

    [Fact]
    public void WindowTypesFoldOntoSharedWindows()
    {
        Session s = Loaded("<Level><Obj name=\"Bird1\" type=\"Bird\" y=\"-20\"/><Obj name=\"P1\" type=\"PulleyNoCollider\" x=\"-6\"/><Obj name=\"P2\" type=\"Pulley\" x=\"-3\"/><Obj name=\"F1\" type=\"Foo\"/><Obj name=\"C1\" type=\"CageDark\" x=\"3\"/></Level>");
        s.ClickLevel(-6, 0);
        Assert.Equal(2, s.editor.GUIwindowType);
        // PulleyNoCollider and Pulley share window 2, told apart by the toggle: on for the first,
        // off for the second.
        Assert.Equal("on", s.Control("PulleyNoCollider").value);
        s.ClickLevel(-3, 0);
        Assert.Equal(2, s.editor.GUIwindowType);
        Assert.Equal("off", s.Control("PulleyNoCollider").value);
        s.ClickLevel(0, 0);
        // An unknown type such as Foo gets window 9999, which is expected to draw a label reading
        // Z.
        Assert.Equal(9999, s.editor.GUIwindowType);
        Assert.Contains(Host.drawn, d => d.kind == "Label" && d.text == "Z");
        s.ClickLevel(3, 0);
        // With a bird present, C1 loads as a light Cage and opens window 3.
        Assert.Equal(3, s.editor.GUIwindowType);
    }

    [Fact]
    public void DropOutsideTheLevelAddsNothing()
    {
        Session s = new Session();
        string before = s.xml;
        s.Drop("Bird", 7.6f, 0);
        s.Drop("Bird", 0, -5.6f);
        // Drops at x 7.6 or y -5.6 change nothing, while (7.4,5.4) is still inside the level.
        Assert.Equal(before, s.xml);
        s.Drop("Bird", 7.4f, 5.4f);
        Assert.Contains("x=\"7.4\" y=\"5.4\"", s.xml);
    }

    [Fact]
    public void MovesSnapToTenthsAndWithShiftToHundredths()
    {
        Session s = new Session();
        s.Drop("Rock", 0, 0);
        s.Drag(0, 0, 1.234f, 0.567f);
        // Plain moves snap to tenths, so 1.234 becomes 1.2 and 0.567 becomes 0.6; with shift,
        // 2.234 and 1.567 give 2.23 and 1.57.
        Assert.Contains("x=\"1.2\" y=\"0.6\"", s.xml);
        s.Drag(1.2f, 0.6f, 2.234f, 1.567f, true);
        Assert.Contains("x=\"2.23\" y=\"1.57\"", s.xml);
        s.Run("hold LeftArrow 0.1 shift", "wait 1");
        // A short shift+LeftArrow hold moves one hundredth, 2.23 to 2.22, written after the wait.
        Assert.Contains("x=\"2.22\" y=\"1.57\"", s.xml);
    }

    [Fact]
    public void BlankOptionalFieldRemovesItsAttributeWhileBlankXOrYKeeps()
    {
        Session s = Loaded("<Level><Obj name=\"Bird1\" type=\"Bird\" y=\"-20\"/><Obj name=\"Rock1\" type=\"Rock\" x=\"1\" y=\"2\" ang=\"30\" scale=\"2\"/></Level>");
        s.ClickLevel(1, 2);
        s.Field("ang", "");
        s.Field("X", "");
        s.Field("Y", "");
        s.Run("key Return");
        // The blank ang removes that attribute, while blank X and Y keep the old 1 and 2.
        Assert.Contains("<Obj name=\"Rock1\" type=\"Rock\" x=\"1\" y=\"2\" scale=\"2\" />", s.xml);
    }

    [Fact]
    public void UnknownParentReverts()
    {
        Session s = Loaded("<Level><Obj name=\"Rock1\" type=\"Rock\" x=\"1\" y=\"2\"/></Level>");
        s.ClickLevel(1, 2);
        s.Field("Parent", "Nobody");
        s.Run("key Return");
        // An unknown parent leaves Rock1 top-level, clears the parent field and sets no transform
        // parent.
        Assert.StartsWith("<Level>\n\t<Obj name=\"Rock1\"", s.xml.Replace("\r", ""));
        Assert.Equal(string.Empty, s.editor.GUIwindowParentNameNew);
        Assert.Null(GameObject.Find("Objects/Rock1").transform.parent);
    }

    [Fact]
    public void LoadedLevelIsDarkOnlyWithoutABird()
    {
        Session s = Loaded("<Level><Obj name=\"Bird1\" type=\"Bird\"/><Obj name=\"Rock1\" type=\"RockDark\"/></Level>");
        // With a bird, RockDark loads as Rock; without one, the level is dark and Rock becomes
        // RockDark.
        Assert.False(s.editor.GUIdarklevel);
        Assert.Contains("type=\"Rock\"", s.xml);
        s = Loaded("<Level><Obj name=\"Rock1\" type=\"Rock\"/></Level>");
        Assert.True(s.editor.GUIdarklevel);
        Assert.Contains("type=\"RockDark\"", s.xml);
    }

    [Fact]
    public void TweenCheckpointWithoutXOrYTakesTheObjects()
    {
        Session s = Loaded("<Level><Obj name=\"Rock1\" type=\"Rock\" x=\"5\" y=\"1\"><Tween vel=\"1\" start=\"0\"><Checkpoint y=\"3\"/><Checkpoint x=\"2\"/></Tween></Obj></Level>");
        s.ClickLevel(5, 1);
        s.Click("Apply");
        Assert.Contains("<Tween vel=\"1\" start=\"0\" delay=\"0\">", s.xml);
        // A checkpoint without x takes the object's 5, one without y takes its 1, and Apply writes
        // the missing delay as 0.
        Assert.Contains("<Checkpoint x=\"5\" y=\"3\" />", s.xml);
        Assert.Contains("<Checkpoint x=\"2\" y=\"1\" />", s.xml);
        Assert.Equal(new Vector3(5, 3, 0), s.editor.TweenPREFABS[0].transform.position);
    }

    [Fact]
    public void AreaButtonFiresOnlyOnReleaseOverItAndTheNearerWins()
    {
        Session s = GameTests.Playing();
        // Releasing away from the button still plays the click sound but does not show the hint.
        s.Run("drag 40 40 300 300");
        Assert.StartsWith("CLICK", Host.sounds.Single());
        Assert.False(CGameState.g.m_hintShown);

        GameObject other = new GameObject("Other");
        other.AddComponent<BoxCollider>();
        other.AddComponent<CAreaButton>();
        // A collider placed 1 lower in z than the hint button takes the click; placed 1 higher, it
        // lets the hint show.
        other.transform.position = s.scene.hintButton.transform.position + new Vector3(0, 0, -1);
        s.Run("click 40 40");
        Assert.False(CGameState.g.m_hintShown);
        other.transform.position = s.scene.hintButton.transform.position + new Vector3(0, 0, 1);
        s.Run("click 40 40");
        Assert.True(CGameState.g.m_hintShown);
    }

    [Fact]
    public void ArrowsCloseFadeAndAreDestroyed()
    {
        Session s = GameTests.Playing();
        CArrow pointer = GameTests.Arrows().Single();
        s.Click("Stop");
        // Stop makes the pointer fade and be destroyed within FADEIN_TIME + 0.05 s.
        s.Run("wait " + (CArrow.FADEIN_TIME + 0.05f));
        Assert.False(pointer);

        CArrow arrow = (Object.Instantiate(s.scene.screen.m_arrowPrefab) as GameObject).GetComponent<CArrow>();
        // Set with 0.5 as its fourth argument, the arrow reads A at 0.48 s, @ at 0.5 s, and is
        // gone by 0.6 s.
        arrow.setArrow(new Vector2(0, 0), 0, "", 0.5f, false, false);
        s.Run("wait 0.48");
        Assert.Equal("A", arrow.transform.Find("arrow").GetComponent<TextMesh>().text);
        s.Run("wait 0.02");
        Assert.Equal("@", arrow.transform.Find("arrow").GetComponent<TextMesh>().text);
        s.Run("wait 0.1");
        Assert.False(arrow);
    }
}
