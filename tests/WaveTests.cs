/*
 * Checks the rest cycle, the score and the game-over flow of SampleScene through the RestCount,
 * Score and houseKiller components. Each test restarts the scene with a fixed seed and advances
 * time with Program.Line. Some tests also read the console text captured by Play.Start to see
 * which animations and music played. A rest begins after 20 seconds of play, and A or D ends it by
 * choosing an easy or a hard setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WaveTests
{
    [Fact]
    public void RestPanelComesDownAfterUntilRestTimeAndAChoiceEndsIt()
    {
        var output = Play.Start("SampleScene", 2);
        var rest = Play.Find<RestCount>("TimerIcon");
        var panel = rest.GetComponent<RectTransform>();
        // At 19.9 seconds the rest has not started. Half a second later the panel must be down at
        // rest 1, with no thief left.
        Program.Line("19.9");
        Assert.Equal(0, rest.NowRest);
        Program.Line("0.5");
        Assert.Equal(1, rest.NowRest);
        Assert.Equal(0f, panel.anchoredPosition.y);
        Assert.Contains("TimerIcon plays restDown once", output.ToString());
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemyTag"));
        // A ends the rest, so NowRest moves on to 2 and the panel returns to 650.
        Program.Line("A 0.5");
        Assert.Equal(2, rest.NowRest);
        Assert.Equal(650f, panel.anchoredPosition.y);
        Assert.Contains("TimerIcon plays restUp once", output.ToString());
    }

    [Fact]
    public void EasyAndHardChoicesChangeBonusInvincibilityAndThiefLevel()
    {
        // Each tuple pairs a key with the bonus, invincibility and thief level it should set: A
        // gives -1, 1 and 0, and D gives 1, 0 and 1.
        foreach (var (key, bonus, muteki, level) in new[] { ("A", -1f, 1, 0), ("D", 1f, 0, 1) })
        {
            Play.Start("SampleScene", 2);
            var rest = Play.Find<RestCount>("TimerIcon");
            Program.Line("20.1");
            Program.Line(key);
            Assert.Equal(bonus, rest.ScoreBonus);
            Assert.Equal(muteki, rest.MutekiHantei);
            Assert.Equal(level, rest.thiefLevel);
        }
    }

    [Fact]
    public void ScoreGrowsOnePointASecond()
    {
        Play.Start("SampleScene", 2);
        // At one point a second, 3.5 seconds are expected to show as 3, with the fraction dropped.
        Program.Line("3.5");
        Assert.Equal("Score 3", Play.Find<TMPro.TextMeshProUGUI>("Score").text);
    }

    [Fact]
    public void ScoreRateFollowsTheBonusAndStandsStillInARest()
    {
        foreach (var (key, rate) in new[] { ("D", 2f), ("A", 0.5f) })
        {
            Play.Start("SampleScene", 298);
            var score = Play.Find<Score>("Score");
            // At 20.1 seconds the rest has begun, and the time score must not move while it lasts.
            Program.Line("20.1");
            float before = (float)Play.Field(score, "TimeRelatedScore");
            Program.Line("2");
            Assert.Equal(before, (float)Play.Field(score, "TimeRelatedScore"));
            Program.Line(key);
            Program.Line("4");
            // The key line plus the four seconds are counted as 241 frames at 60 a second. D
            // doubles that gain and A halves it, and precision 2 allows for float drift.
            Assert.Equal(before + rate * 241 / 60, (float)Play.Field(score, "TimeRelatedScore"), 2);
        }
    }

    [Fact]
    public void EndPanelShowsTheStillScoreAndDRestartsOrAGoesToTop()
    {
        foreach (var (key, scene) in new[] { ("D", "SampleScene"), ("A", "Top") })
        {
            var output = Play.Start("SampleScene", 20);
            var killer = Play.Find<houseKiller>("House");
            var panel = Play.Find<RectTransform>("EndCanvas");
            Play.Until(() => killer.TureKillStart == 1, 15);
            // 1.2 seconds after the catch the end panel must be down, and the score it shows must
            // stop growing.
            Program.Line("1.2");
            Assert.Equal(0f, panel.anchoredPosition.y);
            Assert.Contains("EndCanvas plays gameOver once", output.ToString());
            var score = Play.Find<Score>("Score");
            int final = score.TotalScoer;
            Program.Line("2");
            Assert.Equal(final, score.TotalScoer);
            Assert.Equal("Score " + final, Play.Find<TMPro.TextMeshProUGUI>("EndCanvas").text);
            Program.Line(key);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void MusicStopsOnTheCatchAndSwitchesOnceTheHouseIsGone()
    {
        var output = Play.Start("SampleScene", 20);
        var killer = Play.Find<houseKiller>("House");
        Program.Line("");
        Assert.Contains("BGM plays bgm1", output.ToString());
        Play.Until(() => killer.TureKillStart == 1, 15);
        // One frame after the catch the first track must have stopped. The second track must start
        // only a second later.
        Program.Line("");
        Assert.Contains("BGM stops bgm1", output.ToString());
        Assert.DoesNotContain("bgm2", output.ToString());
        Program.Line("1");
        Assert.Contains("BGM plays bgm2", output.ToString());
    }
}
