/*
 * Counts kills and decides each level's outcome. Shortly after Start the level number is parsed
 * from PlaySelectedLevel.LevelToPlay2 and the kill target is looked up in killToLevelComplete.
 * Each incre call then adds a kill until the target is reached, and LevelComplete appears after a
 * fade; a civilian death instead pauses play and shows LevelFailed. Update copies key fields into
 * statics so other scripts can read them. UnlockNextLevel and PlayPreLevel move the level number,
 * store progress in PlayerPrefs and refresh the target. Delayed steps are named by string in
 * Invoke, so renaming those methods breaks them without a compile error.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchToKill : MonoBehaviour {

    public Camera MainCam;
	public string  objName;
    public string ObjTag;
    public GameObject KilledZomby;
    public GameObject[] SpawnPoints;
    /// <summary>
    /// Kills counted in the current level; incre adds one and ResetKilledCounter sets it back to
    /// zero.
    /// </summary>
    public int killedCouner;
    public static int killedCounter2;
    public GameObject LevelFailed;
    public GameObject ControllerCam;
    /// <summary>
    /// Kill target per level, indexed by level number minus one: level 1 uses element 0, so there
    /// must be an entry for every level that can be reached, up to 60.
    /// </summary>
    public int[] killToLevelComplete;
    /// <summary>
    /// Level number parsed from the selected level name; PlayPreLevel and UnlockNextLevel move it
    /// up or down.
    /// </summary>
    public int currnetLevelNo;
    public static int currentLevelNo2;
    public string CurrentLEvelString;
    public int setkillLimitLevel;
    public static int setkillLimitLevel2;
	public GameObject LevelComplete;
    /// <summary>
    /// ZombieKilled sets this to true for objects tagged Zombies; nothing in this class sets it
    /// back to false.
    /// </summary>
    public static bool CanIncre;
    public GameObject BaseToSound;
	public GameObject FaderObj;
    public string NextLevelToSave;

    // targetting neext level if unlocked 
    public string[] LevelArray;
    /// <summary>
    /// Result of the last UnlockNextLevel lookup: true when the next level name was already stored,
    /// or when level 60 has been reached.
    /// </summary>
    public bool IsNextLevelUnlocked ;
    /// <summary>
    /// Raw PlayerPrefs "SavedLevel" value as read by UnlockNextLevel, with every entry ending in
    /// '#', e.g. "Level1#Level2#".
    /// </summary>
    public string SavedString;


    
    /// <summary>
    /// Deactivated zombies waiting to return; ReSpawnKilledZombies always takes the front entry, so
    /// the oldest one comes back first.
    /// </summary>
    public List<GameObject> KillledZombiesList = new List<GameObject>();

    void Start () {

        // GetCurrentLevelNo runs 0.2 s later, so until then currnetLevelNo and setkillLimitLevel
        // keep their inspector values.
        Invoke("GetCurrentLevelNo", .2f);
	}
	
	// Update is called once per frame
	void Update () {

        // Copies the three values into statics every frame, so readers such as ZombieAnimation see
        // them at most one frame late.
        killedCounter2 = killedCouner;
        currentLevelNo2 = currnetLevelNo;
        setkillLimitLevel2 = setkillLimitLevel;
	}

    /// <summary>
    /// Records the name and tag of the collider hit by each touch that has just begun, within 1000
    /// units. When several touches begin in one frame, the last hit wins, and a touch that hits
    /// nothing leaves the previous values in place.
    /// </summary>
    void TouchInput()
    {

        int numberOfTouches = PRIDALIN.InputX.touchCount;

        for (int counter = 0; counter < numberOfTouches; counter++)
        {
            Touch touch = Input.GetTouch(counter);

            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = MainCam.ScreenPointToRay(touch.position);
                RaycastHit Hit;
                
                if (Physics.Raycast(ray, out Hit, 1000))
                {
                    Collider hitCollider = Hit.collider;
                    objName = hitCollider.name;
                    ObjTag = hitCollider.tag;
                }
            }
        }
    }
	/// <summary>
	/// Mouse version of TouchInput: on a left-button press it stores the name and tag of the first
	/// collider hit, with no distance limit.
	/// </summary>
	private void MouseInput(){

		if (PRIDALIN.InputX.GetMouseButtonDown(0)) 
		{
			
            Ray ray = MainCam.ScreenPointToRay(PRIDALIN.InputX.mousePosition);

            RaycastHit Hit;
            Hit = new RaycastHit();

            if (Physics.Raycast(ray, out Hit))
            {

                Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
                Collider hitCollider = Hit.collider;
                objName = hitCollider.name;
                ObjTag = hitCollider.tag;

            }

        }
	}


  /// <summary>
  /// Only the three Civiloun names count; any other name does nothing. The failure path starts the
  /// power animations, plays the death sound, fades in, broadcasts PauseTheGame2 to this object and
  /// its children, and shows the failed screen 1.5 s later.
  /// </summary>
  void  CivilianKilled(string CName) {

      if (CName == "Civiloun1" || CName == "Civiloun2" || CName == "Civiloun3")
      {


           UpperPowerAnimation.MoveUp = true;
           UpperPowerAnimation.MoveLeft = true;
           RightPowerAnimation.MovePowerRight = true;


           BaseToSound.SendMessage("CivilianDeath");    // play civilian Death Sound 



        if (!FaderObj.activeSelf)
        {
            FaderObj.SetActive(true);
        }

        FaderObj.SendMessage("FIn");
        gameObject.BroadcastMessage("PauseTheGame2");
        Invoke("NowLevelFailed", 1.5f);

      }
    }

  /// <summary>
  /// Only the tag Zombies raises the static CanIncre flag; any other tag leaves it unchanged.
  /// </summary>
  void ZombieKilled(string Ztag)
  {
      if (Ztag == "Zombies")
      {
        CanIncre = true;
      }
      

  }

    /// <summary>
    /// Invoked 1.5 s after a civilian kill; it shows the failed panel and turns off the controller
    /// camera object.
    /// </summary>
    void NowLevelFailed() 
    {
            LevelFailed.SetActive(true);
            ControllerCam.SetActive(false);
    }

    /// <summary>
    /// Puts the oldest queued zombie back at a spawn point from 0 to 6 (Random.Range with ints
    /// excludes the upper bound 7), reactivates it and removes it from the queue. On an empty list
    /// the [0] access throws.
    /// </summary>
    void ReSpawnKilledZombies()
    {
        int Index = Random.Range(0, 7);
        KillledZombiesList[0].transform.position = SpawnPoints[Index].transform.position;
        KillledZombiesList[0].SetActive(true);

        KillledZombiesList.RemoveAt(0);
    }
    

   void ResetLiveZombie(string Zname){

       // GameObject.Find only finds active objects and returns null when none has this name; the
       // position access below then throws.
       GameObject zombie = GameObject.Find(Zname);

       int Index = Random.Range(0, 7);
       zombie.transform.position = SpawnPoints[Index].transform.position;

   }
    
   /// <summary>
   /// Fixed mapping from name to spawn point: boy1 and women2 share point 0, and women1 uses point
   /// 7, so SpawnPoints needs at least eight entries. Names not listed here, such as man1 or
   /// Civiloun3, are looked up but not moved.
   /// </summary>
   void ResetDeadZombie(string Zname) {
       GameObject zombie = GameObject.Find(Zname);

       if (Zname == "boy1")
        {
            zombie.transform.position = SpawnPoints[0].transform.position;
        }

       else if (Zname == "women2")
       {
           zombie.transform.position = SpawnPoints[0].transform.position;
       }

       else if (Zname == "boy2")
        {
            zombie.transform.position = SpawnPoints[1].transform.position;
        }
        else if (Zname == "Civiloun1")
        {
            zombie.transform.position = SpawnPoints[2].transform.position;
        }
        else if (Zname == "Civiloun2")
        {
            zombie.transform.position = SpawnPoints[6].transform.position;
        }
        else if (Zname == "girl1")
        {
            zombie.transform.position = SpawnPoints[4].transform.position;
        }
        else if (Zname == "girl2")
        {
            zombie.transform.position = SpawnPoints[5].transform.position;
        }
        else if (Zname == "man2")
        {
            zombie.transform.position = SpawnPoints[3].transform.position;
        }
        else if (Zname == "women1")
        {
            zombie.transform.position = SpawnPoints[7].transform.position;
        }
    }

   /// <summary>
   /// Same table as ResetDeadZombie; when a spawn point changes, update both tables together.
   /// </summary>
   void ResetLiveZombies(string Zname)
    {
        GameObject zombie = GameObject.Find(Zname);

        if (Zname == "boy1")
        {
            zombie.transform.position = SpawnPoints[0].transform.position;
        }

        else if (Zname == "women2")
        {
            zombie.transform.position = SpawnPoints[0].transform.position;
        }

        else if (Zname == "boy2")
        {
            zombie.transform.position = SpawnPoints[1].transform.position;
        }
        else if (Zname == "Civiloun1")
        {
            zombie.transform.position = SpawnPoints[2].transform.position;
        }
        else if (Zname == "Civiloun2")
        {
            zombie.transform.position = SpawnPoints[6].transform.position;
        }
        else if (Zname == "girl1")
        {
            zombie.transform.position = SpawnPoints[4].transform.position;
        }
        else if (Zname == "girl2")
        {
            zombie.transform.position = SpawnPoints[5].transform.position;
        }
        else if (Zname == "man2")
        {
            zombie.transform.position = SpawnPoints[3].transform.position;
        }
        else if (Zname == "women1")
        {
            zombie.transform.position = SpawnPoints[7].transform.position;
        }

    }

    void ResetKilledCounter()
    {
        killedCouner = 0;

    }

    /// <summary>
    /// Takes the text after the first five characters as the level number, e.g. "Level12" gives 12
    /// and the target killToLevelComplete[11]. int.Parse throws if that text is not a number, and
    /// Substring throws if the name is shorter than five characters.
    /// </summary>
    void GetCurrentLevelNo()
    {

        CurrentLEvelString = PlaySelectedLevel.LevelToPlay2;

       string levelNumberText = CurrentLEvelString.Substring(5);

       currnetLevelNo = int.Parse(levelNumberText);
       setkillLimitLevel = killToLevelComplete[currnetLevelNo - 1];
       
  
    }

    /// <summary>
    /// Steps back one level, never below 1, and then refreshes the kill target 0.1 s later through
    /// ChangekillNoOfLevel.
    /// </summary>
    void PlayPreLevel()
    {
        if (currnetLevelNo > 1)
        {
            currnetLevelNo -= 1;
            
        }

        Invoke("ChangekillNoOfLevel", .1f);
    }
     
    /// <summary>
    /// Below level 60 the level number is advanced even when the next level is already unlocked, so
    /// the refreshed target always belongs to the new level. Example: at level 4 NextLevelToSave is
    /// "Level5"; if that entry is not stored yet, Level5HighScore is set to 0 and "Level5#" is
    /// appended.
    /// </summary>
    void UnlockNextLevel(){

        // unlock comming level and play
         if (currnetLevelNo < 60) 
         {
            print("Curr" + currnetLevelNo);
             currnetLevelNo += 1;
             NextLevelToSave = "Level" + currnetLevelNo;
             print("Next Level To Unlock " + NextLevelToSave);

             SavedString = PlayerPrefs.GetString("SavedLevel");
             LevelArray = SavedString.Split('#');
            // Length-1 skips the empty last element left by the trailing '#'. Each non-matching
            // entry sets the flag to false, and a match sets it to true and stops the loop, so the
            // result is whether any entry matched. On an empty saved string the loop runs zero
            // times and the flag keeps its earlier value.
            for(int i=0 ; i<LevelArray.Length-1 ; i++)
             {
                   
                 if (LevelArray[i] == NextLevelToSave)
                 {
                     IsNextLevelUnlocked = true;
                     print("Already Unlocked");
                     break;

                 }
                 
                 IsNextLevelUnlocked = false;
                 print("Locked");

                     
             }
             
         }
         else IsNextLevelUnlocked = true;    // level 60 has no next level to unlock
           
          if (!IsNextLevelUnlocked)
          {
              string unlockedLevelEntry = "Level" + currnetLevelNo + "#";
              string highScoreKey = "Level" + currnetLevelNo + "HighScore";
              PlayerPrefs.SetInt(highScoreKey, 0);
              PlayerPrefs.Save();

              // Appends to the string read above and keeps the '#' after every entry, which the
              // Split lookup depends on.
              string SaveinNextLevelString = SavedString + unlockedLevelEntry;
                PlayerPrefs.SetString("SavedLevel", SaveinNextLevelString);
                PlayerPrefs.Save();
                print("Final " + PlayerPrefs.GetString("SavedLevel"));
                  print("==>" + highScoreKey + "--" + PlayerPrefs.GetInt(highScoreKey));
          }
     
        
        // The target refresh also runs at level 60, where the level number stays the same.
        Invoke("ChangekillNoOfLevel", .1f);
    }

    /// <summary>
    /// Reads the target for the current level (index is level minus one) and sends it to the
    /// ChangeTargetToKill handler on ControllerCam.
    /// </summary>
    void ChangekillNoOfLevel()
    {

        setkillLimitLevel = killToLevelComplete[currnetLevelNo - 1];                // to fetch new target kill from this script 
        ControllerCam.SendMessage("ChangeTargetToKill", setkillLimitLevel);         // to send the values to kill to other script
	}

  /// <summary>
  /// Counts one kill per call; RScore is only passed on to ControllerCam. The final wave starts on
  /// the exact count seven below the target, e.g. a target of 30 triggers it at kill 23. A target
  /// of 7 or less never matches, because the count is already at least 1 at this point.
  /// </summary>
  void  incre(int RScore)
  {
      killedCouner = killedCouner + 1;


      if (killedCouner == (setkillLimitLevel - 7)) 
      {

          FinalWave.MoveRight = true;

      }

      ControllerCam.SendMessage("SetBallPositionDynamic", killedCouner);
      
        ControllerCam.SendMessage("ScoreIncreased", RScore);

       // Reaching the target pauses the game through PauseTheGame2 and shows LevelComplete 1.5 s
       // after the fade starts. The test is >=, so any later call repeats this whole sequence.
       if (killedCouner >= setkillLimitLevel)
        {

              UpperPowerAnimation.MoveUp = true;
              UpperPowerAnimation.MoveLeft = true;
              RightPowerAnimation.MovePowerRight = true;
              

              gameObject.BroadcastMessage("PauseTheGame2");
            if (!FaderObj.activeSelf) 
              {
				  FaderObj.SetActive (true);
              }

            FaderObj.SendMessage("FIn");

            
            Invoke("LoadLevelCompletScreen", 1.5f);
            
   
       }
  }

  void LoadLevelCompletScreen()
  {
      LevelComplete.SetActive(true);
      
  }
}
