/*
 * Keeps the current score and the saved high score in step with their labels. Awake exposes the
 * object as Instance, and the Score setter saves a new high score whenever it is beaten.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTracker : MonoBehaviour
{
    int score;
    public static ScoreTracker Instance;
    public int Score
    {
        get { return score; }
        set
        {
            score = value;
            ScoreText.text = score.ToString();
            // For example, with a saved high score of 40, setting Score to 45 saves 45 and updates
            // the label, while setting it to 40 changes nothing.
            if (PlayerPrefs.GetInt("HighScore") < score)
            {
                PlayerPrefs.SetInt("HighScore", score);
                HighScoreText.text = score.ToString();
            }
        }
    }

    public Text ScoreText, HighScoreText;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        if (!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
        }
        ScoreText.text = "0";
        HighScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();
    }
}
