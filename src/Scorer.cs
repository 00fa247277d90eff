/*
 * Pressing A adds IncreScore to the score. The text then counts up one point every 0.04 s to the
 * new total.
 */
using UnityEngine;
using PRIDALIN;

public class Scorer : MonoBehaviour 
{
	public TextMesh ScoreText1;
	public int IncreScore = 10;
	public int FinalScore = 10;
	public int tempscore,CurrentScore;
	
	void Start () 
	{
			
	}
	
	void Update () 
	{	
		if(InputX.GetKeyDown(KeyCode.A))
		{
			RealIncrement();
		}
	}
	void FakeIncrement()
	{
		if (tempscore < FinalScore) 
		{
		tempscore++;	
		ScoreText1.text = "Score : " + tempscore;
		Invoke("FakeIncrement",0.04f);
		}
	}
	void RealIncrement()
	{
		// From 0 with a step of 10: tempscore is 0 and FinalScore is 10, so the text reaches 10
		// after ten ticks, about 0.4 s.
		tempscore = CurrentScore;
		CurrentScore = CurrentScore + IncreScore;		
		FinalScore = CurrentScore;		
		FakeIncrement();
	}
}
