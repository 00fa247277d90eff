/*
 * Keeps a best score for each level in player preferences, under a key built from
 * TouchToKill.currentLevelNo2. It shows the stored value when enabled, and when
 * CurrentLevelCurrentScore receives a score it saves the larger of the stored and new scores.
 * Powermanage maps the saved best to a power amount from 5 to 25 and sends it to LevelCompleted.
 */
using UnityEngine;

public class LevelWiseHighScore : MonoBehaviour {

    public GameObject LevelCompleted;
    public string CurrentLevelNo;
    public int CurrLevelOldScore;
    public int CurLevelCurrScore;
    public int FinalHighScore;
    public TextMesh OldScoreText;

	void Start () {
	
	}

    void Update()
    {
    }

    void OnEnable()
    {
        // Level 7 gives the key "Level7HighScore".
        CurrentLevelNo = ("Level" + TouchToKill.currentLevelNo2.ToString() + "HighScore");
        // The stored value is read 0.02 s later, not here.
        Invoke("GetCurretLevelHighScore", 0.02f);
    }

    void GetCurretLevelHighScore()
    {
        CurrLevelOldScore = PlayerPrefs.GetInt(CurrentLevelNo);
        OldScoreText.text = ("High Score : " + CurrLevelOldScore.ToString());
    }

    /// <summary>
    /// Compares against CurrLevelOldScore, so it expects GetCurretLevelHighScore to have run since
    /// the last enable; every branch saves the larger of the two scores.
    /// </summary>
    void CurrentLevelCurrentScore(int CScore)
    {
        CurLevelCurrScore = CScore;
        if (CurLevelCurrScore > CurrLevelOldScore)
        {
            FinalHighScore = CurLevelCurrScore;
            PlayerPrefs.SetInt(CurrentLevelNo, FinalHighScore);
            PlayerPrefs.Save();
            // Only a new best updates the label, 3.5 s later, from the saved preference.
            Invoke("ChangeHighScoreText", 3.5f);
        }

        else if (CurLevelCurrScore < CurrLevelOldScore)
        {
            FinalHighScore = CurrLevelOldScore;
            PlayerPrefs.SetInt(CurrentLevelNo, FinalHighScore);
            PlayerPrefs.Save();

        }

        else if (CurLevelCurrScore == CurrLevelOldScore)
        {
            FinalHighScore = CurrLevelOldScore;
            PlayerPrefs.SetInt(CurrentLevelNo, FinalHighScore);
            PlayerPrefs.Save();
        }

    }

    void ChangeHighScoreText()
    {
        OldScoreText.text = ("High Score : " + PlayerPrefs.GetInt(CurrentLevelNo));
    }


    
    /// <summary>
    /// Scores below 1000 send nothing; 4200, for example, falls in the 3000 to 5000 band and sends
    /// 15.
    /// </summary>
    void Powermanage()
    {
        if (FinalHighScore >= 1000 && FinalHighScore < 2000)
        {
            if (!LevelCompleted.activeSelf)
            {
                // Activated before sending, because SendMessage does not reach inactive objects.
                LevelCompleted.SetActive(true);
            }
            LevelCompleted.SendMessage("PowerRecieved", 5);
        }
        else if (FinalHighScore >= 2000 && FinalHighScore < 3000)
        {
            if (!LevelCompleted.activeSelf)
            {
                LevelCompleted.SetActive(true);
            }
            LevelCompleted.SendMessage("PowerRecieved", 10);
        }
        else if (FinalHighScore >= 3000 && FinalHighScore < 5000)
        {
            if (!LevelCompleted.activeSelf)
            {
                LevelCompleted.SetActive(true);
            }
            LevelCompleted.SendMessage("PowerRecieved", 15);
        }
        else if (FinalHighScore >= 5000 && FinalHighScore < 7000)
        {
            if (!LevelCompleted.activeSelf)
            {
                LevelCompleted.SetActive(true);
            }
            LevelCompleted.SendMessage("PowerRecieved", 20);
        }
        else if (FinalHighScore >= 7000)
        {
            if (!LevelCompleted.activeSelf)
            {
                LevelCompleted.SetActive(true);
            }
            LevelCompleted.SendMessage("PowerRecieved", 25);
        }
    }
}
