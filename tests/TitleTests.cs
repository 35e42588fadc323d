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
        Program.Line("A 0.5");
        Assert.Equal(0f, howTo.anchoredPosition.y);
        Program.Line("Space 0.5");
        Assert.Equal(650f, howTo.anchoredPosition.y);
        Program.Line("D");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("House"));
    }
}
