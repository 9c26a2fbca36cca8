using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Play : MonoBehaviour {

    GameManager gmObject;
    public Color aliveColor;
    // Use this for initialization
    void Start () 
    {
        gmObject = GameObject.Find("GameManager").GetComponent<GameManager>();


    }



    public void PlayGame()
    {
        gmObject.Reset();

        // Start Game is active at this point, so the plain Find can reach it.
        GameObject.Find("Start Game").SetActive(false);

        gmObject.FindIncludingInactive("Playing").SetActive(true);
        gmObject.stats.playing = true;

        // Int Range excludes the max, so the hidden number lies in [startmin, startmax-1], e.g.
        // 0-49 on easy.
        int aiGuess = UnityEngine.Random.Range(gmObject.stats.startminGuess, gmObject.stats.startmaxGuess);
        gmObject.stats.aiGuess = aiGuess;

        // The opening guess can already be the hidden number.
        if (gmObject.stats.guess == aiGuess)
        {
            gmObject.loseScreen.SetActive(true);
            gmObject.loseScreen.GetComponentInChildren<Text>().fontSize = 100;
            gmObject.loseScreen.GetComponentInChildren<Text>().text = "You guess right! The guess was: " + aiGuess;
        }

    }

    public void Higher()
    {
        gmObject.stats.MinGuess = gmObject.stats.guess;
        NextGuess();
    }

    public void Lower()
    {
        gmObject.stats.maxGuess = gmObject.stats.guess;
        NextGuess();
    }

    private void NextGuess()
    {
        // Integer division rounds down, e.g. min 25 and max 50 give 37.
        gmObject.stats.guess = (gmObject.stats.maxGuess + gmObject.stats.MinGuess) / 2;

        if (gmObject.stats.guess == gmObject.stats.aiGuess)
        {
            gmObject.loseScreen.SetActive(true);
            gmObject.loseScreen.GetComponentInChildren<Text>().fontSize = 100;
            gmObject.loseScreen.GetComponentInChildren<Text>().text = "You guess right! The guess was: " + gmObject.stats.aiGuess;


            return;
        }
        // Bounds that no longer bracket the hidden number after a wrong hint are reset to the
        // preset edge.
        if (gmObject.stats.MinGuess > gmObject.stats.aiGuess)
        {
            gmObject.stats.MinGuess = gmObject.stats.startminGuess;
        }

        if (gmObject.stats.maxGuess < gmObject.stats.aiGuess)
        {
            gmObject.stats.maxGuess = gmObject.stats.startmaxGuess;
        }


        // Each miss marks one slot: the first alive slot turns yellow, else the first yellow turns
        // red, so a slot takes two misses to be lost.
        foreach (GameObject health in gmObject.playerHealth)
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

        // The lose screen shows only once every slot is red.
        if (gmObject.playerHealth.Count(o => o.GetComponent<Image>().color.Equals(Color.red)) >= gmObject.playerHealth.Length)
        {
            gmObject.loseScreen.SetActive(true);
        }
    }

    public void ResetButton()
    {
        gmObject.stats.playing = false;
        gmObject.Reset();
    }


}
