/*
 * Keeps the running score and level label and moves a progress ball as kills happen. Other objects
 * drive it by message name: ScoreIncreased animates the shown score and calls PowerAwrd, which
 * grants power-up tiers at fixed score thresholds. The reset methods return the ball, score and
 * tier flags to their starting state. Update copies score into the static score2 every frame, and
 * GameOver reads it from there.
 */
using UnityEngine;


public class LevelFinishTracking : MonoBehaviour
{

    // This is Level Completion Tracking Script. It will see the current level. 
    public GameObject LevelBall;

    public float BallDefaultPosition;
    public float BallTargetPosition;

    public int killedcntr;
    public int killToFinish;
    public float MoveFactor;

    public Vector3 TempVector;
    public Vector3 BallDefaultV3Position;

    public TextMesh LevelString;

    public int CurrentLevelNo;
    public string CurrnetLevel;

    public TextMesh ScoreText;

    public int score;
    public static int score2;

    /// <summary>
    /// One flag per tier in PowerAwrd, so the array needs at least five entries; a set flag stops
    /// that tier from firing again.
    /// </summary>
    public bool[] IncresedPowerOnce;

    public GameObject BombToIncrease;
    public GameObject MeatToIncrease;
    public GameObject LightToIncrese;

    public int TempScore;
    public int FinalScore;

    void Start()
    {
        // Zeroes the static copy too, because it would otherwise keep the previous scene's score.
        score = score2 = 0;
        ScoreText.text = "Score : " + score2;  

        BallDefaultV3Position = LevelBall.transform.localPosition;

        // The kill limit is read two seconds after Start, not here.
        Invoke("GetKillLimitAtStart", 2.0f);
        
    }

    void OnEnable()
    {
    }

    void Update()
    {
        score2 = score;

        CurrentLevelNo = TouchToKill.currentLevelNo2;
        CurrnetLevel = ("Level  " + CurrentLevelNo.ToString());

        if (LevelString.text != CurrnetLevel)
        {
            LevelString.text = CurrnetLevel;
        }
    }

    //This is to set the Ball dynamic acc to no of Zombie killed.
    void SetBallPositionDynamic(int killedZ)
    {
        // The argument is only stored; the ball moves one MoveFactor step per call whatever its
        // value.
        killedcntr = killedZ;

        TempVector.z = TempVector.z + MoveFactor;
        // The whole TempVector is written, so the ball's x and y come from that field rather than
        // from its current position.
        LevelBall.transform.localPosition = TempVector;

    }//END OF FUNC

    void GetKillLimitAtStart()
    {
        killToFinish = TouchToKill.setkillLimitLevel2;
        // The 2.14 span is split evenly over the kills: a limit of 10 gives 0.214 per kill, so ten
        // calls move the ball 2.14 along z.
        MoveFactor = (2.14f / killToFinish);
    }

    //Set at level start(This func will be used if it's mid boss level or boss level)
    void ChangeTargetToKill(int newTarget)
    {
        LevelBall.transform.localPosition = BallDefaultV3Position;
        killToFinish = newTarget;
        // Boss targets use a 2.0 span: a target of 20 moves the ball 0.1 per kill.
        MoveFactor = (2.0f / killToFinish);
        TempVector.z = BallDefaultV3Position.z;

    }

    void ResetAfterFailedOrCompleted()
    {

        LevelBall.transform.localPosition = BallDefaultV3Position;
        TempVector.z = BallDefaultV3Position.z;

        score = TempScore = FinalScore = 0;
        ScoreText.text = "Score : " + score;

        for (int i = 0; i < IncresedPowerOnce.Length; i++)
        {
            if (IncresedPowerOnce[i])
            {
                IncresedPowerOnce[i] = false;
            }
        }

    }



    /// <summary>
    /// Like ResetAfterFailedOrCompleted but keeps the tier flags, so powers already granted are not
    /// granted again.
    /// </summary>
    void ResetLevelBallAfterReload()
    {
        LevelBall.transform.localPosition = BallDefaultV3Position;
        TempVector.z = BallDefaultV3Position.z;

        score = TempScore = FinalScore = 0;
        ScoreText.text = "Score : " + score;
    }


    /// <summary>
    /// Resets only the ball; score and tier flags are kept.
    /// </summary>
    void ResetafterComplete()
    {
        LevelBall.transform.localPosition = BallDefaultV3Position;
        TempVector.z = BallDefaultV3Position.z;
    }

    // Fake increment won't allow Score to be display faster than real Increment. It's purly UI script 
    void FakeIncrement()
    {
        // Counts the displayed score up by one every 0.04 s until it reaches FinalScore, so adding
        // 50 points takes 50 steps, about two seconds.
        if (TempScore < FinalScore)
        {
            TempScore++;
            ScoreText.text = "Score :" + TempScore;
            Invoke("FakeIncrement", 0.04f);
        }
    }


    // This is to increment the score.
    void ScoreIncreased(int points)
    {
        // Starting TempScore at the old score makes the counter run only over the newly added
        // points.
        TempScore = score;
        score = score + points;
        FinalScore = score;
        FakeIncrement();
        PowerAwrd();
    }

    void ResetAllPower()
    {
        for (int i = 0; i < IncresedPowerOnce.Length; i++)
        {
            IncresedPowerOnce[i] = false; 
        }
    }

    void ChangeScoreAndGetBouns(int scoreWithBonus)
    {
        // Sets the score outright, without the count-up, then checks the tiers.
        score = scoreWithBonus;
        PowerAwrd();
    }

    void PowerAwrd()
    {

        // Each tier is checked on its own, so one jump from 0 to 3500 fires the 1000, 2000 and
        // 3000 tiers in the same call.
        if (!IncresedPowerOnce[0])
        {
            if (score >= 1000)
            {
                BombToIncrease.SendMessage("IncreseBombByOne");
                MeatToIncrease.SendMessage("IncreaseMeatByOne");
                LightToIncrese.SendMessage("IncreseLightByOne");

                IncresedPowerOnce[0] = true;
            }
        }
        if (!IncresedPowerOnce[1])
        {
            if (score >= 2000)
            {
                BombToIncrease.SendMessage("IncreseBombByTwo");
                MeatToIncrease.SendMessage("IncreaseMeatByTwo");
                LightToIncrese.SendMessage("IncreseLightByTwo");
                IncresedPowerOnce[1] = true;
            }
        }
        if (!IncresedPowerOnce[2])
        {
            if (score >= 3000)
            {
                BombToIncrease.SendMessage("IncreseBombByThree");
                MeatToIncrease.SendMessage("IncreaseMeatByThree");
                LightToIncrese.SendMessage("IncreseLightByThree");
                IncresedPowerOnce[2] = true;
            }
        }
        if (!IncresedPowerOnce[3])
        {
            if (score >= 5000)
            {
                BombToIncrease.SendMessage("IncreseBombByFour");
                MeatToIncrease.SendMessage("IncreaseMeatByFour");
                LightToIncrese.SendMessage("IncreseLightByFour");
                IncresedPowerOnce[3] = true;
            }
        }

        if (!IncresedPowerOnce[4])
        {
            if (score >= 7000)
            {
                BombToIncrease.SendMessage("IncreseBombByFive");
                MeatToIncrease.SendMessage("IncreaseMeatByFive");
                LightToIncrese.SendMessage("IncreseLightByFive");
                IncresedPowerOnce[4] = true;
            }
        }
    }
}
