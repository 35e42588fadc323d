/*
 * Checks the heroes that Z places and the bullets they fire in SampleScene, where heroCoolTime is
 * 3 and hero clones are named "Hero(Clone)" by Instantiate. Named searches only Engine.objects, so
 * the hero and bullet prefabs themselves are never counted. Time moves only through Program.Line,
 * one frame per line without a number and 60 frames per second otherwise.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class HeroTests
{
    static GameObject[] Named(string name)
    {
        return Engine.objects.Where(o => o.name == name).ToArray();
    }

    [Fact]
    public void ZPutsAHeroOnAnUnusedCellOnceHeroCoolTimeHasPassed()
    {
        Play.Start("SampleScene", 2);
        Program.Line("Z");
        Program.Line("2.9");
        Program.Line("Z");
        // The first Z and then 2.9 s make 175 frames, so the Z at frame 176 comes at about 2.92 s.
        // No hero is expected yet.
        Assert.Empty(Named("Hero(Clone)"));
        Program.Line("0.1");
        Program.Line("Z");
        Program.Line("Z");
        // Six more frames pass 3 s. Two presses then give exactly one hero, so the second press
        // inside the new cool time adds none.
        var first = Assert.Single(Named("Hero(Clone)")).transform.position;
        Program.Line("3");
        Program.Line("Z");
        var second = Named("Hero(Clone)")[1].transform.position;
        Assert.NotEqual(first, second);
        foreach (var p in new[] { first, second })
        {
            // Every hero must stand on one of 5 x values and one of 3 y values, a grid of 15
            // cells.
            Assert.Contains(p.x, new[] { 2.75f, 1.65f, -0.55f, -1.65f, -2.75f });
            Assert.Contains(p.y, new[] { 1.65f, -0.55f, -1.65f });
        }
        for (int i = 2; i < 15; i++)
        {
            Program.Line("3");
            Program.Line("Z");
        }
        // Fifteen presses 3 s apart should fill all 15 cells, each with its own position.
        Assert.Equal(15, Named("Hero(Clone)").Select(h => h.transform.position).Distinct().Count());
        // All 15 cells are taken: a 16th Z does nothing.
        Program.Line("3");
        // The press runs on a task with a 5 s limit, so the test fails instead of hanging if
        // Program.Line never returns.
        Assert.True(Task.Run(() => Program.Line("Z")).Wait(5000));
        Assert.Equal(15, Named("Hero(Clone)").Length);
    }

    [Fact]
    public void HeroFiresFourBulletsThatMoveTwentyUnitsAndLeaveAfterFiveSeconds()
    {
        Play.Start("SampleScene", 2);
        Program.Line("3");
        Program.Line("Z");
        Program.Line("Space");
        var hero = Named("Hero(Clone)")[0].transform.position;
        // Each volley must hold exactly one clone of each of the four bullet prefabs. Single
        // throws if there is none or more than one.
        var volley = new[] { "UpBullet", "DownBullet", "RightBullet", "LeftBullet" }.Select(n => Named(n + "(Clone)").Single()).ToArray();
        // After 1.2 s each bullet should sit exactly 20 units from the hero in its own direction.
        Program.Line("1.2");
        Assert.Equal(hero + new Vector3(0, 20, 0), volley[0].transform.position);
        Assert.Equal(hero + new Vector3(0, -20, 0), volley[1].transform.position);
        Assert.Equal(hero + new Vector3(20, 0, 0), volley[2].transform.position);
        Assert.Equal(hero + new Vector3(-20, 0, 0), volley[3].transform.position);
        Program.Line("4");
        // After 5.2 s in all, each bullet should compare equal to null, which the stub's == gives
        // for a destroyed object.
        Assert.All(volley, bullet => Assert.True(bullet == null));
    }
}
