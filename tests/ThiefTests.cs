/*
 * Checks the thieves that thiefLottery spawns in SampleScene: when they first appear, which grid
 * edge they start on, how fast the gap between spawns shrinks, and how they wait, move, freeze and
 * are removed. Each test restarts the scene through Play.Start with a fixed seed, so the random
 * draws repeat, then advances time with Program.Line and reads state from tagged objects or from
 * private fields. Side is the shared helper that turns a spawn position into an edge number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ThiefTests
{
    static List<GameObject> Thieves()
    {
        return GameObject.FindGameObjectsWithTag("enemyTag").ToList();
    }

    // The edge a thief stands on, by thiefLottery's numbering, or 0 where it is off the grid.
    static int Side(Vector3 p)
    {
        // Example: x = -1.71 gives column (-1.71 + 3.85) / 1.07 = 2, a whole number, so with y =
        // 3.8 this returns 1. Only whole columns 0 to 7 and rows 0 to 5 count, and the 0.001
        // tolerance absorbs float error.
        float column = (p.x + 3.85f) / 1.07f;
        float row = (p.y + 2.8f) / 1.07f;
        if (Math.Abs(Math.Abs(p.y) - 3.8f) < 0.001f && Math.Abs(column - Math.Round(column)) < 0.001f && column > -0.5f && column < 7.5f)
        {
            return p.y > 0 ? 1 : 2;
        }
        // The left and right edges at x = ±4.95 are checked by row in the same way, and a point
        // that matches neither returns 0.
        if (Math.Abs(Math.Abs(p.x) - 4.95f) < 0.001f && Math.Abs(row - Math.Round(row)) < 0.001f && row > -0.5f && row < 5.5f)
        {
            return p.x > 0 ? 3 : 4;
        }
        return 0;
    }

    [Fact]
    public void ThiefAppearsAtAnEdgeCellEveryLotteryTime()
    {
        Play.Start("SampleScene", 2);
        // No thief is expected at 1.9 seconds. Another 0.2 seconds passes the two-second mark, and
        // then exactly one thief must exist.
        Program.Line("1.9");
        Assert.Empty(Thieves());
        Program.Line("0.2");
        var thief = Assert.Single(Thieves());
        Assert.Equal("Thief(Clone)", thief.name);
        Assert.NotEqual(0, Side(thief.transform.position));
    }

    [Fact]
    public void ThievesComeFromAllFourSidesOnTheirGrid()
    {
        Play.Start("SampleScene", 2);
        var seen = new HashSet<GameObject>();
        var sides = new HashSet<int>();
        // Thirty-nine half-second steps cover 19.5 seconds, which stops short of the rest that
        // begins at 20 seconds and clears the thieves.
        for (int i = 0; i < 39; i++)
        {
            Program.Line("0.5");
            // seen.Add returns true only the first time a thief is met, so each thief is measured
            // once. That happens within half a second of its spawn, while it is still waiting on
            // its cell.
            foreach (var thief in Thieves().Where(seen.Add))
            {
                sides.Add(Side(thief.transform.position));
            }
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, sides.OrderBy(s => s));
    }

    [Fact]
    public void LotteryGapShrinksWithTimeLevelAndChoicesDownToItsFloorAndWrapsBelowTenthOfASecond()
    {
        Play.Start("SampleScene", 607);
        var lottery = Play.Find<thiefLottery>("ThiefGenerater");
        var rest = Play.Find<RestCount>("TimerIcon");
        Play.Until(() => rest.NowRest == 1, 21);
        // The first rest comes at about 20 seconds, when the gap is expected to be 2 - 20/60, one
        // sixtieth of a second less for each second played.
        Assert.Equal(2f - 20f / 60, (float)Play.Field(lottery, "LotteryTime"), 0.005f);
        // A hard choice takes a whole second off, giving 1 - 20/60. The 18 seconds that follow
        // take off another 18/60.
        Program.Line("D");
        Assert.Equal(1f - 20f / 60, (float)Play.Field(lottery, "LotteryTime"), 0.005f);
        Program.Line("18");
        Assert.Equal(1f - 38f / 60, (float)Play.Field(lottery, "LotteryTime"), 0.005f);
        // D as soon as the next rest begins still counts, once.
        Play.Until(() => rest.NowRest == 3, 3);
        Program.Line("D 0.05");
        // The gap is expected to hold at 0.5 instead of going below it, and to read 0.15 after 15
        // more seconds.
        Assert.Equal(0.5f, (float)Play.Field(lottery, "LotteryTime"), 0.005f);
        Program.Line("15");
        Assert.Equal(0.15f, (float)Play.Field(lottery, "LotteryTime"), 0.005f);
    }

    [Fact]
    public void ThiefWaitsThenDriftsIntoTheField()
    {
        Play.Start("SampleScene", 2);
        // The thief exists at 2.1 seconds. After 0.8 more seconds it must still be on its spawn
        // cell, and after a further 0.5 seconds it must have moved toward the centre.
        Program.Line("2.1");
        var thief = Assert.Single(Thieves()).transform;
        var spawn = thief.position;
        Program.Line("0.8");
        Assert.Equal(spawn, thief.position);
        Program.Line("0.5");
        var moved = thief.position - spawn;
        // Sides 1 and 2 are the top and bottom edges, so those thieves move only in y. Thieves
        // from sides 3 and 4 move only in x.
        if (Side(spawn) <= 2)
        {
            Assert.Equal(0f, moved.x);
            Assert.True(Math.Abs(thief.position.y) < Math.Abs(spawn.y));
        }
        else
        {
            Assert.Equal(0f, moved.y);
            Assert.True(Math.Abs(thief.position.x) < Math.Abs(spawn.x));
        }
    }

    [Fact]
    public void ThievesFreezeOnceTheHouseIsCaughtAndLeaveAtKillTime()
    {
        Play.Start("SampleScene", 20);
        var killer = Play.Find<houseKiller>("House");
        // With seed 20 the house is expected to be caught within 15 seconds. Every thief's
        // position is then recorded, and each must be unchanged half a second later.
        Play.Until(() => killer.TureKillStart == 1, 15);
        var frozen = Thieves().ToDictionary(t => t, t => t.transform.position);
        Program.Line("0.5");
        Assert.All(frozen, t => Assert.Equal(t.Value, t.Key.transform.position));

        Play.Start("SampleScene", 34);
        var rest = Play.Find<RestCount>("TimerIcon");
        // Setting untilRestTime to 100 keeps the first rest away. A rest clears the thieves, so
        // without this the first thief could not live out its time.
        typeof(RestCount).GetField("untilRestTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rest, 100f);
        Program.Line("2.1");
        var first = Assert.Single(Thieves());
        Program.Line("39.5");
        // Unity's overloaded == reports a destroyed object as null. The thief must therefore still
        // exist at 41.6 seconds and be gone by 42.6 seconds.
        Assert.True(first != null);
        Program.Line("1");
        Assert.True(first == null);
    }
}
