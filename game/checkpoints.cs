/*
 * Runs on each checkpoint trigger of a five-car race (the "Player" tag plus four AI tags) and
 * advances a car's Laps record when it enters the checkpoint that car is due at. The same data
 * also feeds the on-screen standings and the win or loss result. Leaving checkpoint index 0 starts
 * a lap, and the car then takes a standings slot: AI cars through LAPS_POSITION_OF_AI_PLAYER, the
 * player through PlayerSelectedGameType. Standings live in two static arrays shared by all
 * instances, and DisplayRankingOnScreen pushes them to RankingSystem every frame. Race settings
 * and the player's position pass through PlayerPrefs: Awake resets them, and Start sizes the
 * arrays from the stored checkpoint count and reads values back. Game over is set on
 * RaceManager.Instance from Update's lap comparisons and from the trigger handler.
 */
using UnityEngine;

/// <summary>
/// All fields except the two static arrays belong to one instance, so arrival counters and flags
/// are kept separately at each checkpoint object.
/// </summary>
public class checkpoints : MonoBehaviour {
	/// <summary>
	/// Straight-line distances from this checkpoint to each racer, recomputed every Update from the
	/// transforms found in Awake.
	/// </summary>
	public float DistanceOfPlayer;
	public float DistanceOfAI_Player1;
	public float DistanceOfAI_Player2;
	public float DistanceOfAI_Player3;
	public float DistanceOfAI_Player4;


	/// <summary>
	/// Awake fills these by tag and overwrites any Inspector value, and Update reads their
	/// positions every frame, so each of the four AI tags must exist in the scene.
	/// </summary>
	public Transform AI_Player1;
	public Transform AI_Player2;
	public Transform AI_Player3;
	public Transform AI_Player4;


	/// <summary>
	/// Progress records (checkPointArray, currentCheckpoint, currentLap) of the AI cars. Awake
	/// takes them from the tagged objects, and OnTriggerEnter advances them.
	/// </summary>
	public Laps AI_Palyer1Laps;
	public Laps AI_Palyer2Laps;
	public Laps AI_Palyer3Laps;
	public Laps AI_Palyer4Laps;
	public Laps AI_Palyer5Laps;

    /// <summary>
    /// The player's progress record. Its checkPointArray also supplies the first and last
    /// checkpoint names in Awake.
    /// </summary>
    public Laps PlayerLabs;

    /// <summary>
    /// Names of checkPointArray[N-1] and checkPointArray[0], where N is the stored checkpoint
    /// count. Code compares them with this object's name to pick out the last and first checkpoint.
    /// </summary>
    private string LastCheckPointName = string.Empty;
    private string FirstCheckPointName = string.Empty;

    [SerializeField]
    public Transform playerTransform;

	/// <summary>
	/// Standings slot the player took at the latest lap start, written by PlayerSelectedGameType.
	/// </summary>
	public int Player_Position=1;
	/// <summary>
	/// Race type read from PlayerPrefs. Type 2 is the knockout with two laps and extra loss checks,
	/// and any other value gives one lap. Update's loss check runs only for values up to 2.
	/// </summary>
	public int Game_Type;
	public int Player_lap_no ;
	/// <summary>
	/// Laps to finish: 2 in the knockout, otherwise 1. The player wins when lap Game_laps+1 starts,
	/// and the value is also the denominator of the lap text on screen.
	/// </summary>
	public int Game_laps;
	// for keeping track track of Object checkpoints & Laps;
	public int currentCheckpoint;
	/// <summary>
	/// The player's checkpoint index and lap as this instance last saw them. Start loads both from
	/// PlayerPrefs, and after that only the player passing this checkpoint updates them.
	/// </summary>
	public int currentLap;

	/// <summary>
	/// Next free standings slot for laps 1 to 4 on this instance, starting at 1. AI cars and the
	/// player take slots from the same counter, so it counts everyone who has started that lap
	/// here. Lap starts happen only when leaving index 0, so only the first checkpoint's instance
	/// moves these counters.
	/// </summary>
	public int Lap1_Ranking_Counter=1;
	public int Lap2_Ranking_Counter=1;
	public int Lap3_Ranking_Counter=1;
	public int Lap4_Ranking_Counter=1;

	/// <summary>
	/// Arrival order at this checkpoint in laps 1 to 3. Each counted pass by any car uses the
	/// current value and then increments it. Example: three cars have passed here in lap 1, so the
	/// counter is 4 and the next car to arrive gets position 4.
	/// </summary>
	public int CheckPointRankingCounter_Lap1=1;
	public int CheckPointRankingCounter_Lap2=1;
	public int CheckPointRankingCounter_Lap3=1;

    /// <summary>
    /// Each pair marks which arrival numbers have been handed out in that lap and stores the number
    /// itself, written together with the counter on every counted arrival.
    /// </summary>
    public bool[] CheckPointRanking_Lap1;
	public bool[] CheckPointRanking_Lap2;
	public bool[] CheckPointRanking_Lap3;

	/// <summary>
	/// Marks laps the player has started, indexed by currentLap.
	/// </summary>
	public  bool[] Player_Lap;
	/// <summary>
	/// Marks checkpoint indices the player has reached. Start sets index 0 only on the first
	/// checkpoint's instance, and OnTriggerEnter sets later indices as the player arrives.
	/// </summary>
	public  bool[] Player_check_point_POS_show;

	public  int[] CheckPointRankingLap1;
	public  int[] CheckPointRankingLap2;
	public  int[] CheckPointRankingLap3;
	
	// AI_Player_CheckPoint_Lap keeping
	public  int[] AI_Player_Lap_Counter;  

	// Player_Ranking_In_Lap
	public  int[] Player_Ranking_In_Lap_1;
	public  int[] Player_Ranking_In_Lap_2;
	public  int[] Player_Ranking_In_Lap_3;
	public  int[] Player_Ranking_In_Lap_4;
	
	/// <summary>
	/// One flag per AI number, set once that car has taken its standings slot for the lap, so a
	/// repeat call for the same lap changes nothing.
	/// </summary>
	public  bool[] Lap1_AI_Player_Checks_Points;
	public  bool[] Lap2_AI_Player_Checks_Points;
	public  bool[] Lap3_AI_Player_Checks_Points;
	public  bool[] Lap4_AI_Player_Checks_Points;

