/*
 * Moves one character each frame and chooses its walk clip, speed and heading. Update does nothing
 * while TimeController is 0; PauseTheGame2 sets it to 0 and ResumeTimeController sets it to 1, and
 * each also switches the collider. The level comes from TouchToKill.currentLevelNo2. Rset and
 * ResetAnimationSpeed set base speeds by level band shortly after Start, and then EvenSpeed or
 * OddSpeed, picked by parity, raise them for one named character per five-level band. Behaviour
 * depends on gameObject.name and tag, so a renamed object matches no branch. IsAllReset freezes
 * all movement until StartLevelAgain.
 */
using UnityEngine;

public class ZombieAnimation : MonoBehaviour {

    /// <summary>
    /// Scales both forward walking and the lerp toward the target; Rset and the level speed methods
    /// overwrite it while the game runs.
    /// </summary>
    public float Speed = 50f;
    /// <summary>
    /// The object to chase; whether it is active decides between walking forward and chasing.
    /// </summary>
    public GameObject target;
    public int rotationSpeed;
    /// <summary>
    /// A chasing character stops closing in once its distance to the target is at or below this
    /// value.
    /// </summary>
    public float maxDistance ;
    /// <summary>
    /// Local rotation captured in Start and put back by SetDefaultRotation.
    /// </summary>
    public Quaternion DefaultRotation;
    /// <summary>
    /// While true, Update skips all movement and animation.
    /// </summary>
    public bool  IsAllReset;
    public int currentLevel;
    /// <summary>
    /// currentLevel % 2: 1 for odd levels and 0 for even levels, which picks OddSpeed or EvenSpeed.
    /// </summary>
    public int CurrentLevelBinay;
    /// <summary>
    /// Local position captured in Start; the reset methods return the character here.
    /// </summary>
    public Vector3 InitialPosition;
    /// <summary>
    /// Both a speed multiplier and a run gate: 0 stops all of Update's work, and 1 lets it run. It
    /// starts at its serialized value (0 unless set in the inspector), so with 0 the character
    /// stays still until ResumeTimeController.
    /// </summary>
    public float TimeController;
    /// <summary>
    /// Euler angles captured in Start; Rset puts them back.
    /// </summary>
    public Vector3 DefaAngle;
   
    
	// Use this for initialization
	void Start () {


        // These values are captured before anything moves the character, so every later reset
        // returns it to the pose it was placed in.
        DefaAngle = transform.localEulerAngles;
        InitialPosition = transform.localPosition;

        DefaultRotation = transform.localRotation;
        ResetSpeedAndRotation();
        
        
	}
	
