/*
 * Runs the level-complete star reward. StarEffectStart, called by message, schedules one, two or
 * three star flights depending on the lives left, and each flight moves its star toward its target
 * in Update for Delay seconds. The first star also adds a life-based bonus to the score taken from
 * LevelFinishTracking.score2, reports the total to LevelCompleted and ControllerCam, and counts
 * the score text up to it. ResetAllStars returns the stars to the positions recorded at Start.
 */
using UnityEngine;
using PRIDALIN;
public class moveto2 : MonoBehaviour
{
    public GameObject Target1;
    public GameObject Target2;
    public GameObject Target3;

    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;


    public bool Start1;
    public bool Start2;
    public bool Start3;

    //storing starts initial positon in vector variable
    public Vector3 Star1Pos;
    public Vector3 Star2Pos;
    public Vector3 Star3Pos;



    public float Rate = 0.5f;
    public float Delay = 3f;

    public int score;
    public TextMesh ScoreText;
    public int BonusScore;
    public int TempScore;
    public static int FinalScore;
    public GameObject LevelCompleted;
    public GameObject ControllerCam;

	// Use this for initialization
	void Start () 
    {
        Star1Pos = Star1.transform.localPosition;
        Star2Pos = Star2.transform.localPosition;
        Star3Pos = Star3.transform.localPosition;
	}
	
	// Update is called once per frame
    void Update()
    {

        // Refreshed every frame, so the bonus is added to the tracker's value at the moment
        // IncrementBonousScore runs.
        score = LevelFinishTracking.score2;

        if (Start1)
        {
            // MoveTowards moves at most Rate*deltaTime per frame: with Rate 0.5 and Delay 3, a
            // star covers up to 1.5 local units before it stops, so it reaches a target only if
            // the target is that close.
            Star1.transform.localPosition = Vector3.MoveTowards(Star1.transform.localPosition, Target1.transform.localPosition, Rate * Time.deltaTime);
        }

        if (Start2)
        {
            Star2.transform.localPosition = Vector3.MoveTowards(Star2.transform.localPosition, Target2.transform.localPosition, Rate * Time.deltaTime);
        }
            
        if (Start3)
        {
            Star3.transform.localPosition = Vector3.MoveTowards(Star3.transform.localPosition, Target3.transform.localPosition, Rate * Time.deltaTime);
        }
	}

    void Star1Start()
    {
        Invoke("IncrementBonousScore",0.01f);
        Start1 = true;
        Invoke("StopStar1", Delay);
    }
    void Star2Start()
    {

        Start2 = true;
        Invoke("StopStar2", Delay);
    }

    void Star3Start()
    {

        Start3 = true;
        Invoke("StopStar3", Delay);
    }

    void StopStar1()
    {
       
        Start1 = false;

        
    }

    void StopStar2()
    {
        Start2 = false;
       
    }

    void StopStar3()
    {
        Start3 = false;
        print("end");
    }

    void ResetAllStars()
    {


        print("Now called");
        Star1.transform.localPosition = Star1Pos;
        Star2.transform.localPosition = Star2Pos;
        Star3.transform.localPosition = Star3Pos;
    }


    void StarEffectStart()
    {
        // With no lives left, no star is scheduled and no bonus is added, because only Star1Start
        // triggers the bonus.
        if (PlayerLife.counter == 3)
        {
            Invoke("Star1Start", 0.01f);
            Invoke("Star2Start", 0.5f);
            Invoke("Star3Start", 1f);

        }

        else if (PlayerLife.counter == 2)
        {
            Invoke("Star1Start", 0.01f);
            Invoke("Star2Start", 0.5f);
        }

        else if (PlayerLife.counter == 1)
        {
            Invoke("Star1Start", 0.01f);
        }


        

    }

    void IncrementBonousScore()
    {
        if (PlayerLife.counter == 3)
        {
            BonusScore = 150; 
        }
        else if(PlayerLife.counter == 2)
        {
            BonusScore = 100;
        }
        else if(PlayerLife.counter == 1)
        {
            BonusScore = 50;
        }

        TempScore = score;

        score = score + BonusScore;
        FinalScore = score;
        LevelCompleted.SendMessage("CurrentLevelCurrentScore",FinalScore);
        ControllerCam.SendMessage("ChangeScoreAndGetBouns", FinalScore);
        FakeIncrement();
    }

    void FakeIncrement()
    {
        // Counts up by 2 with at least 0.01 s between steps; a 150 bonus takes 75 steps, and since
        // every bonus is even, the text lands exactly on FinalScore.
        if (TempScore < FinalScore)
        {
            TempScore = TempScore + 2;
            ScoreText.text = "Score :" + TempScore;
            Invoke("FakeIncrement", 0.01f);
        }
    }


}
