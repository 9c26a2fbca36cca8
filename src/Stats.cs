/*
 * Holds the current round's guess values, the difficulty and the playing flag as a
 * ScriptableObject asset.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "Stats", menuName = "Game/Stats/stats")]
public class Stats : ScriptableObject {

    public int guess;
    public int aiGuess;
    /// <summary>
    /// Working bounds. Reset restores them from the start* fields.
    /// </summary>
    public int MinGuess;
    public int maxGuess;
    public int startminGuess;
    public int startmaxGuess;
    public int startGuess;
    public bool playing;
    public enum Mode { easy, medium, hard };
    public Mode Difficulty;

}
