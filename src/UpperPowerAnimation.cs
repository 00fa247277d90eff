/*
 * Slides two objects between marker positions. The upper set moves along y, down to
 * UpperPowerSetReal or up to UpperPowerSetReal2. The side set moves along x, right to
 * SidePowerReal or left to SidePowerReal2. Four static flags choose the slides; 1.5 s after Start
 * this class starts the down and right slides together, and each flag clears when its rounded
 * coordinate matches the target.
 */
using UnityEngine;


public class UpperPowerAnimation : MonoBehaviour
{
    public GameObject UpperPowerSetFake;
    public GameObject UpperPowerSetReal;
    public GameObject UpperPowerSetReal2;

    public float RealY;
    public float RealY2;
    public float FakeY;

    public GameObject SidePowerFake;
    public GameObject SidePowerReal;
    public GameObject SidePowerReal2;

    public float RealX;
    public float RealX2;
    public float FakeX;

    /// <summary>
    /// Static flags shared by every instance; only MoveDown and MoveRight are set true in this
    /// class.
    /// </summary>
    public static bool MoveDown = false;
    public static bool MoveUp = false;
    public static bool MoveRight = false;
    public static bool MoveLeft = false;

    /// <summary>
    /// Units per second for both objects: at 0.5 with a 0.02 s frame, each step is 0.01.
    /// </summary>
    public float Rate = 0.5f;
    void Start()
    {

        RealY = UpperPowerSetReal.transform.localPosition.y;
        // Every coordinate is rounded to four decimals so the arrival tests can use exact
        // equality.
        RealY = Mathf.Round(RealY * 10000) / 10000;

        RealY2 = UpperPowerSetReal2.transform.localPosition.y;
        RealY2 = Mathf.Round(RealY2 * 10000) / 10000;

        FakeY = UpperPowerSetFake.transform.localPosition.y;
        FakeY = Mathf.Round(FakeY * 10000) / 10000;

        RealX2 = SidePowerReal2.transform.localPosition.x;
        RealX2 = Mathf.Round(RealX2 * 10000) / 10000;

        RealX = SidePowerReal.transform.localPosition.x;
        RealX = Mathf.Round(RealX * 10000) / 10000;

        FakeX = SidePowerFake.transform.localPosition.x;
        FakeX = Mathf.Round(FakeX * 10000) / 10000;

        Invoke("StartMovingDown", 1.5f);

    }

    void Update()
    {
        if (MoveDown)
        {
            // Only y is tested, so the slide ends once the rounded y matches, even if x or z still
            // differ.
            if (FakeY != RealY)
            {

                // Read before the move, so the flag clears on the second frame after the set
                // reaches its target.
                FakeY = UpperPowerSetFake.transform.localPosition.y;
                FakeY = Mathf.Round(FakeY * 10000) / 10000;

                UpperPowerSetFake.transform.localPosition = Vector3.MoveTowards(
                    UpperPowerSetFake.transform.localPosition,
                    UpperPowerSetReal.transform.localPosition,
                    (Rate * Time.deltaTime));

            }
            else
            {
                MoveDown = false;
            }
        }

        if (MoveRight)
        {

            // Right ends at SidePowerReal (RealX); left, further down, ends at SidePowerReal2
            // (RealX2).
            if (FakeX != RealX)
            {

                FakeX = SidePowerFake.transform.localPosition.x;
                FakeX = Mathf.Round(FakeX * 10000) / 10000;

                SidePowerFake.transform.localPosition = Vector3.MoveTowards(
                    SidePowerFake.transform.localPosition,
                    SidePowerReal.transform.localPosition,
                    (Rate * Time.deltaTime));

            }
            else
            {
                MoveRight = false;
            }
        }


        if (MoveUp)
        {
            // Up reuses FakeY, so it starts from wherever the down slide left it.
            if (FakeY != RealY2)
            {
                FakeY = UpperPowerSetFake.transform.localPosition.y;
                FakeY = Mathf.Round(FakeY * 10000) / 10000;

                UpperPowerSetFake.transform.localPosition = Vector3.MoveTowards(
                    UpperPowerSetFake.transform.localPosition,
                    UpperPowerSetReal2.transform.localPosition,
                    (Rate * Time.deltaTime));
            }
            else
            {
                MoveUp = false;
            }
        }

        if (MoveLeft)
        {

            if (FakeX != RealX2)
            {

                FakeX = SidePowerFake.transform.localPosition.x;
                FakeX = Mathf.Round(FakeX * 10000) / 10000;

                SidePowerFake.transform.localPosition = Vector3.MoveTowards(
                    SidePowerFake.transform.localPosition,
                    SidePowerReal2.transform.localPosition,
                    (Rate * Time.deltaTime));

            }
            else
            {
                MoveLeft = false;
            }

        }
        
    }

    void StartMovingDown()
    {
        MoveDown = true;
        // Down and right start in the same call, so both objects move together.
        MoveRight = true;

    }
}
