/*
 * On each enable, shows the last score from LevelFinishTracking.score2 and compares it with the
 * saved "HighScore" preference, which reads as 0 if never saved. It then stores and shows the
 * larger value, and a tie keeps the old one.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    public TextMesh FinalScore;
    public TextMesh HighScore;
    public int CurrentScore;
    public int oldScore;
    public int highScore;


    void OnEnable()
    {
        CurrentScore = LevelFinishTracking.score2;
        FinalScore.text = ("Your Score : " + CurrentScore);

        oldScore = PlayerPrefs.GetInt("HighScore");

        if (CurrentScore > oldScore)
        {
            highScore = CurrentScore;
            HighScore.text = "High Score " + highScore;

            PlayerPrefs.SetInt("HighScore", highScore);
            PlayerPrefs.Save();
        }

        else
        {
            highScore = oldScore;
            HighScore.text = "High Score: : " + highScore;

            PlayerPrefs.SetInt("HighScore", highScore);
            PlayerPrefs.Save();
        }

    }

}
