using System.Linq;
using UnityEngine;
using Xunit;

public class EditorJobs
{
    [Fact]
    public void E1_StartLoadsTheTemplateAndShowsTheFirstBasicsGroup()
    {
        Session s = new Session();
        Assert.Contains("<Bonus ropehigh=\"25\" ropelow=\"20\" />", s.xml);
        Assert.Equal(-0.32f, s.editor.Items1GROUPS[0].transform.position.y);
        Assert.All(s.editor.ObjGroupsGroups.Skip(1), g => Assert.Equal(-10.32f, g.transform.position.y));
    }
}
