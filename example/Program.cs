// The engine's part, which Unity plays in the game: lays out the scene, starts it, turns typed
// lines into the dropdown choice and the button presses, runs a frame after each and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Example
{
    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>A new scene as the Unity scene holds it; returns the GameManager object, not yet started.</summary>
    public static GameObject LayOut()
    {
        SceneManager.LoadScene("Game");
        var canvas = new GameObject("Canvas");
        var manager = Child("GameManager", canvas);
        var game = manager.AddComponent<GameManager>();
        manager.AddComponent<Play>().aliveColor = Color.green;
        game.stats = ScriptableObject.CreateInstance<Stats>();
        var start = Child("Start Game", canvas);
        Child("Dropdown", start).AddComponent<Dropdown>(); // options: 0 easy, 1 medium, 2 hard
        var playing = Child("Playing", canvas);
        game.guessText = Child("Guess", playing).AddComponent<Text>();
        game.guessStatsText = new[] { Child("Range", start).AddComponent<Text>(), Child("Range", playing).AddComponent<Text>() };
        game.playerHealth = new[] { Child("Health", playing), Child("Health", playing), Child("Health", playing) };
        foreach (var health in game.playerHealth)
            health.AddComponent<Image>();
        game.loseScreen = Child("Lose Screen", canvas);
        Child("Text", game.loseScreen).AddComponent<Text>().text = "You lose!";
        return manager;
    }

    /// <summary>Each health slot's colour by name, alive being green.</summary>
    public static string Health(GameManager game) => string.Join(" ", game.playerHealth.Select(h => h.GetComponent<Image>().color)
        .Select(c => c == Color.green ? "green" : c == Color.yellow ? "yellow" : "red"));

    public static void Main()
    {
        var manager = LayOut();
        var game = manager.GetComponent<GameManager>();
        manager.SendMessage("Start");
        var dropdown = game.FindIncludingInactive("Dropdown").GetComponent<Dropdown>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (int.TryParse(line, out int choice))
                dropdown.value = choice;
            else
                manager.SendMessage(line.Trim());
            manager.SendMessage("Update");
            Console.WriteLine(game.FindIncludingInactive("Start Game").activeSelf
                ? "Start Game | range " + game.guessStatsText[0].text
                : $"Playing | range {game.guessStatsText[1].text} | guess {game.guessText.text} | health {Health(game)}");
            if (game.loseScreen.activeSelf)
                Console.WriteLine(game.loseScreen.GetComponentInChildren<Text>().text);
        }
    }
}
