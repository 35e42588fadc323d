/*
 * Tests the house's grid steps, its edge and how a thief's catch depends on the rest and
 * invincibility timers in SampleScene. The house starts at (1.5, 0.41), with moveTime 0.2 and
 * moveLength 1.07, and untilRestTime is 20. Play.Start returns the captured output, and the other
 * Play helpers place a thief, find components or wait for a condition. Expected positions are sums
 * of whole steps of 1.07.
 */
using UnityEngine;
using Xunit;

public class HouseTests
{
    [Fact]
    public void HeldArrowStepsTheHouseOneCellPerMoveTime()
    {
        var output = Play.Start("SampleScene", 2);
        var house = GameObject.Find("House").transform;
        Program.Line("UpArrow 0.5");
        Program.Line("0.3");
        // Holding up for 30 frames and then waiting 18 should give two steps: 0.41 + 2 × 1.07 =
        // 2.55.
        Assert.Equal(0.41f + 2 * 1.07f, house.position.y, 3);
        Assert.Equal(1.5f, house.position.x, 3);
        // The step sound is a PlayOneShot, which the stub prints with "once".
        Assert.Contains("House plays houseStep once", output.ToString());
    }

    [Fact]
    public void HouseStopsAtTheGridEdgeAndOnceCaught()
    {
        Play.Start("SampleScene", 2);
        var house = GameObject.Find("House").transform;
        Program.Line("RightArrow 2");
        Program.Line("0.3");
        // Two seconds of holding right still give only two steps, stopping at x = 3.64, the edge
        // the test name refers to.
        Assert.Equal(1.5f + 2 * 1.07f, house.position.x, 3);
        Play.ThiefOnHouse();
        Program.Line("LeftArrow 0.5");
        // After the thief is placed on the house, 0.5 s of holding left should leave x unchanged.
        Assert.Equal(1.5f + 2 * 1.07f, house.position.x, 3);
    }

    [Fact]
    public void ThiefCatchesTheHouseWhichIsRemovedLater()
    {
        var output = Play.Start("SampleScene", 20);
        var killer = Play.Find<houseKiller>("House");
        // Waits until TureKillStart becomes 1, with 15 as Play.Until's second argument.
        Play.Until(() => killer.TureKillStart == 1, 15);
        Assert.Contains("House plays houseCaught once", output.ToString());
        Assert.Equal(0.6f, killer.GetComponent<AudioSource>().volume);
        Program.Line("0.7");
        Assert.True(GameObject.Find("House") != null);
        Program.Line("0.1");
        // The house is expected to still be found after 0.7 s but gone 0.1 s later. Find searches
        // only live objects, and == treats a destroyed object as null.
        Assert.True(GameObject.Find("House") == null);
    }

    [Fact]
    public void NoCatchDuringARestOrInvincibility()
    {
        Play.Start("SampleScene", 2);
        var killer = Play.Find<houseKiller>("House");
        var rest = Play.Find<RestCount>("TimerIcon");
        // 20.1 s passes the untilRestTime of 20, so the thief placed next lands during a rest and
        // must not set TureKillStart.
        Program.Line("20.1");
        Play.ThiefOnHouse();
        Assert.Equal(0f, killer.TureKillStart);
        Program.Line("A");
        Play.ThiefOnHouse();
        Assert.Equal(0f, killer.TureKillStart);
        Program.Line("9.9");
        Assert.Equal(1, rest.MutekiHantei);
        Program.Line("0.2");
        // After A, MutekiHantei should still be 1 at 9.9 s and back to 0 by 10.1 s. After that, a
        // thief on the house sets TureKillStart to 1 again.
        Assert.Equal(0, rest.MutekiHantei);
        Assert.Equal(0f, killer.TureKillStart);
        Play.ThiefOnHouse();
        Assert.Equal(1f, killer.TureKillStart);
    }
}
