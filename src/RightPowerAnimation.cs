/*
 * Slides RightPowerFake between two marker positions: 1.5 s after Start it moves toward
 * RightPowerReal, and while MovePowerRight is set it moves toward RightPowerReal2. Colliders under
 * this object are told to disable when the first slide starts and to re-enable when either slide
 * ends. Arrival is an exact match of x rounded to four decimals.
 */
using UnityEngine;


public class RightPowerAnimation : MonoBehaviour
{
    public GameObject RightPowerFake;
    public GameObject RightPowerReal;
    public GameObject RightPowerReal2;

    public float RealX;
    public float RealX2;
    public float FakeX;

    /// <summary>
    /// Static, so shared by all instances; this class sets MovePowerLeft true but never
    /// MovePowerRight.
    /// </summary>
    public static bool MovePowerLeft = false;
    public static bool MovePowerRight = false;

    /// <summary>
    /// Units per second: at 0.5, a gap of 1.0 takes about two seconds.
    /// </summary>
    public float Rate = 0.5f;

    void Start()
    {

        RealX = RightPowerReal.transform.localPosition.x;

        RealX = Mathf.Round(RealX * 10000) / 10000;

        RealX2 = RightPowerReal2.transform.localPosition.x;
        RealX2 = Mathf.Round(RealX2 * 10000) / 10000;

        FakeX = RightPowerFake.transform.localPosition.x;
        FakeX = Mathf.Round(FakeX * 10000) / 10000;

        Invoke("StartMoving", 1.5f);
    }

    void Update()
    {
        if (MovePowerLeft)
        {

            if (FakeX != RealX)
            {

                // FakeX is read before the move, so the end branch runs on the second frame after
                // arrival.
                FakeX = RightPowerFake.transform.localPosition.x;
                FakeX = Mathf.Round(FakeX * 10000) / 10000;

                RightPowerFake.transform.localPosition = Vector3.MoveTowards(
                    RightPowerFake.transform.localPosition,
                    RightPowerReal.transform.localPosition,
                    (Rate * Time.deltaTime));

            }
            else
            {
                MovePowerLeft = false;
                gameObject.BroadcastMessage("EnableColliderIfReq");

            }
        }

        if (MovePowerRight)
        {
            if (FakeX != RealX2)
            {
                FakeX = RightPowerFake.transform.localPosition.x;
                FakeX = Mathf.Round(FakeX * 10000) / 10000;

                RightPowerFake.transform.localPosition = Vector3.MoveTowards(
                    RightPowerFake.transform.localPosition,
                    RightPowerReal2.transform.localPosition,
                    (Rate * Time.deltaTime));
            }
            else
            {
                MovePowerRight = false;
                gameObject.BroadcastMessage("EnableColliderIfReq");

            }
        }
    }

    void StartMoving()
    {
        MovePowerLeft = true;
        gameObject.BroadcastMessage("DisableCollForWhile");

    }
}