	/// <summary>
	/// One-shot latch for Update's loss check. Because the check requires it to be false, the
	/// toggle always turns it true, and this instance never triggers that loss again.
	/// </summary>
	private bool isYouLose ;
	/// <summary>
	/// Names shown at positions 1 to 5; index 0 is never displayed. The array is static, so every
	/// checkpoint instance writes the same slots, and nothing in this class resets them. A lap
	/// start writes the car's name into the slot matching its arrival order for that lap. If lap 1
	/// filled slots 1 to 5, the first car to start lap 2 takes slot 1, and slots 2 to 5 keep their
	/// lap-1 entries until overwritten.
	/// </summary>
	private static string[] Rankning = {"None Ranking on Zero Index","Kutta","Tomy","Jacki","Bozo","Wolf"};
	/// <summary>
	/// Lap number as text for each slot of Rankning, written together with the name. All five start
	/// at "0".
	/// </summary>
	private static string[] RaceCurrentLap  ={"None CurrentLap on Zero Index","0","0","0","0","0"};

 

    /// <summary>
    /// Copies slots 1 to 5 into RankingSystem's texts as a name plus "lap / Game_laps". Every
    /// enabled instance calls this each frame, and since the arrays are static they all write the
    /// same text.
    /// </summary>
    private void DisplayRankingOnScreen()
    {
        RankingSystem.Instance.POS_1_Text.text = Rankning[1];
        RankingSystem.Instance.POS_2_Text.text = Rankning[2];
        RankingSystem.Instance.POS_3_Text.text = Rankning[3];
        RankingSystem.Instance.POS_4_Text.text = Rankning[4];
        RankingSystem.Instance.POS_5_Text.text = Rankning[5];

        // Example: a slot holding lap "2" in the knockout shows "2 / 2".
        RankingSystem.Instance.POS_1_Lap_Text.text = RaceCurrentLap[1] +" / "+ Game_laps;
        RankingSystem.Instance.POS_2_Lap_Text.text = RaceCurrentLap[2] +" / "+ Game_laps;
        RankingSystem.Instance.POS_3_Lap_Text.text = RaceCurrentLap[3] + " / " + Game_laps;
        RankingSystem.Instance.POS_4_Lap_Text.text = RaceCurrentLap[4] + " / " + Game_laps;
        RankingSystem.Instance.POS_5_Lap_Text.text = RaceCurrentLap[5] + " / " + Game_laps;
    }

	/// <summary>
	/// Each frame refreshes the standings text and the distances. In race types up to 2 it then
	/// ends the race as a loss when enough AI cars are a lap ahead of the player.
	/// </summary>
	void Update ()
    {
        DisplayRankingOnScreen();

		DistanceOfPlayer = Vector3.Distance (this.transform.position,playerTransform.position);
		DistanceOfAI_Player1 = Vector3.Distance (this.transform.position,AI_Player1.position);
		DistanceOfAI_Player2 = Vector3.Distance (this.transform.position,AI_Player2.position);
		DistanceOfAI_Player3 = Vector3.Distance (this.transform.position,AI_Player3.position);
		DistanceOfAI_Player4 = Vector3.Distance (this.transform.position,AI_Player4.position);


		// The branches cover every set of three AI cars, plus all four, so any three AI cars on
		// lap 2 while the player is still on lap 1 mean a loss. The tests use equality, so once
		// the player reaches lap 2 these sets no longer match.
		if(Game_Type <=2)
        {
		 	// there u got Player is Loss
			// Game Over
		 	if(AI_Palyer1Laps.currentLap ==  2 && 
			   AI_Palyer2Laps.currentLap == 2 &&
			   AI_Palyer3Laps.currentLap == 2 && 
			   AI_Palyer4Laps.currentLap == 2 &&
			   PlayerLabs.currentLap == 1)
            {
					// Game over is set once. gameOver blocks this when another instance or
					// OnTriggerEnter has already ended the race, and isYouLose blocks this
					// instance from repeating it.
					if(!RaceManager.Instance.gameOver && !isYouLose)
                    {
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                        isYouLose= !isYouLose;
                         Debug.LogError("GameOver ");   
                    }
             }
             else if(AI_Palyer1Laps.currentLap ==  2 && 
				     AI_Palyer2Laps.currentLap == 2 &&
					 AI_Palyer3Laps.currentLap == 2 && 
					 PlayerLabs.currentLap == 1)
             {
					if(!RaceManager.Instance.gameOver && !isYouLose)
                    {
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                        isYouLose = !isYouLose;
                         Debug.LogError("GameOver ");   
                    }
             }
             else if(AI_Palyer1Laps.currentLap ==  2 && 
				     AI_Palyer2Laps.currentLap == 2 &&
					 AI_Palyer4Laps.currentLap == 2 && 
					 PlayerLabs.currentLap == 1)
             {
					if(!RaceManager.Instance.gameOver && !isYouLose)
                    {
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                        isYouLose = !isYouLose;
                         Debug.LogError("GameOver ");   
                    }
             }
             else if(AI_Palyer1Laps.currentLap ==  2 && 
				     AI_Palyer3Laps.currentLap == 2 &&
					 AI_Palyer4Laps.currentLap == 2 && 
					 PlayerLabs.currentLap == 1)
             {
					if(!RaceManager.Instance.gameOver && !isYouLose)
                    {
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                        isYouLose = !isYouLose;
                         Debug.LogError("GameOver ");   
                    }
             }
            else if(AI_Palyer2Laps.currentLap ==  2 && 
					 AI_Palyer3Laps.currentLap == 2 &&
					 AI_Palyer4Laps.currentLap == 2 && 
					 PlayerLabs.currentLap == 1)
             {
					if(!RaceManager.Instance.gameOver && !isYouLose)
                    {
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                        isYouLose = !isYouLose;
                         Debug.LogError("GameOver ");   
                    }
             }
             else
             {
                // Lap 3 knock out situation
				if(AI_Palyer1Laps.currentLap == 3 && 
					AI_Palyer2Laps.currentLap == 3 &&
					AI_Palyer3Laps.currentLap == 3 &&
					(PlayerLabs.currentLap == 1 || PlayerLabs.currentLap == 2 )
					)
					{
						// This lap-3 test is reached only when no lap-2 set matched. Any three AI
						// cars on lap 3 while the player is on lap 1 or 2 mean a loss. Example:
						// cars 1, 2 and 4 start lap 3 while the player is on lap 2.
						if(!RaceManager.Instance.gameOver && !isYouLose)
                        {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                            isYouLose = !isYouLose;
                            Debug.LogError("GameOver ");              
                        }
					}
				else if(AI_Palyer1Laps.currentLap == 3 && 
					    AI_Palyer2Laps.currentLap == 3 &&
					    AI_Palyer4Laps.currentLap == 3 &&
					    (PlayerLabs.currentLap == 1 || PlayerLabs.currentLap == 2)
					    )
					{
                        if(!RaceManager.Instance.gameOver && !isYouLose)
                        {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                            isYouLose = !isYouLose;
                            Debug.LogError("GameOver ");              
                        }
					}
				else if(AI_Palyer1Laps.currentLap == 3 && 
					    AI_Palyer3Laps.currentLap == 3 &&
					    AI_Palyer4Laps.currentLap == 3 &&
					    (PlayerLabs.currentLap == 1 ||  PlayerLabs.currentLap == 2))
					{
							if(!RaceManager.Instance.gameOver && !isYouLose)
                            {
								RaceManager.Instance.gameOver = true;
								RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
								RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                isYouLose = !isYouLose;
                                 Debug.LogError("GameOver ");              
                            }
					}
				else if(AI_Palyer2Laps.currentLap == 3 && 
					    AI_Palyer3Laps.currentLap == 3 &&
					    AI_Palyer4Laps.currentLap == 3 &&
					    (PlayerLabs.currentLap == 1 || PlayerLabs.currentLap == 2))
					{
                        if(!RaceManager.Instance.gameOver && !isYouLose)
                        {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                            isYouLose =!isYouLose;
                            Debug.LogError("GameOver ");              
                        }
					}
               }
		}
	}

