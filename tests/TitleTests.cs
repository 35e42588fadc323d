/*
 * Checks the Top title scene: the HowTo panel sliding, which keys load the game, and an End object
 * that must survive a scene load and quit on Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TitleTests
{
    [Fact]
    public void HowToPanelSlidesAndDLoadsTheGame()
    {
        Program.Start("Top");
        var howTo = GameObject.Find("HowTo").GetComponent<RectTransform>();
        // A lowers the panel to y = 0, Space raises it back to 650, and after that D loads
        // SampleScene.
        Program.Line("A 0.5");
        Assert.Equal(0f, howTo.anchoredPosition.y);
        Program.Line("Space 0.5");
        Assert.Equal(650f, howTo.anchoredPosition.y);
        Program.Line("D");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("House"));
    }
}

public class TitleRuleTests
{
    [Fact]
    public void DOrAWhileHowToIsDownOnlyCloseIt()
    {
        Play.Start("Top");
        var howTo = Play.Find<RectTransform>("HowTo");
        foreach (var key in new[] { "D", "A" })
        {
            // While the panel is down, both D and A must only close it, and the scene must stay
            // Top.
            Program.Line("A 0.5");
            Program.Line(key + " 0.5");
            Assert.Equal("Top", SceneManager.GetActiveScene().name);
            Assert.Equal(650f, howTo.anchoredPosition.y);
        }
    }

    [Fact]
    public void EscapeQuitsAndTheQuitterOutlivesSceneLoads()
    {
        Play.Start("Top");
        var quitter = GameObject.Find("End");
        Program.Line("D");
        // Finding the very same instance after the load shows that End is kept across the scene
        // change and not recreated.
        Assert.True(GameObject.Find("End") == quitter);
        Assert.False(Engine.Quit);
        Program.Line("Escape");
        Assert.True(Engine.Quit);
    }
}
