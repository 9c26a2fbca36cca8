/*
 * Tests the guessing game on the same in-memory scene that Example.LayOut builds, driving it the
 * way the console host does. Each test gets a fresh scene and one Start message. Press and Choose
 * stand in for a button click or a dropdown change, and both always end with an Update frame, so
 * every assertion sees the state after that frame. Results are read from which panels are active,
 * the Stats fields, the Text components and Example.Health.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, and LayOut loads a new empty scene, so tests
    /// share no objects.
    /// </summary>
    readonly GameObject manager = Example.LayOut();
    readonly GameManager game;

    public GameTests()
    {
        game = manager.GetComponent<GameManager>();
        manager.SendMessage("Start");
    }

    /// <summary>
    /// The message runs first and the frame second, in the same order as the loop in Example.Main.
    /// </summary>
    void Press(string button)
    {
        manager.SendMessage(button);
        manager.SendMessage("Update");
    }

    void Choose(int difficulty)
    {
        // The dropdown sits under the Start Game panel, which can be inactive, and GameObject.Find
        // skips objects that are not active in the hierarchy.
        game.FindIncludingInactive("Dropdown").GetComponent<Dropdown>().value = difficulty;
        manager.SendMessage("Update");
    }

    void PlayEasy()
    {
        Choose(0);
        Press("PlayGame");
    }

    [Fact]
    public void StartShowsTheStartPanel()
    {
        Assert.True(game.FindIncludingInactive("Start Game").activeSelf);
        Assert.False(game.FindIncludingInactive("Playing").activeSelf);
        Assert.False(game.loseScreen.activeSelf);
        Assert.Equal("green green green", Example.Health(game));
    }

    [Theory]
    [InlineData(0, 50, 25)]
    [InlineData(1, 100, 50)]
    [InlineData(2, 200, 100)]
    public void TheDropdownPicksThePresets(int choice, int max, int guess)
    {
        Choose(choice);
        Assert.Equal((0, max, guess), (game.stats.startminGuess, game.stats.startmaxGuess, game.stats.startGuess));
    }

    [Fact]
    public void PlayGameStartsARoundThatLocksTheDifficulty()
    {
        PlayEasy();
        Assert.False(game.FindIncludingInactive("Start Game").activeSelf);
        Assert.True(game.FindIncludingInactive("Playing").activeSelf);
        // The easy preset's max of 50 is not among the possible hidden numbers.
        Assert.InRange(game.stats.aiGuess, 0, 49);
        Choose(2);
        // Once a round is running, choosing hard leaves the easy max of 50 in place.
        Assert.Equal(50, game.stats.startmaxGuess);
    }

    [Fact]
    public void AFrameShowsTheNextGuessRoundedDown()
    {
        PlayEasy();
        Press("Higher");
        // The easy opening guess is 25, so Higher makes 25 the min, and the new guess is (25 + 50)
        // / 2 = 37.5, shown as 37.
        Assert.Equal("37", game.guessText.text);
    }

    [Fact]
    public void HonestHintsReachTheHiddenNumber()
    {
        PlayEasy();
        // Halving a range of 50 numbers needs at most six hints, because 2^6 = 64 covers all 50.
        for (int i = 0; i < 6 && !game.loseScreen.activeSelf; i++)
            Press(game.stats.aiGuess >= game.stats.guess ? "Higher" : "Lower");
        Assert.Equal("You guess right! The guess was: " + game.stats.aiGuess, game.loseScreen.GetComponentInChildren<Text>().text);
        // The hidden number is random, so the test starts new rounds until it equals the opening
        // guess.
        do PlayEasy(); while (game.stats.aiGuess != 25); // the opening guess wins with no hint
        Assert.Equal("You guess right! The guess was: 25", game.loseScreen.GetComponentInChildren<Text>().text);
    }

    [Theory]
    [InlineData("Higher", 0)]
    [InlineData("Lower", 49)]
    public void ABoundPastTheHiddenNumberGoesBackToThePresetEdge(string hint, int hidden)
    {
        PlayEasy();
        // Overwriting the hidden number after PlayGame pins each outcome.
        game.stats.aiGuess = hidden;
        Press(hint);
        Assert.Equal((0, 50), (game.stats.MinGuess, game.stats.maxGuess));
    }

    [Fact]
    public void EachMissMarksOneSlotAndTheLoseScreenWaitsForAllRed()
    {
        PlayEasy();
        game.stats.aiGuess = 37;
        // By the trace above, Higher makes the next guess 37, so this hint wins the round.
        Press("Higher"); // a won round first, then a lost one
        Press("ResetButton");
        PlayEasy();
        game.stats.aiGuess = 0;
        // Each miss turns the leftmost slot that is not yet red one step down, from green to
        // yellow to red.
        foreach (var slots in new[] { "yellow green green", "red green green", "red yellow green", "red red green", "red red yellow" })
        {
            Press("Higher");
            Assert.Equal(slots, Example.Health(game));
            Assert.False(game.loseScreen.activeSelf);
        }
        Press("Higher");
        Assert.Equal("red red red", Example.Health(game));
        Assert.Equal("You lose!", game.loseScreen.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void ResetButtonGoesBackToTheStartPanelAndPresets()
    {
        Choose(2);
        Press("PlayGame");
        Press("Higher");
        Press("ResetButton");
        Assert.False(game.stats.playing);
        Assert.True(game.FindIncludingInactive("Start Game").activeSelf);
        // The hard preset's guess of 100 is the midpoint of 0 to 200.
        Assert.Equal((100, 0, 200), (game.stats.guess, game.stats.MinGuess, game.stats.maxGuess));
        Assert.All(game.guessStatsText, range => Assert.Equal("0 - 200", range.text));
        Assert.Equal("green green green", Example.Health(game));
    }

    [Fact]
    public void FindIncludingInactiveTakesTheFirstMatchDepthFirst()
    {
        var canvas = GameObject.Find("Canvas");
        new GameObject("Range").transform.SetParent(canvas.transform);
        // One new Range goes last under the canvas and one inside the first Range, so depth-first
        // order still reaches guessStatsText[0] before either of them.
        new GameObject("Range").transform.SetParent(game.guessStatsText[0].gameObject.transform);
        Assert.Same(game.guessText.gameObject, game.FindIncludingInactive("Guess"));
        Assert.Same(game.guessStatsText[0].gameObject, GameManager.FindInChildrenIncludingInactive(canvas, "Range"));
        Assert.Null(game.FindIncludingInactive("Nothing"));
    }
}