	/// <summary>
	/// Finds the racers, records the first and last checkpoint names and resets the race state kept
	/// in PlayerPrefs. Every checkpoint instance runs this and writes the same values.
	/// </summary>
	void Awake()
	{
        

		// FindGameObjectWithTag returns null when no object carries the tag, so reading .transform
		// here fails unless all five tagged objects exist.
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		AI_Player2 = GameObject.FindGameObjectWithTag("AI_Player2").transform;
		AI_Player3 = GameObject.FindGameObjectWithTag("AI_Player3").transform;
		AI_Player4 = GameObject.FindGameObjectWithTag("AI_Player4").transform;
		AI_Player1 = GameObject.FindGameObjectWithTag("AI_Player1").transform;

		PlayerLabs = playerTransform.GetComponent<Laps>() ;
		AI_Palyer1Laps = AI_Player1.GetComponent<Laps>() ;
		AI_Palyer2Laps = AI_Player2.GetComponent<Laps>() ;
		AI_Palyer3Laps = AI_Player3.GetComponent<Laps>() ;
		AI_Palyer4Laps = AI_Player4.GetComponent<Laps>();

        // N is the stored checkpoint count. Index N-1 is the last checkpoint, and N - N is always
        // index 0, the first. N must be between 1 and the length of the player's checkPointArray,
        // or the lookup goes out of range.
        LastCheckPointName = playerTransform.GetComponent<Laps>().checkPointArray[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)-1].name;
        FirstCheckPointName = playerTransform.GetComponent<Laps>().checkPointArray[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints) - PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)].name;
 
        // PlayerPrefs keeps values between sessions, so these keys are zeroed before Start reads
        // them back; otherwise a previous race's progress would be loaded.
        PlayerPrefs.SetInt("currentCheckpoint", 0);
        PlayerPrefs.SetInt("currentLap", 0);
		PlayerPrefs.SetInt("win",0);
        PlayerPrefs.SetInt(GameDataBase.RaceLaps,0);
        PlayerPrefs.SetInt("PlayerPosition", 0);
	
		// Each AI starts with lap counter 1. LAPS_POSITION_OF_AI_PLAYER later writes the value
		// Start read plus one.
		PlayerPrefs.SetInt(GameDataBase.AI_Player1_lc,1);
		PlayerPrefs.SetInt(GameDataBase.AI_Player2_lc,1);
		PlayerPrefs.SetInt(GameDataBase.AI_Player3_lc,1);
		PlayerPrefs.SetInt(GameDataBase.AI_Player4_lc,1);
		// Knockout (type 2): two laps, and the player's stored position starts at N. Example: with
		// N = 6 the player starts ranked 6, which already meets OnTriggerEnter's knockout test of
		// 4 or worse until the player is counted at a checkpoint. Every other type gets one lap
		// and position 5.
		Game_Type = PlayerPrefs.GetInt(GameDataBase.RaceType);
		if(Game_Type ==2)
        {
            PlayerPrefs.SetInt(GameDataBase.RaceLaps,2);
            // Game_laps is read back from the key just written, so it matches what other readers
            // of RaceLaps see.
            Game_laps = PlayerPrefs.GetInt(GameDataBase.RaceLaps);
            PlayerPrefs.SetInt("PlayerPosition",PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints));
            Debug.Log("**** Race Type Knock Out *****");
		} 
        else
		{
            PlayerPrefs.SetInt("PlayerPosition", 5);
            PlayerPrefs.SetInt(GameDataBase.RaceLaps,1);
            Game_laps = PlayerPrefs.GetInt(GameDataBase.RaceLaps);
            Debug.LogError("Game_laps" + Game_laps);
		}
        // Fills the standings text before the first Update does.
        DisplayRankingOnScreen();
	}

    
 	

	/// <summary>
	/// Loads the AI lap counters into slots 1 to 4, and the player's checkpoint and lap, from
	/// PlayerPrefs. Start is the only caller, so PlayerPrefs writes made later in the race do not
	/// reach these fields.
	/// </summary>
	void TOTAL_AI_PLAYERS_CURRENT_LAP()
	{
		AI_Player_Lap_Counter[1]=PlayerPrefs.GetInt(GameDataBase.AI_Player1_lc);
		AI_Player_Lap_Counter[2]=PlayerPrefs.GetInt(GameDataBase.AI_Player2_lc);
		AI_Player_Lap_Counter[3]=PlayerPrefs.GetInt(GameDataBase.AI_Player3_lc);
		AI_Player_Lap_Counter[4]=PlayerPrefs.GetInt(GameDataBase.AI_Player4_lc);

		currentCheckpoint= PlayerPrefs.GetInt("currentCheckpoint");
		currentLap= PlayerPrefs.GetInt("currentLap");
	}



	/// <summary>
	/// Sizes the per-lap arrays from the stored checkpoint count N. Unity runs every Awake in the
	/// scene before any Start, so the PlayerPrefs reset is already in place.
	/// </summary>
	void Start ()
    {
		Lap1_Ranking_Counter = 1;
		Lap2_Ranking_Counter = 1;
		Lap3_Ranking_Counter = 1;
		Lap4_Ranking_Counter = 1;
		// Slots are used from index 1 upward, so N+1 entries leave index 0 free and still fit slot
		// N.
		Player_Ranking_In_Lap_1 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		Player_Ranking_In_Lap_2 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		Player_Ranking_In_Lap_3 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		Player_Ranking_In_Lap_4 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];

        Player_check_point_POS_show = new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints) + 1];

        // These arrays are indexed by CheckPointRankingCounter, which starts at 1 and grows on
        // every arrival at this checkpoint, up to 5 for the five racers, so they get N+1 slots too.
        CheckPointRanking_Lap1 = new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		CheckPointRankingLap1 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];

		CheckPointRanking_Lap2 = new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		CheckPointRankingLap2 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];

		CheckPointRanking_Lap3 = new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		CheckPointRankingLap3 = new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];


		// Lap 1 gets N+1 entries, while laps 2 to 4, Player_Lap and AI_Player_Lap_Counter get N.
		// AI numbers and laps go up to 4, so N must be at least 5 for these indexes to fit.
		Lap1_AI_Player_Checks_Points= new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)+1];
		Lap2_AI_Player_Checks_Points= new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)];
		Lap3_AI_Player_Checks_Points= new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)];
		Lap4_AI_Player_Checks_Points= new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)];
		Player_Lap= new bool[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)];
		AI_Player_Lap_Counter= new int[PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints)];
		// Must come after the allocation above, because it writes into AI_Player_Lap_Counter.
		TOTAL_AI_PLAYERS_CURRENT_LAP();
        // Only the instance whose object name matches checkPointArray[0] marks index 0 as reached.
        if(this.gameObject.name == FirstCheckPointName)
        {
            Player_check_point_POS_show[0] = true;
        }
		Debug.Log(" Game_Type --> "+Game_Type + " - >  "+  "Game_laps = "+Game_laps + "\n ");
        Debug.Log("FirstCheckPointName --> "+FirstCheckPointName + "\n LastCheckPointName ---> " + LastCheckPointName);
	}
 	
	/// <summary>
	/// Gives AI car AI_PLAYER_NO (1 to 4) its standings slot for lap lap_no on this instance.
	/// OnTriggerEnter calls it only when the car leaves index 0 of its checkPointArray, so it runs
	/// on that checkpoint's instance. Laps 1 to 4 each have their own counter and per-car flags,
	/// while laps 5, 6 and any other value change nothing.
	/// </summary>
	public void LAPS_POSITION_OF_AI_PLAYER(int AI_PLAYER_NO , int lap_no,string PlayerName)
	{
		switch(lap_no)
		{
		case 1:
				if(!Lap1_AI_Player_Checks_Points[AI_PLAYER_NO])
                {
					// Raises the stored lap count only on the instance named like the last
					// checkpoint. The value written is the one read in Start plus one, so with
					// Awake's 1 it writes 2.
					if(this.gameObject.name == LastCheckPointName)
					{
						PlayerPrefs.SetInt("AI_Player"+AI_PLAYER_NO+"_lc", AI_Player_Lap_Counter[AI_PLAYER_NO]+1);
					}
						// At most N-1 slots per lap: with N = 6, slots 1 to 5 fill in arrival
						// order and later lap-1 starts are ignored. The car's flag is then left
						// unset.
						if(Lap1_Ranking_Counter < PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints))
                        {
							// Each entry just holds its own slot number.
							Player_Ranking_In_Lap_1[Lap1_Ranking_Counter] = Lap1_Ranking_Counter;

							// The name is overwritten, so the car that held this slot disappears
							// from that position.
							Rankning[Lap1_Ranking_Counter] = PlayerName;
                                                        
                                                              RaceCurrentLap[Lap1_Ranking_Counter] =lap_no.ToString();                            
							Debug.Log(PlayerName+"\n **** Player is AI_Player"+AI_PLAYER_NO+" Ranking in Lap : "+lap_no + " at Position *** ( " +Player_Ranking_In_Lap_1[Lap1_Ranking_Counter]+" )****");
							// Incrementing after use gives the next car to start lap 1 the
							// following slot.
							Lap1_Ranking_Counter++;
                            Lap1_AI_Player_Checks_Points[AI_PLAYER_NO] = true;
						}
				}
	 		break;
		// Laps 2 to 4 repeat the lap-1 steps with their own counter and flags, so each lap's
		// standings restart at slot 1.
		case 2:
				if(!Lap2_AI_Player_Checks_Points[AI_PLAYER_NO])
                {
					if(this.gameObject.name == LastCheckPointName)
					{
						PlayerPrefs.SetInt("AI_Player"+AI_PLAYER_NO+"_lc", AI_Player_Lap_Counter[AI_PLAYER_NO]+1);
					}
						if(Lap2_Ranking_Counter < PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints))
                        {
			
								Player_Ranking_In_Lap_2[Lap2_Ranking_Counter] = Lap2_Ranking_Counter;

								 Rankning[Lap2_Ranking_Counter] = PlayerName;

                                                              RaceCurrentLap[Lap2_Ranking_Counter] =lap_no.ToString();
                                                  
							Debug.Log("Lap : "+currentLap +" : Check Point : "+Lap2_Ranking_Counter + " : Player Name : "+"AI_Player"+AI_PLAYER_NO);
                            
                            Lap2_AI_Player_Checks_Points[AI_PLAYER_NO] = true;
							Lap2_Ranking_Counter++;
						}
				}

			break;
		case 3:
				if(!Lap3_AI_Player_Checks_Points[AI_PLAYER_NO])
                {
						if(this.gameObject.name == LastCheckPointName)
						{
							PlayerPrefs.SetInt("AI_Player"+AI_PLAYER_NO+"_lc", AI_Player_Lap_Counter[AI_PLAYER_NO]+1);
						}
						if(Lap3_Ranking_Counter < PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints))
                        {
									Player_Ranking_In_Lap_3[Lap3_Ranking_Counter] = Lap3_Ranking_Counter;

									Rankning[Lap3_Ranking_Counter] = PlayerName;

                                                              RaceCurrentLap[Lap3_Ranking_Counter] =lap_no.ToString();
                                                    
                          			Debug.Log("Lap : "+currentLap +" : Check Point : "+Lap3_Ranking_Counter + " : Player Name : "+"AI_Player"+AI_PLAYER_NO);   
                            

                            Lap3_AI_Player_Checks_Points[AI_PLAYER_NO] = true;
							Lap3_Ranking_Counter++;
					  }
				}
			break;
		case 4:
				if(!Lap4_AI_Player_Checks_Points[AI_PLAYER_NO])
                {

						if(this.gameObject.name == LastCheckPointName)
						{
							PlayerPrefs.SetInt("AI_Player"+AI_PLAYER_NO+"_lc", AI_Player_Lap_Counter[AI_PLAYER_NO]+1);
						}
						if(Lap4_Ranking_Counter < PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints))
                        {
							Player_Ranking_In_Lap_4[Lap4_Ranking_Counter] = Lap4_Ranking_Counter;

							 Rankning[Lap4_Ranking_Counter] = PlayerName;

                                                              RaceCurrentLap[Lap4_Ranking_Counter] =lap_no.ToString();                             

							 Debug.Log("Lap : "+currentLap +" : Check Point : "+Lap4_Ranking_Counter + " : Player Name : "+"AI_Player"+AI_PLAYER_NO);   
                           
                            Lap4_AI_Player_Checks_Points[AI_PLAYER_NO] = true;
							Lap4_Ranking_Counter++;
					   }
				}
			break;
		// Laps 5 and 6 keep no standings.
		case 5:
			

			break;
		case 6:
			

			break;
		}

	}
	/// <summary>
	/// Dispatches on the entering collider's tag to one block per car: four AI cars and the player.
	/// A car counts only if this checkpoint is the one its Laps record expects next, so entering
	/// checkpoints out of order, or entering one again, does nothing.
	/// </summary>
	void OnTriggerEnter (Collider other)
    {
		if (other.CompareTag ("AI_Player1")) {
			// Below the last index the car's index moves up by one, and leaving index 0 first
			// raises its lap. At the last index it wraps to 0 without a lap change. Example with 5
			// checkpoints: leaving index 0 raises the lap and gives index 1, indices 1 to 3 step
			// up to 4, index 4 wraps to 0, and the next pass at index 0 raises the lap again.
			if (this.transform ==AI_Palyer1Laps.checkPointArray[AI_Palyer1Laps.currentCheckpoint].transform) {
					if (AI_Palyer1Laps.currentCheckpoint + 1 < AI_Palyer1Laps.checkPointArray.Length) {
							if (AI_Palyer1Laps.currentCheckpoint == 0) {
									AI_Palyer1Laps.currentLap ++;
									LAPS_POSITION_OF_AI_PLAYER (1, AI_Palyer1Laps.currentLap,other.name);
							}
							AI_Palyer1Laps.currentCheckpoint ++;
					} else {
							AI_Palyer1Laps.currentCheckpoint = 0;
					}
					// Counts the car's arrival in its current lap. The pass at the last index also
					// counts, under the lap the car is finishing.
					if (AI_Palyer1Laps.currentLap == 1) {  
							 CheckPointRanking_Lap1[CheckPointRankingCounter_Lap1] = true;
							 CheckPointRankingLap1[CheckPointRankingCounter_Lap1] = CheckPointRankingCounter_Lap1;
							 Debug.LogWarning (other.transform.name + "----\n Laps = " + AI_Palyer1Laps.currentLap + "----- currentCheckpoint = " + AI_Palyer1Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap1[CheckPointRankingCounter_Lap1] + " )*****");
							 CheckPointRankingCounter_Lap1 ++;
					} else if (AI_Palyer1Laps.currentLap == 2) {

                        // In the knockout, an AI car passing any checkpoint in lap 2 ends the race
                        // as a loss while the player's last stored position is 4 or worse, and
                        // that pass is not counted. Example: the player was fourth to reach the
                        // previous checkpoint and an AI car then passes here in lap 2, so the race
                        // is lost. After game over, passes are counted as usual.
                        if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 4 && !RaceManager.Instance.gameOver)
                        {
                                RaceManager.Instance.gameOver = true;
                                RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
								RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap2 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                        }
                        else
                        {
							CheckPointRanking_Lap2 [CheckPointRankingCounter_Lap2] = true;
							CheckPointRankingLap2  [CheckPointRankingCounter_Lap2] = CheckPointRankingCounter_Lap2;

							Debug.LogWarning(other.transform.name + "----\n Laps = " + AI_Palyer1Laps.currentLap + "----- currentCheckpoint = " + AI_Palyer1Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap2[CheckPointRankingCounter_Lap2] + " )*****");
							CheckPointRankingCounter_Lap2 ++;
                         }                         
					} else if (AI_Palyer1Laps.currentLap == 3) {

                        // Lap 3 uses a tighter limit: position 3 or worse already loses.
                        if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 3 && !RaceManager.Instance.gameOver)
                        {
                                RaceManager.Instance.gameOver = true;
                                RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
								RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap3 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                        }
                        else
                        {
							CheckPointRanking_Lap3 [CheckPointRankingCounter_Lap3] = true;
							CheckPointRankingLap3  [CheckPointRankingCounter_Lap3] = CheckPointRankingCounter_Lap3;

							Debug.LogWarning(other.transform.name + "----\n Laps = " + AI_Palyer1Laps.currentLap + "----- currentCheckpoint = " + AI_Palyer1Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap3[CheckPointRankingCounter_Lap3] + " )*****");
							CheckPointRankingCounter_Lap3 ++;
                        }
					}
				}
		}
   	else if(other.CompareTag("AI_Player2"))
    {
		// Same steps as AI car 1, with car number 2 and its own Laps record. The arrival counters
		// are this instance's, shared with every other car.
		if(this.transform ==AI_Palyer2Laps.checkPointArray[AI_Palyer2Laps.currentCheckpoint].transform)
        {
			if(AI_Palyer2Laps.currentCheckpoint+1 < AI_Palyer2Laps.checkPointArray.Length)
            {
				if (AI_Palyer2Laps.currentCheckpoint  == 0)
                {
					AI_Palyer2Laps.currentLap++;
					LAPS_POSITION_OF_AI_PLAYER(2, AI_Palyer2Laps.currentLap ,other.name);
				}
				AI_Palyer2Laps.currentCheckpoint ++;	
			}
            else
            {
				AI_Palyer2Laps.currentCheckpoint = 0;
			}
			if(AI_Palyer2Laps.currentLap == 1)
            {  
				CheckPointRanking_Lap1[CheckPointRankingCounter_Lap1] = true;
				CheckPointRankingLap1[CheckPointRankingCounter_Lap1] = CheckPointRankingCounter_Lap1;
				Debug.LogWarning(other.transform.name + "----\n Laps = " + AI_Palyer2Laps.currentLap+ "----- currentCheckpoint = " + AI_Palyer2Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap1[CheckPointRankingCounter_Lap1] + " )*****");
				CheckPointRankingCounter_Lap1 ++;

			}
            else if(AI_Palyer2Laps.currentLap == 2)
            {

                if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 4 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap2 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap2[CheckPointRankingCounter_Lap2] = true;
					CheckPointRankingLap2[CheckPointRankingCounter_Lap2] = CheckPointRankingCounter_Lap2;

					Debug.LogWarning(other.transform.name + "----\n Laps = " + AI_Palyer2Laps.currentLap + "----- currentCheckpoint = " + AI_Palyer2Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap2[CheckPointRankingCounter_Lap2] + " )*****");
					CheckPointRankingCounter_Lap2++;
                }
			}
            else if(AI_Palyer2Laps.currentLap == 3)
            {

                if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 3 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap3 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap3[CheckPointRankingCounter_Lap3] = true;
					CheckPointRankingLap3[CheckPointRankingCounter_Lap3] = CheckPointRankingCounter_Lap3;
					Debug.LogWarning(other.transform.name + "----\n Laps = " + AI_Palyer2Laps.currentLap + "----- currentCheckpoint = " + AI_Palyer2Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap3[CheckPointRankingCounter_Lap3] + " )*****");
					CheckPointRankingCounter_Lap3 ++;
                }
			}			
		}
	}
    else if(other.CompareTag("AI_Player3"))
    {
		// Same steps as AI car 1, for car number 3.
		if(this.transform ==AI_Palyer3Laps.checkPointArray[AI_Palyer3Laps.currentCheckpoint].transform)
        {
			if(AI_Palyer3Laps.currentCheckpoint+1 < AI_Palyer3Laps.checkPointArray.Length)
            {
				if (AI_Palyer3Laps.currentCheckpoint  == 0)
                {
					 AI_Palyer3Laps.currentLap ++;
					 LAPS_POSITION_OF_AI_PLAYER (3, AI_Palyer3Laps.currentLap,other.name);
				}
				 AI_Palyer3Laps.currentCheckpoint ++;	
			}
            else
            {
				 AI_Palyer3Laps.currentCheckpoint = 0;
			}
			if( AI_Palyer3Laps.currentLap == 1)
            {  
					CheckPointRanking_Lap1[CheckPointRankingCounter_Lap1] = true;
					CheckPointRankingLap1[CheckPointRankingCounter_Lap1] = CheckPointRankingCounter_Lap1;
					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer3Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer3Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap1[CheckPointRankingCounter_Lap1] + " )*****");
					CheckPointRankingCounter_Lap1 ++;

			} 
            else if( AI_Palyer3Laps.currentLap == 2) 
            {

                if (Game_Type == 2 &&  PlayerPrefs.GetInt("PlayerPosition") >= 4 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap2 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap2[CheckPointRankingCounter_Lap2] = true;
					CheckPointRankingLap2[CheckPointRankingCounter_Lap2] = CheckPointRankingCounter_Lap2;

					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer3Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer3Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap2[CheckPointRankingCounter_Lap2] + " )*****");
					CheckPointRankingCounter_Lap2++;
                }
							
			}
            else if( AI_Palyer3Laps.currentLap == 3)
            {

                if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 3 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap3 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap3[CheckPointRankingCounter_Lap3] = true;
					CheckPointRankingLap3[CheckPointRankingCounter_Lap3] = CheckPointRankingCounter_Lap3;
					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer3Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer3Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap3[CheckPointRankingCounter_Lap3] + " )*****");
					CheckPointRankingCounter_Lap3++;
                }
			}			
		}
	}
    else if(other.CompareTag("AI_Player4"))
    {
		// Same steps as AI car 1, for car number 4.
		if(this.transform ==AI_Palyer4Laps.checkPointArray[AI_Palyer4Laps.currentCheckpoint].transform)
        {
			if(AI_Palyer4Laps.currentCheckpoint+1 < AI_Palyer4Laps.checkPointArray.Length)
            {
				if (AI_Palyer4Laps.currentCheckpoint  == 0)
                {
					 AI_Palyer4Laps.currentLap ++;
					 LAPS_POSITION_OF_AI_PLAYER (4, AI_Palyer4Laps.currentLap,other.name);
				}
				 AI_Palyer4Laps.currentCheckpoint ++;	
			}
            else
            {
				 AI_Palyer4Laps.currentCheckpoint = 0;
			}
			if( AI_Palyer4Laps.currentLap == 1)
            {  
					CheckPointRanking_Lap1[CheckPointRankingCounter_Lap1] = true;
					CheckPointRankingLap1[CheckPointRankingCounter_Lap1] = CheckPointRankingCounter_Lap1;
					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer4Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer4Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap1[CheckPointRankingCounter_Lap1] + " )*****");
					CheckPointRankingCounter_Lap1 ++;

			} 
            else if( AI_Palyer4Laps.currentLap == 2)
            {

                if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 4 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap2 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap2[CheckPointRankingCounter_Lap2] = true;
					CheckPointRankingLap2[CheckPointRankingCounter_Lap2] = CheckPointRankingCounter_Lap2;

					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer4Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer4Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap2[CheckPointRankingCounter_Lap2] + " )*****");
					CheckPointRankingCounter_Lap2++;
                }
							
			} 
            else if( AI_Palyer4Laps.currentLap == 3)
            {

                if (Game_Type == 2 && PlayerPrefs.GetInt("PlayerPosition") >= 3 && !RaceManager.Instance.gameOver)
                {
                        RaceManager.Instance.gameOver = true;
                        RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
                                Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap3 + "******* " + PlayerPrefs.GetInt("PlayerPosition"));
                }
                else
                {
					CheckPointRanking_Lap3[CheckPointRankingCounter_Lap3] = true;
					CheckPointRankingLap3[CheckPointRankingCounter_Lap3] = CheckPointRankingCounter_Lap3;

					Debug.LogWarning(other.transform.name + "----\n Laps = " +  AI_Palyer4Laps.currentLap + "----- currentCheckpoint = " +  AI_Palyer4Laps.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap3[CheckPointRankingCounter_Lap3] + " )*****");
					CheckPointRankingCounter_Lap3++;
                }
			}			
		}
	}
    else if(other.CompareTag("Player"))
    {
		// The player's block also copies each advance into this instance's currentLap and
		// currentCheckpoint and into the matching PlayerPrefs keys.
		if(this.transform ==PlayerLabs.checkPointArray[PlayerLabs.currentCheckpoint].transform)
        {
			if( PlayerLabs.currentCheckpoint+1 <  PlayerLabs.checkPointArray.Length)
			{
				if ( PlayerLabs.currentCheckpoint  == 0) 
                {

					 PlayerLabs.currentLap++;
					 currentLap = PlayerLabs.currentLap;
					 PlayerPrefs.SetInt("currentLap",currentLap);
                     Debug.Log("Laps.currentLap ==== " + PlayerLabs.currentLap);
				}
				 PlayerLabs.currentCheckpoint ++;	
				 currentCheckpoint =  PlayerLabs.currentCheckpoint;
				 PlayerPrefs.SetInt("currentCheckpoint",currentCheckpoint);
				Debug.Log("currentCheckpoint" +PlayerPrefs.GetInt("currentCheckpoint")); 

				// Uses the index just advanced to, from 1 to length-1. Index 0 is set only in
				// Start.
				Player_check_point_POS_show[currentCheckpoint] = true;


				// Called on every counted checkpoint except the last one. Only the first checkpoint
				// sets currentLap above; at the others it stays 0 from Start and matches no case, so
				// only the start of a lap takes a standings slot.
				PlayerSelectedGameType(Game_Type,currentLap,Player_Position);


				// The player wins on the crossing that starts lap Game_laps+1. For a 2-lap
				// knockout this is lap 3, and the stored position must also be better than 4. It
				// sets gameOver too, so no later loss check overrides the win.
				if(( Game_laps + 1) == PlayerLabs.currentLap && PlayerPrefs.GetInt("PlayerPosition") < 4)
				{
				  
						PlayerPrefs.SetString("Player_Lap_End","true");
						PlayerPrefs.SetInt("win",1);
						RaceManager.Instance.gameOver = true;
						RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
						RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouWon;
						Debug.LogError("***************** You Win ************** ");
				}

				Debug.Log("currentLap === " +  PlayerLabs.currentLap  + " -- > currentCheckpoint = " + PlayerPrefs.GetInt("currentCheckpoint")+" \n *** Player Rank ** "+PlayerPrefs.GetInt("PlayerPosition") +" ** ");
			}
            else
            {
				 // At the last checkpoint the index wraps to 0, and no standings slot or win check
				 // runs; the lap changes only when index 0 is crossed next.
				 PlayerLabs.currentCheckpoint = 0;
				 currentCheckpoint =  PlayerLabs.currentCheckpoint;
				 PlayerPrefs.SetInt("currentCheckpoint",currentCheckpoint);
				 Debug.Log("currentLap === " +  PlayerLabs.currentLap  + " -- > currentCheckpoint = " + PlayerPrefs.GetInt("currentCheckpoint")+" \n *** Player Rank ** "+PlayerPrefs.GetInt("PlayerPosition") +" ** ");
			}
			// The lap-1 loss applies to every race type: arriving here fourth or later (counter
			// already at 4) while any AI car has started lap 2 loses. Otherwise the arrival number
			// becomes the player's stored position. Example: three cars passed here in lap 1, car
			// 2 is on lap 2, and the player arrives, so the race is lost.
			if(PlayerLabs.currentLap == 1)
            {  
                if( CheckPointRankingCounter_Lap1 >= 4 &&
					(AI_Palyer4Laps.currentLap ==2 || AI_Palyer3Laps.currentLap ==2 || AI_Palyer2Laps.currentLap ==2 || AI_Palyer1Laps.currentLap ==2) &&
					!RaceManager.Instance.gameOver)  
                {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
							Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap1 + "*******" + PlayerPrefs.GetInt("PlayerPosition"));
				}
                else
                {
					CheckPointRanking_Lap1[CheckPointRankingCounter_Lap1] = true;
					CheckPointRankingLap1[CheckPointRankingCounter_Lap1] = CheckPointRankingCounter_Lap1;
					PlayerPrefs.SetInt("PlayerPosition",CheckPointRankingCounter_Lap1);
					Debug.LogWarning(other.transform.name + "----\n Laps = " +  PlayerLabs.currentLap + "----- currentCheckpoint = " +  PlayerLabs.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap1[CheckPointRankingCounter_Lap1] + " )*****");
					CheckPointRankingCounter_Lap1 ++;
                }
			} 
            else if(PlayerLabs.currentLap == 2)
            {
                // Laps 2 and 3 check losses only in the knockout, each time against an AI car that
                // is already one lap further on.
                if( Game_Type == 2 && CheckPointRankingCounter_Lap2 >= 4 &&
					(AI_Palyer4Laps.currentLap ==3 || AI_Palyer3Laps.currentLap ==3 || AI_Palyer2Laps.currentLap ==3 || AI_Palyer1Laps.currentLap ==3) &&
					!RaceManager.Instance.gameOver)  
                {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
							Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap2 + "*******" + PlayerPrefs.GetInt("PlayerPosition"));
				}
                else
                {
					CheckPointRanking_Lap2[CheckPointRankingCounter_Lap2] = true;
					CheckPointRankingLap2[CheckPointRankingCounter_Lap2] = CheckPointRankingCounter_Lap2;
					PlayerPrefs.SetInt("PlayerPosition",CheckPointRankingCounter_Lap2);
					Debug.LogError(other.transform.name + "----\n Laps = " +  PlayerLabs.currentLap + "----- currentCheckpoint = " +  PlayerLabs.currentCheckpoint + " ----- Ranking Player Win**** ( " + CheckPointRankingLap2[CheckPointRankingCounter_Lap2] + " )*****");
					CheckPointRankingCounter_Lap2++;
                }
			} 
            else if( PlayerLabs.currentLap == 3)
            {
                // Lap 3 loses at counter 3 or more, meaning third or worse, once any AI car is on
                // lap 4.
                if( Game_Type == 2 && CheckPointRankingCounter_Lap3 >= 3 &&
					(AI_Palyer4Laps.currentLap ==4 || AI_Palyer3Laps.currentLap ==4 || AI_Palyer2Laps.currentLap ==4 || AI_Palyer1Laps.currentLap ==4) &&
					!RaceManager.Instance.gameOver)  
                {
							RaceManager.Instance.gameOver = true;
							RaceManager.Instance.gameState = RaceManager.GameState.GameOver;
							RaceManager.Instance.gameoverTag = RaceManager.GameoverTag.YouLost;
							Debug.LogError("GameOver On KnockOut Player Position is ******* " + CheckPointRankingCounter_Lap3 + "*******" + PlayerPrefs.GetInt("PlayerPosition"));
				}
				else
				{
					CheckPointRanking_Lap3[CheckPointRankingCounter_Lap3] = true;
					CheckPointRankingLap3[CheckPointRankingCounter_Lap3] = CheckPointRankingCounter_Lap3;
					PlayerPrefs.SetInt("PlayerPosition",CheckPointRankingCounter_Lap3);
					Debug.LogWarning(other.transform.name + "----\n Laps = " +  PlayerLabs.currentLap + "----- currentCheckpoint = " +  PlayerLabs.currentCheckpoint + " ----- Ranking **** ( " + CheckPointRankingLap3[CheckPointRankingCounter_Lap3] + " )*****");
					CheckPointRankingCounter_Lap3 ++;
				}
			}
		}
	}
   }

	/// <summary>
	/// Gives the player a standings slot for lap Lap_no, taken from the same counter the AI cars
	/// use on this instance, and names it "Mari" in Rankning. The slot is also stored as
	/// PlayerPosition. Race type 2 handles laps 1 to 4 and type 1 handles laps 1 to 3; other types
	/// or laps change nothing.
	/// </summary>
	private void PlayerSelectedGameType(int game_type,int Lap_no,int player_pos)
	{
		switch(game_type)
		{
		case 2:
			// In the knockout, a lap-start slot beyond a limit marks the loss in PlayerPrefs only
			// and does not touch RaceManager. The limits are: worse than 3rd on lap 4, worse than
			// 4th on lap 3, worse than 5th on lap 2, and none on lap 1. Example: starting lap 3
			// fifth (counter 5) writes GAME_OVER and win 0.
			switch(Lap_no)
					{
						case 4:

								 Player_Position = Lap4_Ranking_Counter;
								 Player_Ranking_In_Lap_4[Lap4_Ranking_Counter] = Player_Position;

                                                              Rankning[Lap4_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap4_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 // OnTriggerEnter's win check reads this PlayerPosition right
								 // after the call.
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap4_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
								if(Player_Position >3)
								{
									Debug.Log (" You Loss Game Over ---- Lap_no : "+Lap_no+"Player_Position : "+Player_Position);
									Debug.Log ( " Hard Luck -- May be Next Time -- Gud Luck");
									PlayerPrefs.SetString("Player_Lap_End","true");
									// On a loss the stored checkpoint and lap are also reset to 0.
									PlayerPrefs.SetString("GAME_OVER","GAME_OVER");
									PlayerPrefs.SetInt("win",0);
									PlayerPrefs.SetInt("currentCheckpoint",0);
									PlayerPrefs.SetInt("currentLap",0);
								} 
                                else
								{
									// win = 1 means the slot is within the limit; a later lap
									// start can set it back to 0.
									PlayerPrefs.SetInt("win",1);
									Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+Player_Position);
								}
							break;
						case 3:
								Player_Position = Lap3_Ranking_Counter;
								Player_Ranking_In_Lap_3[Lap3_Ranking_Counter] = Player_Position;

								Rankning[Lap3_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap3_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap3_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
						if(Player_Position >4)
						{
							Debug.Log (" You Loss Game Over ---- Lap_no : "+Lap_no+"Player_Position : "+PlayerPrefs.GetInt("PlayerPosition"));
							Debug.Log ( " Hard Luck -- May be Next Time -- Gud Luck");
							PlayerPrefs.SetString("Player_Lap_End","true");
							PlayerPrefs.SetString("GAME_OVER","GAME_OVER");
							PlayerPrefs.SetInt("win",0);
							PlayerPrefs.SetInt("currentCheckpoint",0);
							PlayerPrefs.SetInt("currentLap",0);
						} else
						{
							PlayerPrefs.SetInt("win",1);
							Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+PlayerPrefs.GetInt("PlayerPosition"));
						}
							break;
						case 2:
								 Player_Position = Lap2_Ranking_Counter;
								 Player_Ranking_In_Lap_2[Lap2_Ranking_Counter] = Player_Position;

								 Rankning[Lap2_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap2_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap2_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
							if(Player_Position >5)
							{
								Debug.Log (" You Loss Game Over ---- Lap_no : "+Lap_no+"Player_Position : "+PlayerPrefs.GetInt("PlayerPosition"));
								Debug.Log ( " Hard Luck -- May be Next Time -- Gud Luck");
								PlayerPrefs.SetString("Player_Lap_End","true");
								PlayerPrefs.SetString("GAME_OVER","GAME_OVER");
								PlayerPrefs.SetInt("win",0);
								PlayerPrefs.SetInt("currentCheckpoint",0);
								PlayerPrefs.SetInt("currentLap",0);
							} else
							{
								PlayerPrefs.SetInt("win",1);
								Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+PlayerPrefs.GetInt("PlayerPosition"));
							}
							break;
						case 1:
								 Player_Position = Lap1_Ranking_Counter;
								 Player_Ranking_In_Lap_1[Lap1_Ranking_Counter] = Player_Position;

								 Rankning[Lap1_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap1_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap1_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
									Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+PlayerPrefs.GetInt("PlayerPosition"));
							break;
					}
			break;
		// Race type 1 has no position limit and stores win = 1 at every lap start, whatever the
		// slot.
		case 1:
			switch(Lap_no)
					{
						case 3:
								 Player_Position = Lap3_Ranking_Counter;
								 Player_Ranking_In_Lap_3[Lap3_Ranking_Counter] = Player_Position;

								 Rankning[Lap3_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap3_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap3_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
								 PlayerPrefs.SetInt("win",1);
							Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+Player_Position);
							break;
						case 2:
								 Player_Position = Lap2_Ranking_Counter;
								 Player_Ranking_In_Lap_2[Lap2_Ranking_Counter] = Player_Position;

								 Rankning[Lap2_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap2_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap2_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
								 PlayerPrefs.SetInt("win",1);
							Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+Player_Position);
							break;
						case 1:
								 Player_Position =Lap1_Ranking_Counter;
								 Player_Ranking_In_Lap_1[Lap1_Ranking_Counter] = Player_Position;

								 Rankning[Lap1_Ranking_Counter] = "Mari";

                                                              RaceCurrentLap[Lap1_Ranking_Counter] =PlayerLabs.currentLap.ToString();
	
								 PlayerPrefs.SetInt("PlayerPosition", Player_Position);
								 Lap1_Ranking_Counter++;
								 Player_Lap[currentLap] = true;
								 PlayerPrefs.SetInt("win",1);
							Debug.Log("Keep Your Postion on Top ------ Lap No : "+Lap_no +" Player_Position  : "+Player_Position);
							break;
					}
			break;

		}
	}
}
