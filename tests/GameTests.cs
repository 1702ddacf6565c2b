/*
 * Tests build a Session, load TutorialLevel and press Play through Playing, then inspect CArrow
 * components among Host's scene objects and the shared CGameState.g. The tutorial level holds one
 * bird and a hint whose path runs from (1,0) to (3,2). Waits are taken from CArrow's constants, so
 * they follow any change to those constants.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the game pieces do, one test each, in a tutorial level played from the editor.</summary>
public class GameTests
{
    public const string TutorialLevel = "<Level><Obj name=\"Bird1\" type=\"Bird\" x=\"-3\" y=\"0\"/><Obj name=\"Hint\" type=\"Hint\" popup=\"0\" arrow=\"0\"><Path><Checkpoint x=\"1\" y=\"0\"/><Checkpoint x=\"3\" y=\"2\"/></Path></Obj></Level>";

    public static Session Playing()
    {
        Session s = new Session();
        s.Load(TutorialLevel);
        s.Click("Play");
        return s;
    }

    public static CArrow[] Arrows()
    {
        // Where(a => a) uses Unity's bool test on Object to drop scene objects that have no
        // CArrow.
        return Host.sceneObjects.Select(o => o.GetComponent<CArrow>()).Where(a => a).ToArray();
    }

    [Fact]
    public void AreaButtonClicksAndShowsTheHint()
    {
        Session s = new Session();
        s.Load(TutorialLevel);
        s.Run("click 40 40");
        // Before Play, the hint button gives only its click sound at volume 0.3; during play it
        // shows the hint as two arrows, and printPath has nothing recorded.
        Assert.StartsWith("CLICK volume 0.3", Host.sounds.Last());
        Assert.Empty(Arrows());
        s.Click("Play");
        s.Run("click 40 40");
        Assert.True(CGameState.g.m_hintShown);
        Assert.Equal(2, Arrows().Length);
        Assert.Equal(string.Empty, s.scene.screen.printPath());
    }

    [Fact]
    public void ArrowFadesInBlinksCarriesItsBubbleAndFollows()
    {
        Session s = new Session();
        GameObject bubble = new GameObject("Bubble");
        bubble.AddComponent<TextMesh>();
        Host.MakePrefab(bubble);
        CArrow arrow = (Object.Instantiate(s.scene.screen.m_arrowPrefab) as GameObject).GetComponent<CArrow>();
        arrow.m_textBubbleObject = bubble;
        Transform target = new GameObject("Target").transform;
        // The arrow is held 1 above its target, so after the target moves to (2,2) it sits at
        // (2,3) at NEW_Z within a frame.
        arrow.setArrow(target, 0, "Go", new Vector3(0, 1, 0), 10, true, false);
        Transform glyph = arrow.transform.Find("arrow");
        Assert.False(glyph.renderer.enabled);
        s.Run("wait " + (CArrow.FADEIN_TIME + 0.2f));
        Assert.True(glyph.renderer.enabled);
        Assert.Equal("A", glyph.GetComponent<TextMesh>().text);
        Assert.Equal("Go", arrow.transform.Find("Bubble(Clone)").GetComponent<TextMesh>().text);
        target.position = new Vector3(2, 2, 0);
        s.Run("wait 0.02");
        Assert.Equal(new Vector3(2, 3, CArrow.NEW_Z), arrow.transform.position);
        string seen = "";
        // The loop steps by Host.frameTime across BLINK_TIME + BLINK_DURATION, collecting the
        // glyph's text; a B must show, and the last frame must read A.
        for (float t = 0; t < CArrow.BLINK_TIME + CArrow.BLINK_DURATION; t += Host.frameTime)
        {
            s.Run("wait 0.02");
            seen += glyph.GetComponent<TextMesh>().text;
        }
        Assert.Contains("B", seen);
        Assert.EndsWith("A", seen);
    }

    [Fact]
    public void TutorialLevelShowsThePointerThenTheGuideAndRecordsThePath()
    {
        Session s = Playing();
        CArrow pointer = Arrows().Single();
        // The pointer starts at the first checkpoint and, after HINT_TIME, gives way to the guide.
        Assert.Equal(new Vector3(1, 0, CArrow.NEW_Z), pointer.transform.position);
        s.Run("wait " + (CArrow.HINT_TIME + 0.1f));
        Assert.True(CGameState.g.m_hintShown);
        Assert.False(pointer);
        CArrow guide = Arrows().Single();
        // Half a section in, the guide lies on the segment from (1,0) to (3,2), where y = x - 1.
        s.Run("wait " + (CArrow.TWEEN_DIST + CArrow.TIME_PER_SECTION / 2 - 0.1f));
        Assert.InRange(guide.transform.position.x, 1.2f, 2.8f);
        Assert.Equal(guide.transform.position.x - 1, guide.transform.position.y, 3);
        s.Run("wait " + CArrow.TIME_PER_SECTION);
        Assert.False(guide);
        s.Drag(-4, 1, -4, 2);
        // A drag at x -4 from y 1 to y 2 records points 0.6 apart: 1 and 1.6.
        Assert.Equal("<Checkpoint x=\"-4\" y=\"1\" /><Checkpoint x=\"-4\" y=\"1.6\" />", s.scene.screen.printPath());
    }
}