	// Update is called once per frame
	void Update () {

        if (TimeController > 0)
        {
            
            // currentLevel is only refreshed while TimeController > 0, so Rset and
            // ResetAnimationSpeed use the level Update last read. Before that it is 0, which
            // selects their lowest band.
            currentLevel = TouchToKill.currentLevelNo2;

            CurrentLevelBinay = currentLevel % 2;           // dividing level into odd and even 

            // Runs before the walking code below. For civilians that code sets the WalkC speed to
            // 1.5 every frame, so it replaces any WalkC speed set here while those branches run.
            SpeedVariation();                               // controls the speed of Ai characters

            if (!IsAllReset)
            {

                // With no active target, each character walks along its own local forward axis at
                // Speed × TimeController units per second.
                if (!target.activeSelf)
                {
                 
                    // The civilian branches play WalkC at 1.5x and do not check for a death clip,
                    // unlike the other groups.
                    if (gameObject.name == "Civiloun1")
                    {

                        transform.Translate(Vector3.forward *  Time.deltaTime * Speed *TimeController);
                                
                                GetComponent<Animation>().Play("WalkC");
                                GetComponent<Animation>()["WalkC"].speed = 1.5f;
                            

                    }
                    if (gameObject.name == "Civiloun2")
                    {

                            transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                            GetComponent<Animation>().Play("WalkC");



                            GetComponent<Animation>()["WalkC"].speed = 1.5f;


                    }
                    if (gameObject.name == "Civiloun3")
                    {

                            transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                            GetComponent<Animation>().Play("WalkC");

                            GetComponent<Animation>()["WalkC"].speed = 1.5f;
                        

                    }
                    if (gameObject.name == "boy1" || gameObject.name == "boy2")
                    {

                            // The death clip check keeps a dying character in place and lets
                            // DeathB finish instead of being replaced by WalkB. The girl, man and
                            // woman branches below follow the same pattern.
                            if (!GetComponent<Animation>().IsPlaying("DeathB"))
                            {
                 

                                transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                                GetComponent<Animation>().Play("WalkB");
                                



                            }
                    }

                    if (gameObject.name == "girl1" || gameObject.name == "girl2")
                    {

                            if (!GetComponent<Animation>().IsPlaying("DeathG"))
                            {
                                    transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                                    GetComponent<Animation>().Play("WalkG");

                            }
                    }

                    if (gameObject.name == "man1" || gameObject.name == "man2")
                    {

                            if (!GetComponent<Animation>().IsPlaying("DeathM"))
                            {
                                    transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                                    GetComponent<Animation>().Play("WalkM");
                                
                               
                            }
                    }

                    if (gameObject.name == "women1" || gameObject.name == "women2")
                    {

                            if (!GetComponent<Animation>().IsPlaying("DeathW"))
                            {
                                    transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                                    GetComponent<Animation>().Play("WalkW");
                            }
                    }

                }


                else if (target.activeSelf && gameObject.tag == "Zombies")               // only play running of zombie
                {
                    // Target active and tag Zombies: play the walk clip, turn toward the target
                    // and move closer.
                    PlayAnimation();
                    
                    
                    // Slerp by rotationSpeed × deltaTime each frame, so the turn eases toward the
                    // target direction; Slerp clamps its factor, so a value of 1 or more turns
                    // fully in one frame.
                    transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.LookRotation(target.transform.position - transform.localPosition), rotationSpeed * Time.deltaTime);

                    // Lerp covers a fraction deltaTime × Speed × TimeController of the remaining
                    // gap each frame; e.g. Speed 1 at 60 fps covers about 1/60 of it. The approach
                    // therefore slows near the target and stops inside maxDistance.
                    if (Vector3.Distance(target.transform.position, transform.localPosition) > maxDistance)
                    {
                                              transform.position = Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * Speed * TimeController);
                    }

                }
                else if(gameObject.name == "Civiloun1") 
                {

                    // Civilians with an active target that are not tagged Zombies keep walking
                    // forward, as if there were no target.
                    transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                    GetComponent<Animation>().Play("WalkC");



                    GetComponent<Animation>()["WalkC"].speed = 1.5f;

                }
                else if (gameObject.name == "Civiloun2")
                {

                    transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                    GetComponent<Animation>().Play("WalkC");



                     GetComponent<Animation>()["WalkC"].speed = 1.5f;
                }
                else if (gameObject.name == "Civiloun3")
                {

                        transform.Translate(Vector3.forward * Time.deltaTime * Speed * TimeController);
                        GetComponent<Animation>().Play("WalkC");

                        GetComponent<Animation>()["WalkC"].speed = 1.5f;
                     

                }
            }
        }

	}

    /// <summary>
    /// Plays the walk clip for this name without moving the character; the chase branch uses it,
    /// since Lerp does the moving there. Names outside these groups play nothing.
    /// </summary>
    void PlayAnimation()
    {

        if (gameObject.name == "Civiloun1")
        {
            GetComponent<Animation>().Play("WalkC");
             
        }
        if (gameObject.name == "Civiloun2")
        {

                GetComponent<Animation>().Play("WalkC");

            
        }
        if (gameObject.name == "Civiloun3")
        {
            GetComponent<Animation>().Play("WalkC");

        }
       if (gameObject.name == "boy1" || gameObject.name == "boy2")
        {
                if (!GetComponent<Animation>().IsPlaying("DeathB"))
                {
                    
                    GetComponent<Animation>().Play("WalkB");
                }
        }

       if (gameObject.name == "girl1" || gameObject.name == "girl2")
       {
               if (!GetComponent<Animation>().IsPlaying("DeathG"))
               {
               
                    GetComponent<Animation>().Play("WalkG");
               }
       }

       if (gameObject.name == "man1" || gameObject.name == "man2")
       {
                 if (!GetComponent<Animation>().IsPlaying("DeathM"))
                 {
                    
                    GetComponent<Animation>().Play("WalkM");
                 }
       }

       if (gameObject.name == "women1" || gameObject.name == "women2")
       {
                if (!GetComponent<Animation>().IsPlaying("DeathW"))
                {
                  
                    GetComponent<Animation>().Play("WalkW");
                }
       }
    }


    /// <summary>
    /// Called by name: ReseRoatation broadcasts SetDefaultRotation from its OnDisable.
    /// </summary>
    void SetDefaultRotation() {
        transform.rotation = DefaultRotation;
    }

    /// <summary>
    /// Freezes the character through IsAllReset and moves it back to its starting local position;
    /// StartLevelAgain releases it.
    /// </summary>
    void ResetAllAfterLevelFailed()
    {

        IsAllReset = true;
        transform.localPosition = InitialPosition;
    }
    
    void StartLevelAgain()
    {
        // Also sets the static PlayerLife.counter to 3; every character that receives this message
        // writes the same value.
        PlayerLife.counter = 3;
        IsAllReset = false;
    
    }

    /// <summary>
    /// Puts the character at InitialPosition without changing IsAllReset or its speed.
    /// </summary>
    void ResetAfterReload() {

        transform.position = InitialPosition ;
    
    
    
    }

    /// <summary>
    /// For a non-negative level only 0 or 1 can occur; a negative level gives -1 in C#, and then
    /// neither method runs.
    /// </summary>
    void SpeedVariation() {
        
        if (CurrentLevelBinay == 1)
        {
            OddSpeed();
        }
        else if (CurrentLevelBinay == 0)
        {

            EvenSpeed();
        }
    }

    /// <summary>
    /// Even levels: in each five-level band one named character gets a fixed Speed and walk clip
    /// speed, e.g. level 8 (band 6-10) sets boy2 to Speed 0.9 and WalkB 1.13. The first band covers
    /// levels 2 and 4, and other characters keep their Rset speed. The Speed != check applies each
    /// change once, so the clip speed is not set again while Speed already matches.
    /// </summary>
    void EvenSpeed()
    {
        if (currentLevel > 1 && gameObject.name == "man2" && currentLevel < 6)
        {
            if (Speed != .8f)
            {
                Speed = .8f;
                GetComponent<Animation>()["WalkM"].speed = 1.1f;

            }
        }

        //Level --6
        else if (currentLevel > 5 && gameObject.name == "boy2" && currentLevel < 11)
        {
            if (Speed != .9f)
            {
                Speed = .9f;
                GetComponent<Animation>()["WalkB"].speed = 1.13f;

            }
        }

            // Level 11
        else if (currentLevel > 10 && gameObject.name == "Civiloun1" && currentLevel < 16)
        {
            if (Speed != 1f)
            {
                Speed = 1f;
                GetComponent<Animation>()["WalkC"].speed = 1.2f;

            }
        }


            //Level --16
        else if (currentLevel > 15 && gameObject.name == "man2" && currentLevel < 21)
        {
            if (Speed != 1.1f)
            {
                Speed = 1.1f;
                GetComponent<Animation>()["WalkM"].speed = 1.5f;

            }
        }

            //Level --21
         else if (currentLevel > 20 && gameObject.name == "boy2" && currentLevel < 26)
        {
            if (Speed != 1.2f)
            {
                Speed = 1.2f;
                GetComponent<Animation>()["WalkB"].speed = 1.25f;

            }
        }

            //Level --26
         else if (currentLevel > 25 && gameObject.name == "Civiloun1" && currentLevel < 31)
        {
            if (Speed != 1.25f)
            {
                Speed = 1.25f;
                GetComponent<Animation>()["WalkC"].speed = 1.3f;

            }
        }


            //Level --31
        else if (currentLevel > 30 && gameObject.name == "man2" && currentLevel < 36)
        {
            if (Speed != 1.3f)
            {
                Speed = 1.3f;
                GetComponent<Animation>()["WalkM"].speed = 1.35f;

            }
        }

            //Level --36
         else if (currentLevel > 35 && gameObject.name == "boy2" && currentLevel < 41)
        {
            if (Speed != 1.4f)
            {
                Speed = 1.4f;
                GetComponent<Animation>()["WalkB"].speed = 1.45f;

            }
        }

            //Level --41
        else if (currentLevel > 40 && gameObject.name == "Civiloun1" && currentLevel < 46)
        {
            if (Speed != 1.5f)
            {
                Speed = 1.5f;
                GetComponent<Animation>()["WalkC"].speed = 1.5f;

            }
        }


            //Level --46
         else if (currentLevel > 45 && gameObject.name == "man2" && currentLevel < 51)
        {
            if (Speed != 1.55f)
            {
                Speed = 1.55f;

                GetComponent<Animation>()["WalkM"].speed = 1.55f;


            }
        }

            //Level --51
        else if (currentLevel > 50 && gameObject.name == "boy2" && currentLevel < 56)
         {
             print("hm");
             if (Speed != 1.6f)
             {
                 Speed = 1.6f;
                 GetComponent<Animation>()["WalkB"].speed = 1.6f;

             }
         }


            //Level --56
         else if (currentLevel > 55 && gameObject.name == "Civiloun1" && currentLevel <61)
         {
             if (Speed != 1.7f)
             {
                 Speed = 1.7f;
                 GetComponent<Animation>()["WalkC"].speed = 1.7f;

             }
         }  
         
    }


    /// <summary>
    /// Odd-level version of EvenSpeed using Civiloun2, girl1, girl2 and women2; e.g. level 3 sets
    /// Civiloun2 to Speed 0.8 and WalkC 1.2. Level 1 matches no band, and only the 56-60 band
    /// changes two characters, girl1 and Civiloun2, both to 1.7.
    /// </summary>
    void  OddSpeed()
    {

        if (currentLevel > 1 && gameObject.name == "Civiloun2" && currentLevel<6 )
        {
            if (Speed != .8f)
            {
                Speed = .8f;
                GetComponent<Animation>()["WalkC"].speed = 1.2f;

            }
        }

            //Level --6
       else if (currentLevel > 5 && gameObject.name == "girl2" && currentLevel<11)
        {
            if (Speed != .9f)
            {
                Speed = .9f;
            
                GetComponent<Animation>()["WalkG"].speed = 1.2f;
                
            }
        }

            // Level 11
       else if (currentLevel > 10 && gameObject.name == "women2" && currentLevel<16)
        {
            if (Speed != 1f)
            {
                Speed = 1f;
                GetComponent<Animation>()["WalkW"].speed = 1.2f;

            }
        }


            //Level --16
        else if (currentLevel > 15 && gameObject.name == "girl1" && currentLevel<21)
        {
            if (Speed != 1.1f)
            {
                Speed = 1.1f;
                GetComponent<Animation>()["WalkG"].speed = 1.2f;

            }
        }

            //Level --21
        else if (currentLevel > 20 && gameObject.name == "Civiloun2" && currentLevel<26)
        {
            if (Speed != 1.2f)
            {
                Speed = 1.2f;
                GetComponent<Animation>()["WalkC"].speed = 1.2f;

            }
        }

            //Level --26
         else if (currentLevel > 25 && gameObject.name == "girl2" && currentLevel<31)
        {
            if (Speed != 1.25f)
            {
                Speed = 1.25f;
                GetComponent<Animation>()["WalkG"].speed = 1.25f;

            }
        }


            //Level --31
       else  if (currentLevel > 30 && gameObject.name == "women2" && currentLevel<36)
        {
            if (Speed != 1.3f)
            {
                Speed = 1.3f;
                GetComponent<Animation>()["WalkW"].speed = 1.3f;

            }
        }

            //Level --36
        else if (currentLevel > 35 && gameObject.name == "girl1" && currentLevel<41)
        {
            if (Speed != 1.4f)
            {
                Speed = 1.4f;
                GetComponent<Animation>()["WalkG"].speed = 1.4f;

            }
        }

            //Level --41
        else if (currentLevel > 40 && gameObject.name == "Civiloun2" && currentLevel<46)
        {
            if (Speed != 1.5f)
            {
                Speed = 1.5f;
                GetComponent<Animation>()["WalkC"].speed = 1.5f;

            }
        }


            //Level --46
        else if (currentLevel > 45 && gameObject.name == "girl2" && currentLevel<51)
        {
            if (Speed != 1.55f)
            {
                Speed = 1.55f;
                
                GetComponent<Animation>()["WalkG"].speed = 1.55f;
                
            }
        }

            //Level --51
         else if (currentLevel > 50 && gameObject.name == "women2" && currentLevel<56)
        {
            if (Speed != 1.6f)
            {
                Speed = 1.6f;
                GetComponent<Animation>()["WalkW"].speed = 1.6f;

            }
        }


            //Level --56
       else if (currentLevel > 55 && currentLevel<61)
        {
            if (gameObject.name == "girl1")
            {
                if (Speed != 1.7f)
                {
                    Speed = 1.7f;
                    GetComponent<Animation>()["WalkG"].speed = 1.7f;

                }
            }
            else if (gameObject.name == "Civiloun2")
            {
                if (Speed != 1.7f)
                {
                    Speed = 1.7f;
                    GetComponent<Animation>()["WalkC"].speed = 1.7f;

                }

            }
        }             
  
    }


    /// <summary>
    /// Rset runs 0.5 s and ResetAnimationSpeed 0.6 s after this call, both through Invoke.
    /// </summary>
    void ResetSpeedAndRotation() {




        Invoke("Rset", 0.5f);
      
       Invoke("ResetAnimationSpeed", 0.6f);
    
    
    }

    /// <summary>
    /// Base Speed by level band: up to 5 gives 0.5, 6-20 gives 0.8, 21-35 gives 0.9, 36-50 gives 1,
    /// and above 50 gives 1.3; e.g. level 27 gives 0.9. EvenSpeed or OddSpeed may later raise it
    /// for one character. The method also restores the Euler angles from Start.
    /// </summary>
    void Rset()
    {
        if (currentLevel <6) {
            Speed = .5f;
        }
        else if (currentLevel > 5 && currentLevel < 21)
        {
            Speed = .8f;
        }
        else if (currentLevel > 20 && currentLevel < 36) {
            Speed = .9f;
        }
        else if (currentLevel > 35 && currentLevel < 51) {
            Speed = 1f;      
        }

        if (currentLevel > 50)
        {
            Speed = 1.3f;
           
        }
  
        transform.localEulerAngles = DefaAngle;
   
    }

    /// <summary>
    /// Base walk clip speed by level band: up to 20 gives 1, 21-35 gives 1.2, 36-50 gives 1.3, and
    /// above 50 gives 1.5. The mix of if and else if still sets a single value, because the ranges
    /// do not overlap. Civiloun3 is not listed, so its WalkC speed stays as it was.
    /// </summary>
    void ResetAnimationSpeed() {

        if (gameObject.name == "girl1" || gameObject.name == "girl2")
        {
            if (currentLevel < 6)
            {

                GetComponent<Animation>()["WalkG"].speed = 1f;
            }

            else if (currentLevel > 5 && currentLevel < 21)
            {
                GetComponent<Animation>()["WalkG"].speed = 1f;
            }
            else if (currentLevel > 20 && currentLevel < 36)
            {
                GetComponent<Animation>()["WalkG"].speed = 1.2f;
            }
            if (currentLevel > 35 && currentLevel < 51)
            {
                GetComponent<Animation>()["WalkG"].speed = 1.3f;

            }
            if (currentLevel > 50)
            {
                GetComponent<Animation>()["WalkG"].speed = 1.5f;

            }
        }

        else if (gameObject.name == "boy1" || gameObject.name == "boy2")
        {

            if (currentLevel < 6)
            {
                GetComponent<Animation>()["WalkB"].speed = 1f;

            }

            if (currentLevel > 5 && currentLevel < 21)
            {
                GetComponent<Animation>()["WalkB"].speed = 1f;

            }
            else if (currentLevel > 20 && currentLevel < 36)
            {
                GetComponent<Animation>()["WalkB"].speed = 1.2f;
            }
            if (currentLevel > 35 && currentLevel < 51)
            {
                GetComponent<Animation>()["WalkB"].speed = 1.3f;

            }
            if (currentLevel > 50)
            {
                GetComponent<Animation>()["WalkB"].speed = 1.5f;

            }
        }

        else if (gameObject.name == "man1" || gameObject.name == "man2")
        {
            if (currentLevel < 6)
            {

                GetComponent<Animation>()["WalkM"].speed = 1f;
            }

            if (currentLevel > 5 && currentLevel < 21)
            {
                GetComponent<Animation>()["WalkM"].speed = 1f;

            }
            else if (currentLevel > 20 && currentLevel < 36)
            {
                GetComponent<Animation>()["WalkM"].speed = 1.2f;
            }
            if (currentLevel > 35 && currentLevel < 51)
            {
                GetComponent<Animation>()["WalkM"].speed = 1.3f;

            }
            if (currentLevel > 50)
            {
                GetComponent<Animation>()["WalkM"].speed = 1.5f;

            }
        }

        else if (gameObject.name == "women1" || gameObject.name == "women2")
        {
            if (currentLevel < 6)
            {

                GetComponent<Animation>()["WalkW"].speed = 1f;
            }

            if (currentLevel > 5 && currentLevel < 21)
            {
                GetComponent<Animation>()["WalkW"].speed = 1f;


            }
            else if (currentLevel > 20 && currentLevel <36)
            {
                GetComponent<Animation>()["WalkW"].speed = 1.2f;
            }
            if (currentLevel > 35 && currentLevel < 51)
            {
                GetComponent<Animation>()["WalkW"].speed = 1.3f;

            }
            if (currentLevel > 50)
            {
                GetComponent<Animation>()["WalkW"].speed = 1.5f;

            }
        }
        else if (gameObject.name == "Civiloun1" || gameObject.name == "Civiloun2")
        {
            if (currentLevel < 6)
            {

                GetComponent<Animation>()["WalkC"].speed = 1f;
            }

            if (currentLevel > 5 && currentLevel < 21)
            {

                GetComponent<Animation>()["WalkC"].speed = 1f;

            }
            else if (currentLevel > 20 && currentLevel < 36)
            {

                GetComponent<Animation>()["WalkC"].speed = 1.2f;
            }
            if (currentLevel > 35 && currentLevel < 51)
            {
                GetComponent<Animation>()["WalkC"].speed = 1.3f;

            }
            if (currentLevel > 50)
            {
                GetComponent<Animation>()["WalkC"].speed = 1.5f;

            }
        }
    
    }


    /// <summary>
    /// Stops all of Update's work and disables the collider, so touch and mouse raycasts and
    /// trigger checks no longer reach this character.
    /// </summary>
    void PauseTheGame2() {
        TimeController = 0;
        gameObject.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Undoes PauseTheGame2; TimeController becomes exactly 1, whatever value it held before the
    /// pause.
    /// </summary>
    void ResumeTimeController() {
        TimeController = 1;
        gameObject.GetComponent<Collider>().enabled = true;
    }
}
