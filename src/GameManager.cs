/*
 * Runs the guessing game's setup and idle screen. Start loads the shared Stats asset and caches
 * the lose text, then calls Reset. While no round is playing, Update reads the Dropdown every
 * frame and rewrites the starting range, so Play.PlayGame's call to Reset picks up the chosen
 * difficulty. Reset returns the UI and the working guess values to their starting state. The two
 * Find helpers locate objects by name even when those objects are inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Shared game state. Start replaces the Inspector value with the "Stats" asset from Resources
    /// when that asset exists.
    /// </summary>
    public Stats stats;
    public GameObject loseScreen;
    /// <summary>
    /// Health icons, read by color: each icon goes from aliveColor to yellow to red.
    /// </summary>
    public GameObject[] playerHealth;
    public Text[] guessStatsText;
    public Text guessText;

    private Play playScript;
    private Dropdown dropDown;
    private int dropdownValue;
    /// <summary>
    /// Lose-screen text captured at Start, before any win message can overwrite it.
    /// </summary>
    private string loseText;
    
    // Use this for initialization
    void Start () 
    {
        Stats baseStats = Resources.Load("Stats") as Stats;
        dropDown = GameObject.Find("Dropdown").GetComponent<Dropdown>();
        playScript = GetComponent<Play>();
        loseText = loseScreen.GetComponentInChildren<Text>(true).text;

        
        if (baseStats != null) 
        {
            stats = baseStats;
        }

        Reset();
    }

    /// <summary>
    /// Sets the starting range from stats.Difficulty, not from modeValue. The opening guess is the
    /// midpoint of the range, for example 0–100 gives 50.
    /// </summary>
    public void selectedDifficulty(Stats.Mode modeValue)
    {

        switch (stats.Difficulty)
        {
            case Stats.Mode.easy:
                stats.startmaxGuess = 50;
                stats.startminGuess = 0;
                stats.startGuess = 25;
                break;
            case Stats.Mode.medium:
                stats.startmaxGuess = 100;
                stats.startminGuess = 0;
                stats.startGuess = 50;
                break;
            case Stats.Mode.hard:

                stats.startmaxGuess = 200;
                stats.startminGuess = 0;
                stats.startGuess = 100;
                break;
        }
    }

    /// <summary>
    /// Reads only the start* values, so selectedDifficulty must run first. Update does this while
    /// idle.
    /// </summary>
    public void Reset()
    {
        // GameObject.Find skips inactive objects, so these panels are located with the
        // inactive-aware search.
        FindIncludingInactive("Start Game").SetActive(true);
        FindIncludingInactive("Playing").SetActive(false);

        stats.guess = stats.startGuess;
        stats.maxGuess = stats.startmaxGuess;
        stats.MinGuess = stats.startminGuess;
        loseScreen.SetActive(false);
        // A won round wrote its message over the lose text; put the lose text back.
        loseScreen.GetComponentInChildren<Text>(true).text = loseText;

        // Both range labels show the same starting range.
        guessStatsText[0].text = stats.startminGuess.ToString() +" - "+ stats.startmaxGuess.ToString();
        guessStatsText[1].text = stats.startminGuess.ToString() + " - " + stats.startmaxGuess.ToString();

        foreach (GameObject health in playerHealth)
        {
            health.GetComponent<Image>().color = playScript.aliveColor;
        }
    }

    // Update is called once per frame
    void Update () 
    {
        if (stats.playing)
        {

            guessText.text = stats.guess.ToString();
        }



        // Runs every idle frame. The dropdown index is cast straight to Mode, so option 0 maps to
        // easy, 1 to medium and 2 to hard.
        if (stats.playing == false)
        {
            dropdownValue = GameObject.Find("Dropdown").GetComponent<Dropdown>().value;
            stats.Difficulty = (Stats.Mode) dropdownValue;
            selectedDifficulty(stats.Difficulty);
            print(stats.Difficulty);
        }


    }

    /// <summary>
    /// Depth-first search that returns the first descendant with the given name. It checks each
    /// child before that child's subtree and returns null when nothing matches.
    /// </summary>
    public static GameObject FindInChildrenIncludingInactive(GameObject go, string name)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            if (go.transform.GetChild(i).gameObject.name == name)
                return go.transform.GetChild(i).gameObject;

            GameObject found = FindInChildrenIncludingInactive(go.transform.GetChild(i).gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }
    /// <summary>
    /// Searches every root object of the active scene in order and returns the first match, or
    /// null.
    /// </summary>
    public GameObject FindIncludingInactive(string name)
    {
        Scene scene = SceneManager.GetActiveScene();
        var rootObjects = new List<GameObject>();
        scene.GetRootGameObjects(rootObjects);
        foreach (var root in rootObjects)
        {
            var found = FindInChildrenIncludingInactive(root, name);
            if (found)
                return found;
        }
        return null;
    }
}
