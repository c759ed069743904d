/*
 * Runs an AI racer with a NavMeshAgent along one of three waypoint tracks, chosen at random, and
 * laps it repeatedly. Awake sets the walk speed by scene build index, then gathers the tagged
 * children of Track1, Track2, Track3 and AI_Tracks. Start picks a track and targets its first
 * waypoint. In the Race state, Update advances to the next waypoint on each arrival, and after the
 * last one Wait_On_Track_End restarts at waypoint 0. Hurdle contacts play a jump clip, one at a
 * time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player_AI : MonoBehaviour {

	public List<Transform> AI_Tacks;
	public List<Transform> AI_RaceTrack1;
	public List<Transform> AI_RaceTrack2;
	public List<Transform> AI_RaceTrack3;
	
	public AnimationClip Jump_High;
	public AnimationClip Jump_Low;

	public Transform SelectedTrack;
	public bool Checks_For_Track_Points_1 = false;
	public bool Checks_For_Track_Points_2 = false;
	public bool Checks_For_Track_Points_3 = false;
	public bool waitActive = false;
	
	public bool[] Checks_For_Track_Points1;
	public bool[] Checks_For_Track_Points2;
	public bool[] Checks_For_Track_Points3;

	NavMeshAgent NavMeshAgent;

	public int points1 = 0;
	public int points2 = 0;
	public int points3 = 0;
	public Transform Next_Desition;

	public bool Flag = false;
	private bool isJump;
	
	private float walkSpeed = 3.5f;

	void Awake () 
	{
		// The walk speed depends on the scene build index: index 6 gives 3.56 and index 14 gives
		// 3.62. Indexes below 3 or above 20 keep 3.5.
		if(Application.loadedLevel > 2 && Application.loadedLevel < 5)
		{
			walkSpeed = 3.54f;
		}

		if(Application.loadedLevel > 4 && Application.loadedLevel < 9)
		{
			walkSpeed = 3.56f;
		}

		if(Application.loadedLevel > 8 && Application.loadedLevel < 11)
		{
			walkSpeed = 3.58f;
		}

		if(Application.loadedLevel > 10 && Application.loadedLevel < 13)
		{
			walkSpeed = 3.6f;
		}

		if(Application.loadedLevel == 13)
		{
			walkSpeed = 3.61f;
		}

		if(Application.loadedLevel > 13 && Application.loadedLevel < 17)
		{
			walkSpeed = 3.62f;
		}

		if(Application.loadedLevel > 16 && Application.loadedLevel < 19)
		{
			walkSpeed = 3.64f;
		}

		if(Application.loadedLevel > 18 && Application.loadedLevel < 21)
		{
			walkSpeed = 3.66f;
		}
		// Resets the key that Blocky_Enemy_AI sets to 1 on reaching its end point.
		PlayerPrefs.SetInt("Missile_Fire",0);
		Set_Race_Tracks();
		SelectedTrack = AI_Tacks[Random.Range(0,AI_Tacks.Count)];
		NavMeshAgent = gameObject.GetComponent<NavMeshAgent> ();
	}
	
	void Set_TheTrack1()
	{
		GameObject Track_GO = GameObject.Find ("Track1");
		foreach(Transform Child_Transform in Track_GO.transform)
		{
			if(Child_Transform.tag == "Path1")
			{
				AI_RaceTrack1.Add(Child_Transform);
			}
		}
		AI_RaceTrack1.ToArray();
		// Holds one flag per waypoint. The flag at the current index marks the waypoint being
		// chased, and waypoint order follows the child order in the hierarchy.
		Checks_For_Track_Points1 = new bool[AI_RaceTrack1.Count];
	}
	
	void Set_TheTrack2()
	{
		GameObject Track_GO = GameObject.Find ("Track2");
		foreach(Transform Child_Transform in Track_GO.transform)
		{
			if(Child_Transform.tag == "Path2")
			{
				AI_RaceTrack2.Add(Child_Transform);
			}
		}
		AI_RaceTrack2.ToArray();
		Checks_For_Track_Points2 = new bool[AI_RaceTrack2.Count];
	}
	
	void Set_TheTrack3()
	{
		GameObject Track_GO = GameObject.Find ("Track3");
		foreach(Transform Child_Transform in Track_GO.transform)
		{
			if(Child_Transform.tag == "Path3")
			{
				AI_RaceTrack3.Add(Child_Transform);
			}
		}
		AI_RaceTrack3.ToArray();
		Checks_For_Track_Points3 = new bool[AI_RaceTrack3.Count];
	}
	
	/// <summary>
	/// Needs objects named Track1, Track2, Track3 and AI_Tracks in the scene. GameObject.Find
	/// returns null for a missing one, and the loop then throws.
	/// </summary>
	void Set_Race_Tracks()
	{
		Set_TheTrack1();
		Set_TheTrack2();
		Set_TheTrack3();
		GameObject All_Tracks = GameObject.Find ("AI_Tracks");
		foreach(Transform Child_Transform in All_Tracks.transform)
		{
			if(Child_Transform.tag == "Track1" || Child_Transform.tag == "Track2" || Child_Transform.tag == "Track3")
			{
				AI_Tacks.Add(Child_Transform);
			}
		}
		AI_Tacks.ToArray();
	}

	void Start () 
	{
		NavMeshAgent.speed = walkSpeed;
		SelectedTrack = AI_Tacks [Random.Range (0, AI_Tacks.Count)];
		// Only the chosen track's Checks_For_Track_Points_N is set, so Update advances just that
		// track's index.
		if (SelectedTrack.tag == "Track1") 
		{
			points1 = 0;
			Checks_For_Track_Points_1 = true;
			Checks_For_Track_Points1[points1] = true;
			NavMeshAgent.destination = AI_RaceTrack1[points1].position;
			Next_Desition = AI_RaceTrack1[points1];
		}
		if(SelectedTrack.tag == "Track2")
		{
			points2 = 0;
			Checks_For_Track_Points_2 = true;
			Checks_For_Track_Points2[points2] = true;
			NavMeshAgent.destination = AI_RaceTrack2[points2].position;
			Next_Desition = AI_RaceTrack2[points2];
		}

		if (SelectedTrack.tag == "Track3") 
		{
			points3 = 0;
			Checks_For_Track_Points_3 = true;
			Checks_For_Track_Points3[points3] = true;
			NavMeshAgent.destination = AI_RaceTrack3[points3].position;
			Next_Desition = AI_RaceTrack3[points3];
		}
	}

	void Update () 
	{
		
		switch(RaceManager.Instance.gameState)
		{
			case RaceManager.GameState.Race :
				NavMeshAgent.speed = walkSpeed;
				// A waypoint counts as reached within 2 units once the path is computed. Middle
				// waypoints chain in the same frame, with Flag cleared again at once; only passing
				// the last one starts Wait_On_Track_End. With 4 waypoints, reaching index 3 makes
				// points1 4, equal to Count.
				if(Checks_For_Track_Points_1 && points1 < AI_RaceTrack1.Count && Checks_For_Track_Points1[points1] && !waitActive && !NavMeshAgent.pathPending && NavMeshAgent.remainingDistance <= 2 && !Flag)
				{
					Flag = true;
					Checks_For_Track_Points1[points1] = false;
					if(points1 < AI_RaceTrack1.Count)
					{
						points1 = points1 + 1;
						if(points1 != AI_RaceTrack1.Count)
						{
							Checks_For_Track_Points1[points1] = true;
							Next_Desition = AI_RaceTrack1[points1];
							NavMeshAgent.destination = AI_RaceTrack1[points1].position;
							Flag = false;
						}
						else if(points1 == AI_RaceTrack1.Count && !waitActive)
						{
							waitActive = true;
							StartCoroutine(Wait_On_Track_End());
						}
					}
				}
				
				// Same steps for track 2. The != Count test matches track 1's < Count test, since
				// the index never passes Count.
				if(Checks_For_Track_Points_2 && points2 != AI_RaceTrack2.Count && Checks_For_Track_Points2[points2] && !waitActive && !NavMeshAgent.pathPending && NavMeshAgent.remainingDistance <= 2 && !Flag)
				{
					Flag = true;
					Checks_For_Track_Points2[points2] = false;
					if(points2 < AI_RaceTrack2.Count)
					{
						points2 = points2 + 1;
						if(points2 != AI_RaceTrack2.Count)
						{
							Checks_For_Track_Points2[points2] = true;
							Next_Desition = AI_RaceTrack2[points2];
							NavMeshAgent.destination = AI_RaceTrack2[points2].position;
							
							Flag = false;
						}
						else if(points2 == AI_RaceTrack2.Count && !waitActive)
						{
							waitActive = true;
							StartCoroutine(Wait_On_Track_End());
						}
					}
				}

				if(Checks_For_Track_Points_3 && points3 != AI_RaceTrack3.Count && Checks_For_Track_Points3[points3] && !waitActive && !NavMeshAgent.pathPending && NavMeshAgent.remainingDistance <= 2 && !Flag)
				{
					Flag = true;
					Checks_For_Track_Points3[points3] = false;
					if(points3 < AI_RaceTrack3.Count)
					{
						points3 = points3 + 1;
						if(points3 != AI_RaceTrack3.Count)
						{
							Checks_For_Track_Points3[points3] = true;
							Next_Desition = AI_RaceTrack3[points3];
							NavMeshAgent.destination = AI_RaceTrack3[points3].position;
							
							Flag = false;
						}
						else if(points3 == AI_RaceTrack3.Count && !waitActive)
						{
							waitActive = true;
							StartCoroutine(Wait_On_Track_End());
						}
					}
				}
				break;
		}
	}
	
	void OnTriggerEnter(Collider Other)
	{
		// Barrel contacts play the low jump and the other four tags the high jump. The first match
		// sets isJump, so one contact starts one jump, and later contacts are ignored until it
		// ends.
		if(Other.transform.tag == "Barrel" && !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_Low));
		}
		
		if(Other.transform.tag == "Ring" && !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Water" && !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Pillar" && !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Wall"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
	}
	
	void OnCollisionEnter(Collision Other)
	{
		// Collisions use the same tag table as triggers.
		if(Other.transform.tag == "Barrel"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_Low));
		}
		
		if(Other.transform.tag == "Ring"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Water"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Pillar"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
		
		if(Other.transform.tag == "Wall"&& !isJump)
		{
			isJump=!isJump; 
			StartCoroutine(Wait_For_Jump(Jump_High));
		}
	}
	
	/// <summary>
	/// Cross-fades to the clip, then back to a clip named "Run" after the clip length minus 0.22 s;
	/// a 1.2 s clip returns to Run after 0.98 s. The agent keeps moving meanwhile.
	/// </summary>
	IEnumerator Wait_For_Jump(AnimationClip AnimClip)
	{
		GetComponent<Animation>().CrossFade(AnimClip.name);
		yield  return new WaitForSeconds(AnimClip.length-0.22f);
		GetComponent<Animation>().CrossFade("Run");
		isJump=false;
	}
	
	/// <summary>
	/// After 0.22 s, any index that has reached its track's count goes back to waypoint 0, so the
	/// racer laps the same track. Clearing Flag and waitActive lets Update resume.
	/// </summary>
	IEnumerator Wait_On_Track_End()
	{
		yield return new WaitForSeconds(0.22f);
		if(points1 == AI_RaceTrack1.Count)
		{
			points1 = 0;
			Checks_For_Track_Points1[points1] = true;
			Next_Desition = AI_RaceTrack1[points1];
			NavMeshAgent.destination = AI_RaceTrack1[points1].position;
		}
		if(points2 == AI_RaceTrack2.Count)
		{
			points2 = 0;
			Checks_For_Track_Points2[points2] = true;
			Next_Desition = AI_RaceTrack2[points2];
			NavMeshAgent.destination = AI_RaceTrack2[points2].position;
		}
		if(points3 == AI_RaceTrack3.Count)
		{
			points3 = 0;
			Checks_For_Track_Points3[points3] = true;
			Next_Desition = AI_RaceTrack3[points3];
			NavMeshAgent.destination = AI_RaceTrack3[points3].position;
		}
		Flag = false;
		waitActive = false;
	}
}
