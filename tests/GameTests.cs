using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    readonly GameObject manager = Example.LayOut();
    readonly GameManager game;

    public GameTests()
    {
        game = manager.GetComponent<GameManager>();
        manager.SendMessage("Start");
    }

    [Fact]
    public void StartShowsTheStartPanel()
    {
        Assert.True(game.FindIncludingInactive("Start Game").activeSelf);
        Assert.False(game.FindIncludingInactive("Playing").activeSelf);
        Assert.False(game.loseScreen.activeSelf);
        Assert.All(game.playerHealth, h => Assert.Equal(manager.GetComponent<Play>().aliveColor, h.GetComponent<Image>().color));
    }
}
