/*
 * Pressing A through InputX schedules MoveStar1, MoveStar2 and MoveStar3 at 0.1, 0.5 and 1 s.
 */
using UnityEngine;
using PRIDALIN;
public class starEffects : MonoBehaviour
{
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;

    public GameObject Star1Pos;
    public GameObject Star2Pos;
    public GameObject Star3Pos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (InputX.GetKeyDown(KeyCode.A))
        {
            // Each press queues a new set of calls, so rapid presses overlap.
            Invoke("MoveStar1", 0.1f);
            Invoke("MoveStar2", 0.5f);
            Invoke("MoveStar3", 1f);
        }

	}

    void MoveStar1()
    {

    }

    void MoveStar2()
    {

    }


    void MoveStar3()
    {

    }
}
