/*
 * Counts player lives: each ZombiesChar entering this trigger hides one life-bar icon and lowers
 * the static counter, and every collider that enters is sent ResetMyParents. When the counter
 * reaches zero, it sets static flags on the power animations, activates FaderObj and starts its
 * fade-in, broadcasts PauseTheGame2 under ZombieCenter, and shows LevelFailed 1.5 s later.
 */
using UnityEngine;
using PRIDALIN;
public class PlayerLife : MonoBehaviour
{
    public GameObject LevelFailed;
    public  GameObject[] lifeBar;
    public GameObject FaderObj;
    public int LifeRemain = 3;
    public GameObject ZombieCenter;
    /// <summary>
    /// Static so other classes such as moveto2 can read the remaining lives; Start resets it to 3
    /// and Update copies it into LifeRemain every frame.
    /// </summary>
    public static  int counter = 3;
    public UpperPowerAnimation UPA;



    void Start()
    {
        LifeRemain = 3;
        counter = 3;
    }

    void Update()
    {

        LifeRemain = counter;
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "ZombiesChar")
        {
            if (LifeRemain > 0)
            {
                LifeRemain = counter - 1;
                // With the counter at 3, the first hit hides lifeBar[2], then [1], then [0].
                // Further hits push the counter below zero, so the zero check fires only once.
                lifeBar[LifeRemain].SetActive(false);
            }
            obj.gameObject.SendMessage("ResetMyParents");

            counter--;

            if (counter == 0)
            {
                UpperPowerAnimation.MoveUp = true;
                UpperPowerAnimation.MoveLeft = true;
                RightPowerAnimation.MovePowerRight = true;
                if (!FaderObj.activeSelf)
                {
                    FaderObj.SetActive(true);
                }
                FaderObj.SendMessage("FIn");

                ZombieCenter.BroadcastMessage("PauseTheGame2");
                
                Invoke("NowLevelFailed",1.5f);

            }

        }
        else
        {
            obj.gameObject.SendMessage("ResetMyParents");
        }

    }

    void ResetPlayerLife()
    {
        lifeBar[0].SetActive(true);
        lifeBar[1].SetActive(true);
        lifeBar[2].SetActive(true);
    }
    void NowLevelFailed()
    {
        LevelFailed.SetActive(true);

    }
}
