/*
 * Slides FinalWaveText from where it is toward RightPosition while the static MoveRight flag is
 * set, then snaps it back to LeftPosition and clears the flag. Positions are compared by x rounded
 * to four decimals, so the stop test is an exact match on rounded values.
 */
using UnityEngine;


public class FinalWave : MonoBehaviour
{
    public GameObject FinalWaveText;
    public GameObject LeftPosition;
    public GameObject RightPosition;
    /// <summary>
    /// Static, so every instance shares it; nothing in this class sets it true.
    /// </summary>
    public static bool MoveRight = false;
    public float Rate = 50f;

    public float RealX;
    public float FakeX;
    public float RealX2;

    void Start()
    {

        RealX = RightPosition.transform.localPosition.x;
        // Rounding keeps four decimals: 1.234567 becomes 12345.67, rounds to 12346, then back to
        // 1.2346.
        RealX = Mathf.Round(RealX * 10000) / 10000;

        FakeX = FinalWaveText.transform.localPosition.x;
        FakeX = Mathf.Round(FakeX * 10000) / 10000;

        RealX2 = LeftPosition.transform.localPosition.x;
        RealX2 = Mathf.Round(RealX2 * 10000) / 10000;

    }

    /// <summary>
    /// If the object is disabled mid-slide, the text goes back to LeftPosition, so the next slide
    /// starts from there.
    /// </summary>
    void OnDisable()
    {
        if (MoveRight)
        {
            MoveRight = false;

                FinalWaveText.transform.localPosition = LeftPosition.transform.localPosition;

                FakeX = FinalWaveText.transform.localPosition.x;
                FakeX = Mathf.Round(FakeX * 10000) / 10000;
        }
    }

    void Update()
    {
        if (MoveRight)
        {
            if (FakeX != RealX)
            {

                    // FakeX is read before the move, so the stop branch runs on the second frame
                    // after the text arrives.
                    FakeX = FinalWaveText.transform.localPosition.x;
                    FakeX = Mathf.Round(FakeX * 10000) / 10000;

                    FinalWaveText.transform.localPosition = Vector3.MoveTowards(
                        FinalWaveText.transform.localPosition,
                        RightPosition.transform.localPosition,
                        (Rate * Time.deltaTime));

            }
            else
            {
                MoveRight = false;

                    FinalWaveText.transform.localPosition = LeftPosition.transform.localPosition;

                    FakeX = FinalWaveText.transform.localPosition.x;
                    FakeX = Mathf.Round(FakeX * 10000) / 10000;

            }
        }
	
	}




}
