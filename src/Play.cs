/*
 * Plays the computer's side of the round, guessing by halving. PlayGame resets the state through
 * GameManager, picks the hidden number and checks the opening guess. Higher and Lower each move
 * one bound to the current guess, then NextGuess takes the integer midpoint, checks for a hit and
 * otherwise damages one health icon. When every icon is red, the lose screen is shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Play : MonoBehaviour {

    GameManager gameManager;
    public Color aliveColor;
    // Use this for initialization
    void Start () 
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();


    }



    public void PlayGame()
    {
        gameManager.Reset();

        // GameObject.Find works here because the Reset call just above has activated this panel.
        GameObject.Find("Start Game").SetActive(false);

        gameManager.FindIncludingInactive("Playing").SetActive(true);
        gameManager.stats.playing = true;

        // Unity's integer Random.Range excludes its maximum, so easy picks a value from 0 to 49.
        int aiGuess = UnityEngine.Random.Range(gameManager.stats.startminGuess, gameManager.stats.startmaxGuess);
        gameManager.stats.aiGuess = aiGuess;

        // The opening guess can already be the hidden number.
        if (gameManager.stats.guess == aiGuess)
        {
            gameManager.loseScreen.SetActive(true);
            gameManager.loseScreen.GetComponentInChildren<Text>().fontSize = 100;
            gameManager.loseScreen.GetComponentInChildren<Text>().text = "You guess right! The guess was: " + aiGuess;
        }

    }

    public void Higher()
    {
        gameManager.stats.MinGuess = gameManager.stats.guess;
        NextGuess();
    }

    public void Lower()
    {
        gameManager.stats.maxGuess = gameManager.stats.guess;
        NextGuess();
    }

    /// <summary>
    /// Integer midpoint: min 25 and max 50 give 37.
    /// </summary>
    private void NextGuess()
    {
        gameManager.stats.guess = (gameManager.stats.maxGuess + gameManager.stats.MinGuess) / 2;

        if (gameManager.stats.guess == gameManager.stats.aiGuess)
        {
            gameManager.loseScreen.SetActive(true);
            gameManager.loseScreen.GetComponentInChildren<Text>().fontSize = 100;
            gameManager.loseScreen.GetComponentInChildren<Text>().text = "You guess right! The guess was: " + gameManager.stats.aiGuess;


            return;
        }
        // If a bound has moved past the hidden number, the range no longer contains it, so that
        // bound goes back to its starting value.
        if (gameManager.stats.MinGuess > gameManager.stats.aiGuess)
        {
            gameManager.stats.MinGuess = gameManager.stats.startminGuess;
        }

        if (gameManager.stats.maxGuess < gameManager.stats.aiGuess)
        {
            gameManager.stats.maxGuess = gameManager.stats.startmaxGuess;
        }


        // Changes only the first icon that is not red. Each icon takes two misses, so three icons
        // last six misses.
        foreach (GameObject health in gameManager.playerHealth)
        {

            if (health.GetComponent<Image>().color.Equals(aliveColor))
            {
                health.GetComponent<Image>().color = Color.yellow;
                break;

            }
            else if (health.GetComponent<Image>().color == Color.yellow)
            {
                health.GetComponent<Image>().color = Color.red;
                break;
            }

        }

        // The lose screen appears once the number of red icons reaches the number of icons.
        if (gameManager.playerHealth.Count(o => o.GetComponent<Image>().color.Equals(Color.red)) >= gameManager.playerHealth.Length)
        {
            gameManager.loseScreen.SetActive(true);
        }
    }

    public void ResetButton()
    {
        // Clearing playing lets Update read the dropdown again.
        gameManager.stats.playing = false;
        gameManager.Reset();
    }


}
